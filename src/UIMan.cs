/*
 * Handles the Escape key and panel switching. In scene 1, Escape on an active secondary panel
 * fades back to the main panel, and on the main panel it toggles the exit panel. Otherwise, or in
 * other scenes, it toggles pausePanel if one is assigned. Deactivate only records a panel, while
 * Activate records another and starts SwitchPanel, so Deactivate must come first.
 */
using UnityEngine;
using System.Collections;

public class UIMan : MonoBehaviour {

    public GameObject pausePanel;
	public GameObject[] panels;
	private GameObject toActivate;
	private GameObject toDeactivate;
	public FadeAnimController fac;
	public float delay = 1.0f;


	void Update(){
        OnBackButtonPressed();
	}
    public void OnBackButtonPressed()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.loadedLevel == 1)
            {
				for(int i = 0; i < panels.Length; i++)
				{
                print(panels[i].name);
				print(panels[i].activeInHierarchy);
                // The first active non-main panel in array order is handled. The duel panel also
                // resets both players' AnimationStarter.
                if (panels[i].name != "__MainPanel__"  && panels[i].activeInHierarchy == true)
                {
                    print("Return to Main");

                    if(panels[i].name == "__2DuellPanel__")
                    {
                        GameObject.Find("P1").GetComponent<AnimationStarter>().ResetAll();
                        GameObject.Find("P2").GetComponent<AnimationStarter>().ResetAll();
                    }
                    Deactivate(panels[i]);
					fac.FadeIN_OUT();
					foreach(GameObject g in panels)
					{
					if(g.name == "__MainPanel__")
					{
					Activate(g);
					PlayAudio(5);
					}
					}
                    return;

                }
                else if (panels[i].name == "__MainPanel__" && panels[i].activeInHierarchy == true)
                {
                    GameObject panel = null;
                    // The last panel named "__ExitPanel__" is used, and one must exist or panel
                    // stays null.
                    foreach (GameObject g in panels)
                    {
                        if (g.name == "__ExitPanel__")
                        {
                            panel = g;
                        }
                    }
                    if (!panel.activeInHierarchy)
                        panel.SetActive(true);
                    else
                        panel.SetActive(false);
                    return;
                }
            }
            }

            if (pausePanel)
            {

                if (pausePanel.activeInHierarchy == false)
                    pausePanel.SetActive(true);
                else
                    pausePanel.SetActive(false);
            }

        }
    }

	public void Deactivate(GameObject a)
	{
    toDeactivate = a;
	}
	
	public void Activate(GameObject a)
	{
	toActivate = a;
	StartCoroutine(SwitchPanel());
	}

	 IEnumerator SwitchPanel()
	{
	// Both panels change in the same frame once delay seconds have passed.
	yield return new WaitForSeconds(delay);
	toActivate.SetActive(true);
	toDeactivate.SetActive(false);
	}

	public void Exit()
	{
	Application.Quit();
	}

	public void Dismiss()
	{
	pausePanel.SetActive(false);
	}

	public void PlayAudio(int i)
	{
	AudioManager.GetInstance().Play(i,1f);
	}
}
