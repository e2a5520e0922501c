/*
 * Fades a sprite once Init has detached it from its parent at the parent's position and rotation;
 * Update lowers alpha by fadeSpeed per second and destroys the object once alpha reaches zero.
 */
using UnityEngine;

public class GhostTrail : MonoBehaviour {
	public SpriteRenderer ren;
	private Vector3 parentPos;
	private Vector3 parentRot;
	private Color renColor;

	public bool canFade;	// to control fade effect outside script
	public float fadeSpeed = 2f;

	public bool onFinishDestroy = true;

	void Start () 
	{		
		renColor = ren.color;
	}

	public void Init()
	{
		transform.position = transform.parent.position;
		transform.rotation = transform.parent.rotation;
		transform.parent = null;
		
		renColor = ren.color;

		canFade = true;
	}

	void Update () 
	{
		if(!canFade) return;

		if(renColor.a <= 0 && onFinishDestroy)
		{
			Destroy(gameObject);
		}

		// With fadeSpeed 2, alpha 1 reaches 0 in half a second.
		renColor.a -= fadeSpeed * Time.deltaTime;
		ren.color = renColor;
	}
}
