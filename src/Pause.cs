/*
 * Restores the shadow, music and sound settings from PlayerPrefs when the scene starts, and
 * provides button handlers that pause, change those settings and return to the menu. Each setting
 * is stored inverted, 1 for off and 0 for on, so a key that was never saved reads as 0 and leaves
 * the feature on. Start also sets each On/Off object pair to show the stored state, which the
 * setter methods leave unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{

    public GameObject PauseGame;
    public FP_CameraLook fP_CameraLook;

    public AudioSource audioSourceFoneMus1;
    public AudioSource audioSourceFoneMus2;

    public GameObject Son;
    public GameObject Sof;

    public GameObject Mon;
    public GameObject Mof;

    public GameObject soundon;
    public GameObject soundof;
    // Use this for initialization
    void Start()
    {
        // A stored value other than 0 or 1 matches neither branch, so the shadows and the Son/Sof
        // objects keep their scene state.
        if (PlayerPrefs.GetInt("Shad") == 1)
        {
            QualitySettings.shadows = ShadowQuality.Disable;
            Son.SetActive(false);
            Sof.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Shad") == 0)
        {
            QualitySettings.shadows = ShadowQuality.All;
            Son.SetActive(true);
            Sof.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Mus") == 1)
        {
            audioSourceFoneMus1.mute = true;
            audioSourceFoneMus2.mute = true;
            Mon.SetActive(false);
            Mof.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Mus") == 0)
        {
            audioSourceFoneMus1.mute = false;
            audioSourceFoneMus2.mute = false;
            Mon.SetActive(true);
            Mof.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Soun") == 1)
        {
            // Listener volume 0 silences every source, so music is also inaudible whatever Mus
            // holds.
            AudioListener.volume = 0;
            soundon.SetActive(false);
            soundof.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Soun") == 0)
        {
            AudioListener.volume = 1;
            soundon.SetActive(true);
            soundof.SetActive(false);
        }
    }

    /// <summary>
    /// nm 0 pauses: it disables mouse look, shows the pause panel and sets timeScale to 0, which
    /// stops every deltaTime-driven timer. nm 1 undoes all three, and any other value does nothing.
    /// </summary>
    public void OnPauseGame(int nm)
    {
        if (nm == 0)
        {
            fP_CameraLook.enabled = false;
            PauseGame.SetActive(true);
            Time.timeScale = 0;
        }
        if (nm == 1)
        {
            Time.timeScale = 1;
            fP_CameraLook.enabled = true;
            PauseGame.SetActive(false);
        }

    }

    /// <summary>
    /// 0 disables shadows and 1 enables them; Shad stores what Start reads: 1 for off, 0 for on.
    /// </summary>
    public void OnSetShadow(int num)
    {
        if (num == 0)
        {
            QualitySettings.shadows = ShadowQuality.Disable;
        }
        if (num == 1)
        {
            QualitySettings.shadows = ShadowQuality.All;
        }
        // A value other than 0 or 1 leaves shadows unchanged but still stores 1 - num, so 2 stores
        // -1, which Start then ignores.
        PlayerPrefs.SetInt("Shad", 1 - num);
    }

    /// <summary>
    /// 0 mutes both music sources and 1 unmutes them; Mus stores what Start reads: 1 for off, 0 for on.
    /// </summary>
    public void OnSetMusic(int num)
    {
        if (num == 0)
        {
            audioSourceFoneMus1.mute = true;
            audioSourceFoneMus2.mute = true;
        }
        if (num == 1)
        {
            audioSourceFoneMus1.mute = false;
            audioSourceFoneMus2.mute = false;
        }
        PlayerPrefs.SetInt("Mus", 1 - num);
    }

    /// <summary>
    /// This sets the global listener volume, so it silences every source, music included; Soun stores
    /// what Start reads: 1 for off, 0 for on.
    /// </summary>
    public void OnSetSound(int num)
    {
        if (num == 0)
        {
            AudioListener.volume = 0;
        }
        if (num == 1)
        {
            AudioListener.volume = 1;
        }
        PlayerPrefs.SetInt("Soun", 1 - num);
    }

    public void OnGoMenu()
    {
        // timeScale is global and survives scene loads, so leaving the menu while paused would
        // otherwise carry the freeze into the menu scene.
        Time.timeScale = 1;
        SceneManager.LoadScene("MenuScene");
    }
}
