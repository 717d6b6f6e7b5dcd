/*
 * Holds the swing camera and clips that ControllItems reads from KachelEmpty when mounting and
 * dismounting a swing.
 */
using UnityEngine;

public class GetVar : MonoBehaviour
{
    public GameObject CameraSwing;
    public AnimationClip ClipSwing;
    public AnimationClip ClipIdle;
}
