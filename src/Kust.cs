using UnityEngine;

/// <summary>
/// Respawning bush; child 0 holds the visual and its BoxCollider, which is made a trigger.
/// </summary>
public class Kust : MonoBehaviour
{
    public BoxCollider boxCollider;//куст коллайдер

    public float TimeEnable;//куст периуд респауна

    public GameObject Trav1;//куст трава

    public bool GoResp;
    float Tm;

    public SetVarAzureSky setVarAzureSky;

    void Start()
    {
        Trav1 = gameObject.transform.GetChild(0).gameObject;
        boxCollider = Trav1.GetComponent<BoxCollider>();
        boxCollider.isTrigger = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (GoResp)
        {
            // Same scaled timer as GR: the bush returns after TimeEnable divided by SpeedTime real
            // seconds.
            Tm += Time.deltaTime * setVarAzureSky.SpeedTime;
            if (Tm >= TimeEnable)
            {
                boxCollider.enabled = true;
                Trav1.SetActive(true);
                Tm = 0;
                GoResp = false;
            }
        }
    }

    /// <summary>
    /// Called from ControllItems after the cut animation ends; the collider stays off until
    /// respawn.
    /// </summary>
    public void OnDisableKust()//выключить все, сонуть таймер, разрешить запуск таймера респауна
    {
        GoResp = true;
        boxCollider.enabled = false;
        Trav1.SetActive(false);
    }
}
