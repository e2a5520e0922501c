/*
 * Plays its clip as a one-shot at the horse's position and spawns dust at every spawn point, each
 * removed after three seconds.
 */
using UnityEngine;

public class Horse : MonoBehaviour
{
    public GameObject dust;
    public Transform[] spawnPositions;
    public AudioClip clip;

    public void PlayClip()
    {
        AudioSource.PlayClipAtPoint(clip, transform.position, 1.0f);
    }

    public void SpawnDust()
    {
        foreach (var item in spawnPositions)
        {
            Destroy(Instantiate(dust, item.position, Quaternion.identity) as GameObject, 3.0f);
        } 
    }
}
