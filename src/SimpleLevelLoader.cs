/*
 * Loads scenes by build index: the next one after delay when autoLoad is set, or a chosen one 0.4
 * seconds after DelayedLoadStarter, which overwrites the shared delay field.
 */
using UnityEngine;
using System.Collections;

public class SimpleLevelLoader : MonoBehaviour
{
    public bool autoLoad;
    public float delay;

	void Start ()
    {
        if (autoLoad) Invoke("AutoLoad", delay);
	}

    void AutoLoad()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void DelayedLoadStarter(int level)
    {
        delay = 0.4f;
        StartCoroutine(DelayedLoad(level));
    }

    IEnumerator DelayedLoad(int level)
    {
        yield return new WaitForSeconds(delay);

        LoadLevel(level);
    }

    public void LoadLevel(int level)
    {
        Application.LoadLevel(level);
    }
}
