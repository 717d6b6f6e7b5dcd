/*
 * Deactivates its GameObject after TimeDisable seconds of being active, then resets the timer.
 */
using UnityEngine;

public class DisableTime : MonoBehaviour
{
    public float TimeDisable;
    float tm;

    void Update()
    {
        tm += Time.deltaTime;
        if(tm >= TimeDisable)
        {
            tm = 0;
            gameObject.SetActive(false);
        }
    }
}
