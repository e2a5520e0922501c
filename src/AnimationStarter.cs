/*
 * Runs an Animator from Start in one of two modes. With hasPreAnimation set, Loop plays
 * preAnimName once and the object slides along x until it passes targetPoint or endTime elapses,
 * whichever comes first; then it snaps to targetPoint and sets the trigger bool, and Loop is not
 * run again. Otherwise Loop plays animName when the Animator is not already in that state, and
 * reschedules itself every 0.2 seconds while isLoop is true. ResetAll puts the object back at its
 * start position, re-arms the pre-animation and disables the component.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AnimationStarter : MonoBehaviour {

	public Animator anim;
	public string animName = string.Empty;
	public float volume = 1.0f;
	public AudioClip clip2play;
	public bool isLoop  =  true;

	public bool hasPreAnimation = false;
	public string preAnimName = string.Empty;
	public Vector3 targetPoint = Vector3.zero;
	public float moveSpeed = 1f;
	public float endTime = 2.0f;
	public string trigger = string.Empty;

	Vector3 startPos ;

	// Use this for initialization
	void Start () 
	{
		startPos = transform.position;
		// Replaces any Animator assigned in the Inspector with the one on this object.
		anim = GetComponent<Animator> ();
		Loop ();
	}

	void Loop()
	{
		if (hasPreAnimation) 
		{
			anim.Play (preAnimName);
			StartCoroutine (StopPreAnim ());
			return;
		}
		if (!anim.GetCurrentAnimatorStateInfo (0).IsName (animName)) 
		{
			anim.Play (animName);
		}

		if (!isLoop) 
		{
			return;
		}
		this.Invoke ("Loop", 0.2f);
	}

	public void PlayClip()
	{
		AudioSource.PlayClipAtPoint (clip2play, Vector3.zero, volume);
	}

	IEnumerator StopPreAnim()
	{
		yield return new WaitForSeconds (endTime);
		this.transform.localPosition = targetPoint;
		hasPreAnimation = false;
		anim.SetBool (trigger, true);
	}

	void Update()
	{
		if (!hasPreAnimation) 
		{
			return;
		}

		transform.position += new Vector3 (moveSpeed * Time.deltaTime, 0, 0);
		// The slide stops once x reaches the target moving in the direction of travel. With
		// moveSpeed 0 it never stops here, and only the endTime coroutine ends it.
		if ((transform.position.x >= targetPoint.x && moveSpeed > 0) || (transform.position.x <= targetPoint.x && moveSpeed < 0)) 
		{
			this.transform.localPosition = targetPoint;
			hasPreAnimation = false;
			anim.SetBool (trigger, true);
		}

	}

	void OnEnable()
	{
		this.anim.Play (preAnimName);
	}

	public void ResetAll()
	{
		this.anim.SetBool (trigger, false);
		transform.position = startPos;
		hasPreAnimation = true;
		this.enabled = false;
	}
}
