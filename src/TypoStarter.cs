/*
 * Plays the single-player intro once. If the intro has already been shown, Start goes straight to
 * DestroyCamAnimator. Otherwise it scales each Text in texts in turn through TypoAnimator, which
 * calls Next by message after each one. DestroyCamAnimator marks the intro as shown, removes the
 * Animator, sets a fixed position and rotation, and starts Duello's single-player mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class TypoStarter : MonoBehaviour {

	public Text[] texts;
	public int index;
    private int fontSize = 100;
	public Animator anim;
	public Animator animCanvas;
    public Vector3 newVec;

    void Start()
    {
        if (StaticHelper.hasShownSinglePlayerIntro)
        {
            DestroyCamAnimator();
            return;
        }
        BeginTypoAnimation();
        anim.Play("typo");
    }

    private void BeginTypoAnimation()
    {
        TypoAnimator.GetInstance().ScaleFontSize(this.gameObject, texts[index], 0, fontSize, 2, 0.02f, "Next");
        print("inside");
    }

    private void Next()
    {
        print("indexed");
        index++;
        // When the second text finishes, index reaches 2 and the canvas plays "typomove".
        if (index == 2)
        {
            animCanvas.Play("typomove");
        }

        if (index == texts.Length)
        {
            fontSize = 300;
        }

        if (index < texts.Length)
        {
            BeginTypoAnimation();
        }
    }
    
    public void DestroyCamAnimator()
    {
        StaticHelper.hasShownSinglePlayerIntro = true;
        Destroy(GetComponent<Animator>());
        transform.position = newVec;
        transform.rotation = Quaternion.Euler(0, 0, 0);
         GameObject.FindWithTag("GameController").GetComponent<Duello>().SinglePlayerMode();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
