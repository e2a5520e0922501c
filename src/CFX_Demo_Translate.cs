/*
 * Gives the object a random starting orientation, masked per axis by rotation. It then moves the
 * object along its local axis at speed units per second.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour {
	public bool gravity = false;
	public float speed = 30.0f;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	
	Vector3 dir;
	
	void Start () {
		dir = new Vector3(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
		// Scales component-wise, so a zero in rotation leaves that angle at 0.
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}
	
	void Update () {
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
