/*
 * Runs a horse-charge sequence: ShowHorseMan zooms the camera out and places the horse and camera
 * off to one side, mirrored when isRevert is set, and half a second later the horse starts
 * running. A polling check waits for the horse to cross the middle of the screen before the camera
 * tracks it; once the camera passes its start x it snaps back, the zoom is restored, the kill
 * animation plays and the horse is removed a second later. Three clips play on a fixed schedule
 * meanwhile.
 */
using UnityEngine;
using System.Collections;

public class Horseman : MonoBehaviour
{
    bool canRun;
    public float speed = 2.0f;

    public Transform horse;
    public Camera main;
    bool isFollow;

    public Vector3 camPosition;
    /// <summary>
    /// Captured in Start, before EnterHorseman moves the camera, and used as the x where following
    /// ends.
    /// </summary>
    float camStartX;

    public float zomout = 25f;
    public CamZoom cz;
    float currentZoom;
    public Animator[] players;
    public AudioClip[] clips;
    [HideInInspector ]
    public bool isRevert;

    void Start()
    {
        camStartX = main.transform.position.x;
    }

    void Update()
    {
        if (!canRun) return;
        if (!isRevert)
        {
            horse.position = new Vector3(horse.position.x + speed * Time.deltaTime, horse.position.y, 0);
        }
        else
        {
            horse.position = new Vector3(horse.position.x - speed*Time.deltaTime, horse.position.y, 0);
        }
        CamFollow();
    }

    void CamFollow()
    {
        if (!isFollow) return;

        // Runs every frame while following, so the attack animation is requested again each frame
        // once the camera is within 25 units of the start in the direction of travel.
        if(main.transform.position.x > camStartX - 25f && !isRevert)
            players[0].Play("HorsemenAttack");
        if (main.transform.position.x < camStartX + 25f && isRevert)
            players[0].Play("HorsemenAttack"); 

        if ( (main.transform.position.x > camStartX && !isRevert) || (main.transform.position.x < camStartX && isRevert))
        {
            main.transform.position = new Vector3(camStartX, main.transform.position.y, -10.0f);
            isFollow = false;
            if (!isRevert)
                players[1].Play("HorseMenKill");
            else
                players[2].Play("HorseMenKill");

            cz.zoom = currentZoom;
            cz.JustZoom();

            Invoke("DeactivateHorseman", 1f);            
        }
        else
            main.transform.position = new Vector3(horse.position.x, main.transform.position.y, -10.0f);

    }

    public void DeactivateHorseman()
    {
        Destroy(horse.gameObject);     
        canRun = false;

    }

    public void ShowHorseMan()
    {
        StartCoroutine(EnterHorseman());     
    }

    void HorseManFollowCheck()
    {
        // Invokes itself again every 0.1 seconds until the horse is past the middle of the screen
        // in its direction of travel; Screen.width / 2 is integer division.
        if ((main.WorldToScreenPoint(horse.position).x > Screen.width / 2 && !isRevert) || (main.WorldToScreenPoint(horse.position).x < Screen.width / 2 && isRevert))
        {
            isFollow = true;
        }
        else
        {
            Invoke("HorseManFollowCheck", 0.1f);
        }
    }

    IEnumerator EnterHorseman()
    {
        currentZoom = main.orthographicSize;
        cz.zoom = zomout;
        cz.JustZoom();

		if(!isRevert)
		{
        	horse.position = new Vector3(-239.2f, 12, 0);
       		main.transform.position = camPosition;
		}
		else
		{
			horse.position = new Vector3(236.4f, 12, 0);
			horse.localScale = new Vector3(-1.02f, 1.02f, 1);
			main.transform.position = new Vector3(camPosition.x*-1, camPosition.y, -10);
		}

        yield return new WaitForSeconds(0.5f);

        horse.gameObject.SetActive(true);
        canRun = true;
        HorseManFollowCheck();

        // Counting from horse activation, the clips play at 4.5, 4.55 and 5.55 seconds, so clips
        // needs at least three entries.
        yield return new WaitForSeconds(4.5f);

        AudioSource.PlayClipAtPoint(clips[0], transform.position, 1f);
        yield return new WaitForSeconds(0.05f);
        AudioSource.PlayClipAtPoint(clips[1], transform.position, 1f);

        yield return new WaitForSeconds(1f);
        AudioSource.PlayClipAtPoint(clips[2], transform.position, 0.4f);
    }
}
