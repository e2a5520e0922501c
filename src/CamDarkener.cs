/*
 * Eases the main camera's background toward white or black each frame while a fade flag is set;
 * FadeIN and FadeOUT switch the flags, and DelayFade invokes either one by name after a delay.
 */
using UnityEngine;

public class CamDarkener : MonoBehaviour {

	public float speed = 2;
	
	public bool isFadeIn;
	public bool isFadeOut;
	
	Color curColor;
	
	// Update is called once per frame
	void Update () {
		
		
		if(isFadeIn) {
            curColor  = Camera.main.backgroundColor;
			// Lerp covers a speed times deltaTime share of the gap each frame, so it never lands
			// exactly on the target; the 0.98 and 0.05 cutoffs on red end the fade.
			curColor.r = Mathf.Lerp(curColor.r, 1f, Time.deltaTime * speed);
			curColor.g = Mathf.Lerp(curColor.g, 1f, Time.deltaTime * speed);
			curColor.b = Mathf.Lerp(curColor.b, 1f, Time.deltaTime * speed);
			Camera.main.backgroundColor = curColor;
			if(curColor.r > 0.98f)
				isFadeIn = false;
		}
		if(isFadeOut) {
			curColor = Camera.main.backgroundColor;
			curColor.r = Mathf.Lerp(curColor.r, 0f, Time.deltaTime * speed);
			curColor.g = Mathf.Lerp(curColor.g, 0f, Time.deltaTime * speed);
			curColor.b = Mathf.Lerp(curColor.b, 0f, Time.deltaTime * speed);
			Camera.main.backgroundColor = curColor;
			if(curColor.r < 0.05f)
				isFadeOut = false;
		}


	}
	
	public void FadeIN(){
		isFadeIn = true;
		isFadeOut = false;
	}
	public void FadeOUT(){
		isFadeIn = false;
		isFadeOut = true;
	}
	
	public void DelayFade(string methodName = "FadeIN", float t = 0){
		Invoke(methodName, t);
	}
}
