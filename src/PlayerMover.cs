/*
 * Moves the object along +x at moveSpeed units per second after Move is called, and keeps the main
 * camera's x following it. It stops at a point moveby units ahead, then clears the animator's
 * ".walk" flag.
 */
using UnityEngine;

public class PlayerMover : MonoBehaviour 
{
	public bool canMove;
	public Animator anim;
	public Vector3 targetPoint = Vector3.zero;
	public float moveby = 10f;
	public float moveSpeed = 3f;
	private float cameraOffset;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	if(!canMove)
	return;
	
	transform.position += new Vector3(moveSpeed * Time.deltaTime,0f,0f);
	Vector3 newCamPos = Camera.main.transform.position;
	newCamPos = new Vector3(transform.position.x + cameraOffset ,  newCamPos.y , newCamPos.z);
	Camera.main.transform.position = newCamPos;
	
	
	// Any overshoot from the last frame is undone by assigning the whole targetPoint, including
	// its y and z.
	if(transform.position.x >= targetPoint.x)
	{
	transform.position = targetPoint;
	canMove = false;
	anim.SetBool(".walk",false);
	}
	}
	
	public void Move()
	{
	anim.SetBool(".walk",true);
	canMove = true;
	targetPoint = transform.position + new Vector3(moveby, 0f, 0f);		
	}
}
