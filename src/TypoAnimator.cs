/*
 * A lazily created singleton that grows a UI Text's font size step by step. ScaleFontSize stores
 * its parameters on the one shared instance. UpdateSize then re-invokes itself every speed seconds
 * until the size passes endScale, clamps it and sends method2call to go.
 */
using UnityEngine;
using UnityEngine.UI;

public class TypoAnimator : MonoBehaviour {
    
    GameObject go;
    Text text2Scale;
    int startScale, endScale = 12, amount = 1;
    float speed = 1.0f;
    string method2call = string.Empty;
    private static TypoAnimator _instance = null;

    public static TypoAnimator GetInstance()
    {
        if (_instance == null)
        {
            GameObject obj = new GameObject("TypoWriter");
            _instance = obj.AddComponent<TypoAnimator>();
        }
        return _instance;
    }

    public void ScaleFontSize(GameObject go, Text text2Scale, int startScale=0, int endScale = 12, int amount=1,float speed=1,string method2call="") {
    if (text2Scale == null) { Debug.LogError(this.name + " : text object is null."); return; }
    
    this.go = go;
    this.text2Scale = text2Scale;
    this.startScale = startScale; this.endScale = endScale; this.amount = amount; this.speed = speed;
    this.method2call = method2call;
    
    text2Scale.fontSize = startScale;
    UpdateSize();
    }

    void UpdateSize() {
    text2Scale.fontSize += amount;
    // With start 0, amount 2 and end 100, the size climbs to 100, then 102 is clamped back to 100
    // and the callback fires. The callback fires only if method2call is non-empty.
    if (text2Scale.fontSize > endScale) {
     text2Scale.fontSize = endScale;
     if (method2call!=string.Empty) go.SendMessage(method2call, SendMessageOptions.DontRequireReceiver);
     return;
 }   
    Invoke("UpdateSize", speed);
}

	// Update is called once per frame
	void Update () {
	
	}
}
