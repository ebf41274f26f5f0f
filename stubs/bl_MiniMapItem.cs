// Stand-in for the mini-map asset's bl_MiniMapItem (a third-party Unity package that no registry
// serves): an item on a mini-map that is not drawn, so hiding or removing it changes nothing here.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public void HideCircleArea() { }
    public void DestroyItem(bool inmediate) { }
}
