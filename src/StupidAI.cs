/*
 * Gives an enemy a delayed attack. SetDifficulty derives a wait from the enemy index and starts
 * AttackTimer, which then calls Attack on the GameController's SinglePlayerMode.
 */
using UnityEngine;
using System.Collections;

public class StupidAI : MonoBehaviour 
{
    float attackTime = 1;
	void Start () 
    {
	
	}
	
	void Update () 
    {
	
	}

    public void SetDifficulty(int index)
    {
        // Index 5 costs 0.5 s, leaving a wait between 1.25 and 1.75 s.
        float cost = index / 10f;
        float randomTime = Random.Range(1.75f, 2.25f);
        attackTime = randomTime - cost;
        StartCoroutine("AttackTimer");
        print("attacktime: " + attackTime+"with cost: "+ cost + "and random time of "+randomTime);
        GetComponent<Animator>().Play("SteadyOnSpot");
    }

    IEnumerator AttackTimer() 
    { 
     yield return new WaitForSeconds(attackTime);
     GameObject.FindWithTag("GameController").GetComponent<SinglePlayerMode>().Attack();
    }
}
