/*
 * Gates the shop by level. From Level 1 (displayed level 2) the icon turns white, and OnOpenMagaz
 * opens the shop and hides the notification badge. Below that level it shows only the level-2
 * notice.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShopInfo : MonoBehaviour
{

    public GameObject ShopParent;
    public GameObject TextLvl2;
    public SleepPlayer sleepPlayer;

    public UnityEngine.UI.Image image;

    public GameObject ImagePush;
    public UnityEngine.UI.Text TextNum;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (sleepPlayer.Level + 1 > 1)
        {
            image.color = Color.white;
        }
    }

    public void OnOpenMagaz()
    {
        if (sleepPlayer.Level + 1 < 2)
        {
            TextLvl2.SetActive(true);
        }
        if (sleepPlayer.Level + 1 > 1)
        {
            TextLvl2.SetActive(false);
            ImagePush.SetActive(false);
            ShopParent.SetActive(true);
        }
    }
}
