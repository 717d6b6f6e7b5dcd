/*
 * When a collider tagged GR enters, disables that GR and adds 0.35 to Sleep and 1 to Score.
 */
using UnityEngine;

public class ResacTrigger : MonoBehaviour
{

    public SleepPlayer sleepPlayer;

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "GR")
        {
            other.gameObject.GetComponent<GR>().OnDisableGR();
            sleepPlayer.Sleep += 0.35f;
            sleepPlayer.Score += 1;
        }
    }
}
