using UnityEngine;

public class CamDarkener : MonoBehaviour {

	public float speed = 2;
	
	public bool isFadeIn;
	public bool isFadeOut;
	
	Color curAlpha;
	
	// Update is called once per frame
	void Update () {
		
		
		if(isFadeIn) {
            curAlpha  = Camera.main.backgroundColor;
			curAlpha.r = Mathf.Lerp(curAlpha.r, 1f, Time.deltaTime * speed);
			curAlpha.g = Mathf.Lerp(curAlpha.g, 1f, Time.deltaTime * speed);
			curAlpha.b = Mathf.Lerp(curAlpha.b, 1f, Time.deltaTime * speed);
			Camera.main.backgroundColor = curAlpha;
			if(curAlpha.r > 0.98f)
				isFadeIn = false;
		}
		if(isFadeOut) {
			curAlpha = Camera.main.backgroundColor;
			curAlpha.r = Mathf.Lerp(curAlpha.r, 0f, Time.deltaTime * speed);
			curAlpha.g = Mathf.Lerp(curAlpha.g, 0f, Time.deltaTime * speed);
			curAlpha.b = Mathf.Lerp(curAlpha.b, 0f, Time.deltaTime * speed);
			Camera.main.backgroundColor = curAlpha;
			if(curAlpha.r < 0.05f)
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
