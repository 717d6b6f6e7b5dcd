/*
 * Advances _loadingImage by random 0.01–0.1 steps, waiting each step's length in seconds, then
 * loads Level_Menu asynchronously once fillAmount reaches 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LoadManager : MonoBehaviour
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
        SceneManager.LoadSceneAsync("Level_Menu");
    }
}
