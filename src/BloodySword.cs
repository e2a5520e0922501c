/*
 * Sword effects: swaps in a bloody sprite and enables its drip object, plays the failed-swing
 * sound, and spawns ghost hammer copies under the sword at trailTimer intervals.
 */
using UnityEngine;

public class BloodySword : MonoBehaviour {

	public Sprite bloodSword;
	
	public SpriteRenderer sword;
	
	
	public GameObject bloodDrop;
	
	public GameObject ghostHammer;
	int curr;
	
	public float trailTimer = 0.1f;
	public int trailCount = 10;
	
	
	public void SwapSprite(){
		
		sword.sprite = bloodSword;
		bloodDrop.SetActive(true);

	}
	
	
	public void FailAttackClip ()
	{
		AudioManager.GetInstance().Play(AudioType.HammerSoundFail, 1f);
	}
	
	
	public void HammerTrail(){
		// After trailCount copies the counter resets, so a later call starts a fresh trail.
		if(curr >= trailCount){
			curr = 0;
			return;
			
		}
		
		
		GameObject g = (GameObject)Instantiate(ghostHammer, new Vector3(0,-100,0), Quaternion.identity);
		g.transform.parent = sword.transform;
		g.GetComponent<GhostTrail>().Init();
		
		curr++;
		
		Invoke("HammerTrail", trailTimer);
	}
}
