/*
 * Deletes every PlayerPrefs key on start, including YesSave and the saved object counts.
 */
using UnityEngine;

public class DeleteSaveAll : MonoBehaviour
{
    void Start()
    {
        PlayerPrefs.DeleteAll();
    }
}
