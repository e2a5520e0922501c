using UnityEngine;

public class BodyExplodeHelper : MonoBehaviour {

	public   Vector2 power;
	
	private Rigidbody2D rigid;
	
	// Use this for initialization
	void Start () {
		rigid = GetComponent<Rigidbody2D>();
		// One random push within ±power on each axis at spawn. The spin always uses power.x.
		rigid.AddForce(new Vector2(Random.Range(-power.x, power.x),Random.Range(-power.y, power.y)));
		rigid.AddTorque(power.x);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
