using UnityEngine;

/// <summary>
/// Hides child 0 and its collider on request, then restores both during the night hours (before 7:00
/// or after 21:00), TimeEnable seconds after it was raked.
/// </summary>
public class MusorDetach : MonoBehaviour
{

    public MeshCollider meshCollider;
    public BoxCollider boxCollider;

    public float TimeEnable;

    public GameObject Trav1;

    public bool GoResp;
    float Tm;

    public SetVarAzureSky setVarAzureSky;

    // Use this for initialization
    void Start()
    {
        // Child 0 must exist; a MeshCollider is preferred, otherwise the BoxCollider is used.
        Trav1 = transform.GetChild(0).gameObject;
        if (Trav1.GetComponent<MeshCollider>() != null)
        {
            meshCollider = Trav1.GetComponent<MeshCollider>();
        }
        else
        {
            boxCollider = Trav1.GetComponent<BoxCollider>();
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (setVarAzureSky.Minutes < 7 || setVarAzureSky.Minutes > 21)
        {
            if (GoResp)
            {
                Tm += Time.deltaTime;
                if (Tm >= TimeEnable)
                {
                    if (meshCollider != null)
                    {
                        meshCollider.enabled = true;
                    }
                    if (boxCollider != null)
                    {
                        boxCollider.enabled = true;
                    }
                    Trav1.SetActive(true);
                    Tm = 0;
                    GoResp = false;
                }

            }
        }

    }

    /// <summary>
    /// Both colliders are null-checked because Start assigns only one of them.
    /// </summary>
    public void OnDisableMusor()
    {
        GoResp = true;
        if (meshCollider != null)
        {
            meshCollider.enabled = false;
        }
        if (boxCollider != null)
        {
            boxCollider.enabled = false;
        }
        Trav1.SetActive(false);
    }
}
