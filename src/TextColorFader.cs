/*
 * Fades a TextMesh's alpha in or out each frame by lerping toward 1 or 0. FadeIN re-enables the
 * renderer, and a finished fade-out replaces the text and hides the renderer. CommentTime writes a
 * grade above the tap time.
 */
using UnityEngine;

public class TextColorFader : MonoBehaviour {
	
	public TextMesh textColor;
	private Color curAlpha;
	public bool isFadeIn;
	public bool isFadeOut;
	public float speed = 2.0f;

	void Update () {
		if(isFadeIn)
		{
			curAlpha = textColor.color;
			// Lerping from the current alpha makes the fade ease out, so it never reaches 1
			// exactly and ends at the 0.98 threshold instead.
			curAlpha.a = Mathf.Lerp(textColor.color.a,1,Time.deltaTime * speed);
			textColor.color = curAlpha;
			if(curAlpha.a > 0.98f)
			{
			isFadeIn = false;
			}
		}
		
		if(isFadeOut)
		{
			curAlpha = textColor.color;
			curAlpha.a = Mathf.Lerp(textColor.color.a,0,Time.deltaTime * speed);
			textColor.color = curAlpha;
			if(curAlpha.a < 0.05f)
			{
			isFadeOut = false;
            GetComponent<TextMesh>().text = "-----";
			GetComponent<MeshRenderer>().enabled = false;
			}
		}
	
}

public void FadeIN()
{
	isFadeIn = true;
	isFadeOut = false;
	GetComponent<MeshRenderer>().enabled = true;
}

public void FadeOUT()
{
isFadeIn = false;
isFadeOut = true;
}


public void DelayFade(string methodName = "FadeIN" , float t = 0)
{
Invoke(methodName,t);
}


    /// <summary>
    /// Displays a grade depending on the person's tap time
    /// </summary>
public void CommentTime(float tapTime)
{
var text = string.Empty;
// Later checks overwrite earlier ones. Times from 0.5 up to 2 get no grade, only the number, so
// 1.2 shows "1.200". A time of exactly 0 shows dashes instead.
if(tapTime > 2)
{
  text = "Very Bad\n";
}
if(tapTime >= 0.3f && tapTime < 0.5)
{
 text = "Good\n";
}
if(tapTime > 0.1f && tapTime < 0.3)
{
    text = "Incredible\n";
}
if (tapTime <= 0.1f)
{
    text = "Ex Human\n";
}
if(tapTime == 0)
{
    GetComponent<TextMesh>().text = "--------";
return;
}
GetComponent<TextMesh>().text = text + tapTime.ToString("F3");
}
}
