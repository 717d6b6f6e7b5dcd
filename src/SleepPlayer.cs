/*
 * Tracks the Sleep meter, score, level and money, saves progress to PlayerPrefs and refreshes the
 * HUD every frame. Reaching ScoresLevel[Level] pays LevelsMoney[Level], advances Level and sets
 * the shop badge, and the score bar fills from LastScore up to the next threshold. Update also
 * moves the camera child and Kosilka according to the Kosilka collider state, and slows walking
 * once Sleep passes 50.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class AlphaControll
{
    public float idleAlpha = 0.5f;
    public float pressedAlpha = 1;
}

public class SleepPlayer : MonoBehaviour
{
    public float Sleep;
    public UnityEngine.UI.Image ImageFullSleep;

    public UnityEngine.UI.Image ImageFullScore;
    public UnityEngine.UI.Text TextScore;

    public int Level;
    /// <summary>
    /// Both arrays are indexed by the same Level, so LevelsMoney needs at least as many entries as
    /// ScoresLevel.
    /// </summary>
    public int[] ScoresLevel;
    public int[] LevelsMoney;

    public FP_Controller fP_Controller;

    public GameObject AzureObject;
    public GameObject CanvasScore;

    public bool GoSleep;

    public int Score;

    public int Money;

    public Transform PlayerChild;
    public Transform ParentKosilka;
    public Transform Kosilka;

    public BoxCollider boxColliderKosilka;

    public FP_CameraLook fP_CameraLook;

    public bool Sbros;
    public float tm;



    public CharacterController characterController;

    public UnityEngine.UI.Text TextLevel;
    public UnityEngine.UI.Text TextMoney;

    public int LastScore;

    public ShopInfo shopInfo;

    void Start()
    {
        Level = PlayerPrefs.GetInt("Level");
        LastScore = PlayerPrefs.GetInt("LastScore");
        Score = PlayerPrefs.GetInt("Score");
        Money = PlayerPrefs.GetInt("Money");
    }

    public void SetNumLevel(int num)
    {
        // num is the new displayed level: reaching 2 sets the badge to 2, reaching 3 sets it to 1,
        // and other levels change nothing.
        if (num == 2)
        {

            shopInfo.TextNum.text = "2";
            shopInfo.ImagePush.SetActive(true);
        }
        if (num == 3)
        {

            shopInfo.TextNum.text = "1";
            shopInfo.ImagePush.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        TextLevel.text = "" + (Level + 1);
        TextMoney.text = "" + Money;

        if (Level < ScoresLevel.Length)
        {
            // At most one level is gained per frame, so a large jump in score advances over
            // several frames.
            if (Score >= ScoresLevel[Level])
            {

                Money = Money + LevelsMoney[Level];
                PlayerPrefs.SetInt("Money", Money);
                LastScore = ScoresLevel[Level];
                PlayerPrefs.SetInt("LastScore", LastScore);
                Level++;
                SetNumLevel(Level + 1);
                PlayerPrefs.SetInt("Level", Level);
            }
        }
        if (Score != PlayerPrefs.GetInt("Score"))
        {
            PlayerPrefs.SetInt("Score", Score);
        }
        if (Score != 0)
        {
            if (Level < ScoresLevel.Length)
            {
                // The fill is progress within the current band: LastScore 10, threshold 30 and
                // Score 25 give 15/20 = 0.75.
                ImageFullScore.fillAmount = (1f / (ScoresLevel[Level] - LastScore)) * (Score - LastScore);
            }
        }
        else
        {
            ImageFullScore.fillAmount = 0;
        }


        ImageFullSleep.fillAmount = Sleep / 100;

        if (Level < ScoresLevel.Length)
        {
            TextScore.text = Score + "/" + ScoresLevel[Level];
        }

        characterController.center = new Vector3(characterController.center.x, characterController.center.y, PlayerChild.transform.localPosition.z);

        // A disabled Kosilka collider pulls the camera child back along z and lowers look
        // sensitivity. Re-enabling it runs Sbros for 0.7 s, moving the parent forward and snapping
        // Kosilka's world position to it.
        if (!boxColliderKosilka.enabled)
        {
            fP_CameraLook.LookSensitivity = 0.9f;
            Sbros = true;
            // With a step of 1 per frame, MoveTowards covers up to one unit each frame, so these
            // offsets are reached almost at once.
            ParentKosilka.localPosition = Vector3.MoveTowards(ParentKosilka.localPosition, new Vector3(0.01399765f, -1.11f, 0), 1f);
            PlayerChild.localPosition = Vector3.MoveTowards(PlayerChild.localPosition, new Vector3(0, 0, -2.509f), 1);
        }
        else
        {
            fP_CameraLook.LookSensitivity = 2;
            PlayerChild.localPosition = Vector3.MoveTowards(PlayerChild.localPosition, new Vector3(0, 0, 0), 1);

            if (Sbros)
            {
                ParentKosilka.localPosition = Vector3.MoveTowards(ParentKosilka.localPosition, new Vector3(0.01399765f, -1.11f, 2.282001f), 1f);
                Kosilka.transform.position = ParentKosilka.transform.position;
                tm += Time.deltaTime;
                if (tm >= 0.7f)
                {
                    tm = 0;
                    Sbros = false;
                }
            }
        }
        if (GoSleep)
        {
            if (Sleep > 0)
            {
                Sleep -= Time.deltaTime * 11;
            }
        }

        if (Sleep > 50)
        {
            // Speed falls linearly above 50: Sleep 60 gives 2.1 and Sleep 100 gives 1.5.
            fP_Controller.walkSpeed = 3 - 0.015f * Sleep;
        }
        else
        {
            fP_Controller.walkSpeed = 3;
        }
    }
    public void AddSleep(float f)
    {
        // Sleep can pass 100 once, for example 99 + 5 = 104, and is clamped to 100 on the next
        // call.
        if (Sleep < 100)
        {
            Sleep += f;
        }
        else
        {
            Sleep = 100;
        }
    }
}
