/*
 * Runs a three-stage cycle held in ModeCar. At hour 12 on the sky clock it plays the start
 * animation and sound. When that animation stops it enables the trigger collider and plays
 * ClipFap. After 10 seconds it disables the trigger, plays the end clips and returns to 0.
 */
using UnityEngine;

public class Musorovoz : MonoBehaviour
{

    public BoxCollider ColliderTrigger;
    public Animation AnimationCar;

    public AnimationClip ClipStart;
    public AnimationClip ClipEnd;

    public int ModeCar;

    public SetVarAzureSky setVarAzureSky;

    float tm;

    public AudioSource audioSource;
    public AudioClip ClipFap;
    public AudioClip ClipStartSound;
    public AudioClip clipEndSound;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (ModeCar == 0)
        {
            // Flooring Seconds lets the start fire on any frame in the first whole second of hour
            // 12, not only at exactly 0.
            if (setVarAzureSky.Minutes == 12 && Mathf.Floor(setVarAzureSky.Seconds) == 0)
            {

                AnimationCar.clip = ClipStart;
                AnimationCar.Play();
                audioSource.clip = ClipStartSound;
                audioSource.Play();

                ModeCar = 1;

            }
        }
        if (ModeCar == 1)
        {
            if (!AnimationCar.isPlaying)
            {
                ColliderTrigger.enabled = true;
                audioSource.clip = ClipFap;
                audioSource.Play();
                ModeCar = 2;
            }
        }
        if (ModeCar == 2)
        {
            // tm adds scaled time, so the 10-second window does not advance while Time.timeScale
            // is 0.
            tm += Time.deltaTime;
            if (tm >= 10)
            {
                ColliderTrigger.enabled = false;
                AnimationCar.clip = ClipEnd;
                AnimationCar.Play();
                audioSource.clip = clipEndSound;
                audioSource.Play();
                ModeCar = 0;

                tm = 0;
            }

        }
    }
}
