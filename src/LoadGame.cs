/*
 * Fills _loadingImage in random steps of 0.01–0.1, waiting each step's value in seconds, so the
 * bar takes about one second; it then starts loading DemoGamePlay asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LoadGame : MonoBehaviour
{
    [SerializeField] private Image _loadingImage;

    IEnumerator Start()
    {
        float time = 0.0f; //Loading Time
        while (time < 1.0f)
        {
            float t = Random.Range(0.01f, 0.1f);
            time += t;
            _loadingImage.fillAmount = time;
            yield return new WaitForSeconds(t);
        }
        SceneManager.LoadSceneAsync("DemoGamePlay");
    }
}
