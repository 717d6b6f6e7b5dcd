/*
 * Switches the attached object to layer 0 about 0.4 seconds after Start.
 */
using UnityEngine;


public class Meshok : MonoBehaviour
{
    void Start()
    {
        Invoke("InvokeLayer", 0.4f);
    }
    void InvokeLayer()
    {
        gameObject.layer = 0;
    }
}
