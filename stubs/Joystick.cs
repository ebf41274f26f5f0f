// Stand-in for the on-screen joystick asset's Joystick (a third-party Unity package that no registry
// serves): the stick's axis, which the example sets from the player's input.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public Vector2 JoystickAxis;
}
