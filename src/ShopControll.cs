/*
 * Runs the shop. Update hides the shop button while any bought item, Grabli or Meshok is active,
 * or while the Kosilka collider is off. OnStartBuyItem records the chosen item and shows the
 * confirm panel only if Money covers its cost. BuyConfirm then charges that recorded item, saves
 * Money and spawns it, so it depends on OnStartBuyItem having set nameBuy first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShopControll : MonoBehaviour
{

    public SleepPlayer sleepPlayer;

    public GameObject SwingSpawn;
    public GameObject BatutSpawn1;
    public GameObject BatutSpawn2;

    public GameObject ConfirmBuy;
    public GameObject Shop;

    public GameObject ButShop;

    string nameBuy;

    public int CostSwing;
    public int CostBatut1;
    public int CostBatut2;

    public BoxCollider boxColliderKosilka;

    public GameObject Grabli;
    public GameObject Meshok;

    public GameObject BlockSwing;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Level is zero-based, so the swing block is removed from Level 2 (displayed level 3) and
        // is never shown again here.
        if (sleepPlayer.Level + 1 >= 3)
        {
            BlockSwing.SetActive(false);
        }
        // The button reappears only when every one of these conditions has cleared.
        if (SwingSpawn.activeSelf || BatutSpawn1.activeSelf || BatutSpawn2.activeSelf || !boxColliderKosilka.enabled||Grabli.activeSelf||Meshok.activeSelf)
        {
            ButShop.SetActive(false);
        }
        else
        {
            ButShop.SetActive(true);
        }
    }

    public void OnStartBuyItem(string name)
    {
        // An unrecognised name still overwrites nameBuy but leaves ConfirmBuy as it was.
        nameBuy = name;
        if (nameBuy == "Swing")
        {
            if (sleepPlayer.Money >= CostSwing)
            {
                ConfirmBuy.SetActive(true);
            }
            else
            {
                ConfirmBuy.SetActive(false);
            }
        }
        if (nameBuy == "Bat1")
        {
            if (sleepPlayer.Money >= CostBatut1)
            {
                ConfirmBuy.SetActive(true);
            }
            else
            {
                ConfirmBuy.SetActive(false);
            }
        }
        if (nameBuy == "Bat2")
        {
            if (sleepPlayer.Money >= CostBatut2)
            {
                ConfirmBuy.SetActive(true);
            }
            else
            {
                ConfirmBuy.SetActive(false);
            }
        }
    }

    public void BuyConfirm()
    {
        // The only affordability check is the one in OnStartBuyItem, and clearing nameBuy makes a
        // repeated press charge nothing.
        if (nameBuy == "Swing")
        {
            sleepPlayer.Money = sleepPlayer.Money - CostSwing;
            PlayerPrefs.SetInt("Money", sleepPlayer.Money);
            SwingSpawn.SetActive(true);
            ConfirmBuy.SetActive(false);
            nameBuy = "";
            ButShop.SetActive(false);
            Shop.SetActive(false);
        }
        if (nameBuy == "Bat1")
        {
            sleepPlayer.Money = sleepPlayer.Money - CostBatut1;
            PlayerPrefs.SetInt("Money", sleepPlayer.Money);

            BatutSpawn1.SetActive(true);
            ConfirmBuy.SetActive(false);
            nameBuy = "";
            ButShop.SetActive(false);
            Shop.SetActive(false);
        }
        if (nameBuy == "Bat2")
        {
            sleepPlayer.Money = sleepPlayer.Money - CostBatut2;
            PlayerPrefs.SetInt("Money", sleepPlayer.Money);

            BatutSpawn2.SetActive(true);
            ConfirmBuy.SetActive(false);
            nameBuy = "";
            ButShop.SetActive(false);
            Shop.SetActive(false);
        }
    }
}
