// Stand-ins for the first-person controller asset (FP_Controller, FP_CameraLook): the walking and
// mouse-look code is not rebuilt; these keep the settings that the game's scripts change.
using UnityEngine;

public class FP_Controller : MonoBehaviour
{
    public float walkSpeed = 3;
    public float jumpForce = 5;
}

public class FP_CameraLook : MonoBehaviour
{
    public float LookSensitivity = 2;
}
