/*
 * Each Musor collider entering this trigger hides its parent's MusorDetach and adds 1 to Score and
 * 0.2 to Sleep. Every fifth one spawns MeshokPrefab at SpawnMeshok and resets count to 0.
 */
using UnityEngine;

public class Grabli : MonoBehaviour
{
    public SleepPlayer sleepPlayer;
    public int count;

    public Transform SpawnMeshok;
    public GameObject MeshokPrefab;


    public void OnTriggerEnter(Collider other)//true - триггер и даем игроку время и один балл (collection trash count++)
    {
        if (other.gameObject.tag == "Musor")
        {
            other.gameObject.transform.parent.gameObject.GetComponent<MusorDetach>().OnDisableMusor();
            sleepPlayer.Score += 1;
            count++;
            sleepPlayer.Sleep += 0.2f;

            if (count >= 5)
            {
                Instantiate(MeshokPrefab, SpawnMeshok.transform.position, SpawnMeshok.transform.rotation);
                    count = 0;
            }
        }
    }

}
