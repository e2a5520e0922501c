/*
 * Drives one fighter's death effects through public methods called from elsewhere: a chopped head
 * or a ragdoll is spawned from prefabs and pushed, the arm sprites swap to bloody ones, numbered
 * sounds play through AudioManager, and a separate source swells and then fades. Update runs that
 * volume ramp every frame and, from two seconds after HeadChop, keeps pushing the loose head.
 */
using UnityEngine;

public class HeadOff : MonoBehaviour
{
    public int curPlayer; //0 is p1,1 is p2

    public GameObject ragdoll;    
    public GameObject headPrefab;
    public Transform head;
    Rigidbody2D rigid;    
    public bool revertForce;

    public SpriteRenderer armL, elbowL;
    public SpriteRenderer armR, elbowR;
    public SpriteRenderer handL, body;
    bool isForce;

    public float power = 25.0f;
    public Vector2 ragdollPower = new Vector2(1000, 800);

    public CamShake cs;

    public AudioSource source;
    bool stimuEnabled;

    public float volumeSpeed = 1.0f;
    bool volumeUP = true;

    /// <summary>
    /// Stimulate runs ahead of the early returns, so the volume ramp works whether or not a head
    /// has been chopped.
    /// </summary>
    void Update()
    {
        Stimulate();
        // rigid stays null until HeadChop; once the spawned head is destroyed after eight seconds,
        // Unity's null check makes this return again.
        if (rigid == null)        
            return;

        if (isForce == false) return;

        // The continuous force and torque use +power whatever revertForce says; only the first
        // push in HeadChop is mirrored.
        rigid.AddForce(new Vector2(power, 0));  
        rigid.AddTorque(power);     
    }

    public void LimpChop()
    {
        AudioManager.GetInstance().Play(15); // name: s_die_1
        HeadChop();        
    }

    public void ShakeCamera()
    {
        cs.BeginShake();
    }

    public void PlaceRagdoll()
    {
        var go = Instantiate(ragdoll, transform.position, Quaternion.identity) as GameObject;        
        var rb = go.transform.FindChild("body").GetComponent<Rigidbody2D>();
		if(revertForce)
		{
			// Integer Random.Range gives 8 to 11, which multiplies the base force; revertForce
			// mirrors only its x part.
			rb.AddForce(new Vector2(-ragdollPower.x, ragdollPower.y)*Random.Range(8,12));
		}
		else
		{
			rb.AddForce(ragdollPower*Random.Range(8,12));
		}
    }

    public void HeadChop() //add prefab of self to simulate force
    {
        var go = Instantiate(headPrefab, head.position, Quaternion.identity) as GameObject;

        // The original head is only hidden, so the spawned copy takes its place on screen.
        head.gameObject.SetActive(false);

        rigid = go.transform.FindChild("Head").GetComponent<Rigidbody2D>();
		if(revertForce)
		{
			rigid.AddForce(new Vector2(-300, 0));
		}
		else
		{
			rigid.AddForce(new Vector2(300, 0));
		}

        // Invoked by name, so AddForce must keep that name; once it fires, the push goes on every
        // frame until the copy is destroyed.
        Invoke("AddForce", 2.0f);

        Destroy(go, 8.0f);
    }

    void AddForce()
    {
        isForce = true; 
    }

    public void SwapSprites()
    {
        Sprite[] s = Resources.LoadAll<Sprite>("bloody");
        foreach (Sprite item in s)
        {
            // Names are built from curPlayer, so a value without matching sprites leaves those
            // parts unchanged; the left hand uses one name for both players.
            if (item.name == "arm_p" + curPlayer + "_bloody.L")
            {
                armL.sprite = item;
            }
            if (item.name == "elbow_p" + curPlayer + "_bloody.L")
            {
                elbowL.sprite = item;
            }
            if (item.name == "hand_bloody.L")
            {
                handL.sprite = item;
            }

            if (item.name == "arm_p" + curPlayer + "_bloody.R")
            {
                armR.sprite = item;
            }
            if (item.name == "elbow_p" + curPlayer + "_bloody.R")
            {
                elbowR.sprite = item;
            }
        }
    }

    public void PlayGruntClip()
    {
        AudioManager.GetInstance().Play(13); // title name: s_grunt_1
    }
    public void PlayBodyFallClip()
    {
        AudioManager.GetInstance().Play(19); // title name: s_bodyfall
    }

    public void PlayWhistle()
    {
        AudioManager.GetInstance().Play(29);  // title name: whistle
    }

    /// <summary>
    /// Any curPlayer other than 0 gets the second yell.
    /// </summary>
    public void PlayYellClip()
    {
        if (curPlayer == 0)
        {
            AudioManager.GetInstance().Play(26);// title name: khanyell
        }
        else
        {
            AudioManager.GetInstance().Play(27);// title name: hanyell
        }
    }

    public void PlaySwoosh()
    {
        AudioManager.GetInstance().Play(10); // title name: swoosh_1
    }

    public void PlayHit()
    {
        AudioManager.GetInstance().Play(30); // title name: s_hit_1
    }

    public void PlaySwordwood()
    {
        AudioManager.GetInstance().Play(31);  // title name: swordwoodimpact
    }

    public void EnableStimu()
    {
        stimuEnabled = true;
        source.Play();
    }

    public void Stimulate()
    {
        if (!stimuEnabled) return;

        // Volume steps by volumeSpeed per frame, not per second, until it reaches 1, then falls at
        // twice that rate, and volumeUP is never set back to true. Example: volumeSpeed 0.25 from
        // 0 reaches 1 in four frames, then falls 0.5 per frame.
        if (source.volume >= 1.0f && volumeUP) volumeUP = false;

        if(volumeUP)
        {
            source.volume += volumeSpeed;
        }

        else
        {
            source.volume -= volumeSpeed * 2;            
        }

    }
}
