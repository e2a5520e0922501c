/*
 * Drives screen fades by playing named states on an animator; Start can fade out at once and, with
 * autoFade, plays FadeIN after delay seconds.
 */
using UnityEngine;
using System.Collections;

public class FadeAnimController : MonoBehaviour {
	
	public Animator fadeAnimator;
	public bool autoFade;
	public float delay;
	
	public bool onStartFadeOut;
	

	void Start() {
		
		if(autoFade)
			StartCoroutine(AutoFade());
		
		if(onStartFadeOut)
			FadeOUT();
	
	}
	
	IEnumerator AutoFade(){
		yield return new WaitForSeconds(delay);
		FadeIN();
	}
	
	public void FadeIN(bool val = true){
		fadeAnimator.Play("FadeIN");
	}
	
	
	public void FadeOUT(bool val = true){
		fadeAnimator.Play("FadeOUT");
	}
	
	public void FadeIN_OUT(){
		fadeAnimator.Play("FadeIN_OUT");
	}
}
