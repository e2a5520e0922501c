/*
 * On each collision except with objects named meat, leaves a ground-blood sprite under __Trash__
 * at this position, stopping after amount hits.
 */
using UnityEngine;

public class Meat : MonoBehaviour {

	public Sprite groundBlood;

	int count;
	
	public int amount = 1;
	
	void OnCollisionEnter2D(Collision2D other) {
		if(other.transform.name == "meat")
			return;

		GameObject g = new GameObject("groundBlood");
		g.AddComponent<SpriteRenderer>();
		g.GetComponent<SpriteRenderer>().sprite = groundBlood;
		g.GetComponent<SpriteRenderer>().sortingLayerName = "BackLayer";
		g.transform.localScale = new Vector3(1,0.75f,1);
		g.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		g.AddComponent<TrashClean>();
		g.transform.parent = GameObject.Find("__Trash__").transform;
		count++;
		
		// Destroy(this) removes only this component, so the object itself stays in the scene.
		if(count >= amount)
			Destroy(this);	
		
		
	}
}
