using UnityEngine;

/// <summary>
/// Sits on a placement preview: while the preview overlaps another collider it is blocked and red at
/// 0.4 alpha; when that ends it is free and green at 0.4 alpha again, as OnSetPrefab resets it.
/// </summary>
public class CheskerColor : MonoBehaviour
{
    public Material material;
    public bool IsBlocked;

    public void OnTriggerEnter(Collider other)
    {
        IsBlocked = true;
        material.color = new Color(Color.red.r, Color.red.g, Color.red.b, 0.4f);
    }

    public void OnTriggerExit(Collider other)
    {
        IsBlocked = false;
        material.color = new Color(Color.green.r, Color.green.g, Color.green.b, 0.4f);
    }
}
