/*
 * Loads the scene named by the serialized sceneName field when the object starts, after waiting
 * delay seconds in a coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DelaySceneLoader : MonoBehaviour
{
    [HideInInspector]
    [SerializeField]
    string sceneName = "";

    public float delay = 0;

    void Start()
    {
        Load(delay);
    }

    
    public void Load()
    {
        SceneManager.LoadScene(sceneName);
    }

    /// <summary>
    /// 切换场景
    /// </summary>
    /// <param name="delay"></param>
    public void Load(float delay)
    {
        StartCoroutine(LoadSceneCor(delay));
    }

    /// <summary>
    /// 切换场景协程
    /// </summary>
    /// <param name="delay"></param>
    /// <returns></returns>
    IEnumerator LoadSceneCor(float delay)
    {
        // A zero delay skips the wait, so the load is requested without yielding a frame.
        if(delay != 0 )
            yield return new WaitForSeconds(delay);

        Load();
    }

    public string GetSceneName()
    {
        return sceneName;
    }
}
