/*
 * Runs the in-game clock, with Minutes used as the hour and Seconds as the part within it. Each
 * frame it advances the clock by SpeedTime and pushes the result to the sky controller and a text
 * label. Night hours swap the background music for ProjectX. StartSleep shows a top banner and a
 * camera animation until hour 9, when Update restores the player camera and resets SpeedTime to 1.
 */
using UnityEngine;

public class SetVarAzureSky : MonoBehaviour
{

    public UnityEngine.AzureSky.AzureSkyController azureSkyController;

    public float TimeLine;
    public float Minutes;
    public float Seconds;
    public float SpeedTime;

    public bool GoSleep;

    public UnityEngine.UI.Text TextTime;

    public GameObject AnimationCamera;
    public GameObject CanvasObject;
    public Camera CamPlayer;

    public void StartSleep()
    {
        AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.BANNER_TOP);
        GoSleep = true;
        AnimationCamera.SetActive(true);
        CanvasObject.SetActive(false);
        CamPlayer.enabled = false;
    }
    public GameObject ProjectX;
    public GameObject MusicFone;
    // Update is called once per frame
    void Update()
    {
        // With whole-number hours, night here is 21 through 6 inclusive.
        if (Minutes > 20 || Minutes < 7)
        {
            MusicFone.SetActive(false);
            ProjectX.SetActive(true);
        }
        else
        {
            MusicFone.SetActive(true);
            ProjectX.SetActive(false);
        }

        if (GoSleep)
        {
            if (Minutes == 9)
            {
                GoSleep = false;
                AppodealAds.Unity.Api.Appodeal.hide(AppodealAds.Unity.Api.Appodeal.BANNER_TOP);
                AnimationCamera.SetActive(false);
                CanvasObject.SetActive(true);
                CamPlayer.enabled = true;
                SpeedTime = 1;
            }
        }

        // Seconds wraps at 59, so one in-game hour takes 59 seconds of SpeedTime-scaled time and
        // the fraction sent to the sky stays below about 0.98.
        Seconds += Time.deltaTime * SpeedTime;
        if (Seconds >= 59)
        {
            Minutes += 1;
            if (Minutes > 23)
            {
                Minutes = 0;
            }
            Seconds = 0;
        }


        TextTime.text = Minutes + ":" + Mathf.Round(Seconds);
        // The sky takes hours with a fraction: 13 and 30 seconds gives 13.5.
        TimeLine = Minutes + (Seconds / 60);
        azureSkyController.timeOfDay.hour = TimeLine;
    }
}
