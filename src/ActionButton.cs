/*
 * Plays the SlideOUT or SlideIN state on the assigned Animator when called.
 */
using UnityEngine;

public class ActionButton : MonoBehaviour {
public Animator anim;

	public void SlideOUT()
	{
		this.anim.Play ("SlideOUT");	
	}

	public void SlideIN()
	{
		this.anim.Play ("SlideIN");
	}

}
