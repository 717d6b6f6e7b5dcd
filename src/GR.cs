/*
 * Hides a grass patch and brings it back after a timer. OnDisableGR hides the first three
 * children, disables the sphere collider and starts the timer. Update re-enables them once the
 * timer reaches TimeEnable. The timer advances by deltaTime times setVarAzureSky.SpeedTime, so at
 * SpeedTime 120 a TimeEnable of 600 takes 5 real seconds.
 */
using UnityEngine;

public class GR : MonoBehaviour
{
    public SphereCollider sphereCollider;

    public float TimeEnable;

    public GameObject Trav1;
    public GameObject Trav2;
    public GameObject Trav3;

    public bool GoResp;
    float Tm;
    public SetVarAzureSky setVarAzureSky;

    void Start()
    {
        sphereCollider = gameObject.GetComponent<SphereCollider>();
        // Start overwrites the inspector values, so the object needs a SphereCollider and at least
        // three children.
        Trav1 = gameObject.transform.GetChild(0).gameObject;
        Trav2 = gameObject.transform.GetChild(1).gameObject;
        Trav3 = gameObject.transform.GetChild(2).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (GoResp)
        {
            Tm += Time.deltaTime * setVarAzureSky.SpeedTime;
            if (Tm >= TimeEnable)
            {
                sphereCollider.enabled = true;
                Trav1.SetActive(true);
                Trav2.SetActive(true);
                Trav3.SetActive(true);
                Tm = 0;
                GoResp = false;
            }
        }
    }

    public void OnDisableGR()//выключить все, сонуть таймер, разрешить запуск таймера респауна
    {
        GoResp = true;
        sphereCollider.enabled = false;
        Trav1.SetActive(false);
        Trav2.SetActive(false);
        Trav3.SetActive(false);
    }
}
