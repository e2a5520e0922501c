/*
 * Spawns short-lived effect prefabs (dust for one second, earth rumble for four) and permanent
 * blood sprites on the ground, whose width Update keeps easing toward a limit set for each stain.
 */
using UnityEngine;
using System.Collections.Generic;

public class GroundBloodSpawner : MonoBehaviour
{
    public bool revert;

    public float posY = -1.75f;
    public float growSpeed = 0.1f;
    public float scaleLimit = 0.5f;

    public GameObject dust;
    public Transform dustSpawnPos;
    public Transform foot;

    public Transform enemy;
    public GameObject earthRumble;

    int spawnCount = 1;

    /// <summary>
    /// groundBlood and maxScale are parallel lists that SpawnBlood adds to together and nothing
    /// shrinks, so index i in one matches index i in the other.
    /// </summary>
    List<Transform> groundBlood = new List<Transform>(5);
    List<float> maxScale = new List<float>(5);

    public void SpawnBlood()
    {
        float scale = Random.Range(0.75f, 1.5f);

        GameObject go = new GameObject("groundBlood_" + spawnCount);
        go.AddComponent<SpriteRenderer>();

        // Integer Random.Range excludes its upper bound, so sprite numbers 1 to 3 are picked; the
        // x offset below likewise runs from -5 to 5.
        go.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Blood/groundblood_" + Random.Range(1, 4));
        go.GetComponent<SpriteRenderer>().sortingLayerName = "BackLayer";

        go.transform.localScale = new Vector3(scale, scale * 0.75f, 1);

        float x = transform.FindChild("C").position.x;

        go.transform.position = new Vector3(x + Random.Range(-5, 6), Random.Range(posY, posY+1f), 0); //centered

        spawnCount++;

        groundBlood.Add(go.transform);
        maxScale.Add(go.transform.localScale.x + scaleLimit);
    }

    public void SpawnDust()
    {
        if(revert)
        Destroy(Instantiate(dust, dustSpawnPos.position, Quaternion.identity) as GameObject, 1f);
        else
        {
            var g = Instantiate(dust, dustSpawnPos.position, Quaternion.identity) as GameObject;
            var s = g.transform.localScale;
            // When revert is false the dust is mirrored by negating its x scale.
            s.x *= -1;
            g.transform.localScale = s;

            Destroy(g, 1f);
        }
    }

    public void SpawnEarthRumble()
    {
        Destroy(Instantiate(earthRumble, foot.position, Quaternion.identity) as GameObject, 4f);            
    }

    public void SpawnEarthRumbleEnemy()
    {
        Destroy(Instantiate(earthRumble, enemy.position, Quaternion.identity) as GameObject, 4f);  
    }

    void Update()
    {
        if (groundBlood.Count <= 0) return;

        for (int i = 0; i < maxScale.Count; i++)
        {
            Vector3 s = groundBlood[i].localScale;
            // Lerp closes a growSpeed times deltaTime share of the gap each frame, so the width
            // approaches its start width plus scaleLimit, for example 1.0 toward 1.5, without
            // quite reaching it; the height stays at three quarters of the width.
            s.x = Mathf.Lerp(s.x, maxScale[i], growSpeed * Time.deltaTime);
            s.y = s.x * 0.75f;

            groundBlood[i].localScale = s;
        }
    }
}
