using UnityEngine;

public class OpenURL : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Hands the string to the platform, which opens it with its default handler.
    /// </summary>
    public void OnOpenURL(string url)
    {
        Application.OpenURL(url);
    }
}
