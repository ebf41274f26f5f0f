// Stand-in for the mini-map asset's bl_MiniMapItem (a third-party Unity package that no registry
// serves): the item's icon and circle area on a mini-map that is not drawn.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public bool showCircleArea = true;
    public bool isDestroyed;

    public void HideCircleArea() { showCircleArea = false; }
    public void DestroyItem(bool inmediate) { isDestroyed = true; }
}
