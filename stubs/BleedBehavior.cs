// Stand-in for the blood-overlay asset's BleedBehavior (a third-party Unity package that no
// registry serves): the overlay strength that the camera script sets; it fades back to the minimum.
using UnityEngine;

public class BleedBehavior : MonoBehaviour
{
    public static float BloodAmount;
    public static float minBloodAmount;

    void Update()
    {
        BloodAmount = Mathf.Max(minBloodAmount, BloodAmount - Time.deltaTime);
    }
}
