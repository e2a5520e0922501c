using UnityEngine;

public class TrashClean : MonoBehaviour {

	
	public float offset = 20;
	
	// Update is called once per frame
	void Update () {
		
		// Destroyed once it is more than |offset| units left of the camera. Abs makes a negative
		// offset behave the same.
		if(transform.position.x < Camera.main.transform.position.x - Mathf.Abs(offset))
			Destroy(gameObject);
		
	}
}
