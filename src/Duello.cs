/*
 * Runs a reaction duel between two fighters, or a human against an AI in single-player mode. After
 * the intro drops the fighters in, Tap collects readiness; ReadySteady then picks a hidden moment
 * currentTime, taps before it fail, and the first tap after it wins the round through Attack or
 * SinglePlayerAttack. Delayed Invokes then call EndDuell, which ends the match or calls Reset for
 * another round, or in single-player NoEnd, which ends the game or restarts through AssemblyLine.
 * Round wins are kept in StaticHelper, which the end check reads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Duello : MonoBehaviour {

	//Ready Steady Phase	
	bool player1_ready;
	bool player2_ready;
	
	/// <summary>
	/// Lets only one attack start per round; cleared by Reset and AssemblyLine.
	/// </summary>
	bool blocked;
	
	public SkullSpawner[] skullSpawner;
	
	public Image image;
	public Animator uiAnim;
	public GameObject blood;
	public GameObject bodycut;
	
	public Transform[] bloodspawnposition;
	public Transform[] playerHead;
	
	public GameObject[] taparea;
	public GameObject gameEnd;
	
	public ActionButton[] button;
	
	public Animator[] playerAnims;
	public TextMesh[] timeMesh;
	public Text winnerText;
	
	public CamShake cs;
	public CamZoom cz;
	public SecondCam cam;
	public Horseman horseman;
	
	/// <summary>
	/// Time.time from which attacks count as valid; set by ReadySteady.
	/// </summary>
	public float currentTime;	
	public float test;
	
	int victoriousPlayer;
	
	/// <summary>
	/// Per-player reaction time in seconds, shown by UpdateTimeMesh.
	/// </summary>
	public float[] playerTapTimeTracker;
	
	public bool isSinglePlayer;
	// Use this for initialization
	
	void Start () {
		// Single-player skips this intro and the StaticHelper clear; SinglePlayerMode starts its
		// own shorter intro.
		if(isSinglePlayer)
			return;
		
		StartCoroutine("DelayedStart");
		StaticHelper.ClearAll();
		
	}
	
	public void SinglePlayerMode(){		
		StartCoroutine("DelayedSinglePlayerStart");		
	}
	
	
	IEnumerator DelayedSinglePlayerStart(){
		
		yield return new WaitForSeconds(0.75f);
		
		playerAnims[0].gameObject.SetActive(true);
		
		playerAnims[0].Play("fall");
		yield return new WaitForSeconds(0.2f);
		cs.BeginShake();	
		AudioManager.GetInstance().Play(AudioType.ShieldLandShort, 0.25f);
		
		button[0].gameObject.SetActive(true);
	
	}
	
	IEnumerator DelayedStart () {
	
		yield return new WaitForSeconds(0.75f);
		
		playerAnims[0].gameObject.SetActive(true);
		
		playerAnims[0].Play("fall");
		yield return new WaitForSeconds(0.2f);
		cs.BeginShake();	
		AudioManager.GetInstance().Play(AudioType.ShieldLandShort, 0.25f);
		yield return new WaitForSeconds(0.5f);
		
		playerAnims[1].gameObject.SetActive(true);
		
		playerAnims[1].Play("fall");
		yield return new WaitForSeconds(0.25f);
		cs.BeginShake();
		AudioManager.GetInstance().Play(AudioType.ShieldLandShort, 0.5f);
		
		button[0].gameObject.SetActive(true);
		button[1].gameObject.SetActive(true);
		
		// A fighter still not ready after the wait plays a taunt.
		yield return new WaitForSeconds(2.5f);
		if(!player2_ready)
			playerAnims[1].Play("Hello");
		yield return new WaitForSeconds(0.5f);
		if(!player1_ready)
			playerAnims[0].Play("uwilldie");
		yield return new WaitForSeconds(1);
		
		cz.BeginEndZoom();
		cz.BeginEndZoom();
	}
	
	public void Tap(int player){
		
		
		// && binds tighter than ||, so this reads: multiplayer with not both ready, or
		// single-player with player 0 not ready. While it holds, taps only mark readiness.
		if(!(player1_ready && player2_ready) && !isSinglePlayer || ! player1_ready && isSinglePlayer){
			
			
		
			if(player == 0){
				player1_ready = true;
				Debug.Log("Player 1 is Ready");
				
				// In single-player, player 0's readiness alone starts the countdown.
				if(isSinglePlayer)
					StartCoroutine("ReadySteady");		
		
			}
			if(player == 1){
				player2_ready = true;
				Debug.Log("Player 2 is Ready");
			}
			
			if(player1_ready && player2_ready){
				StartCoroutine("ReadySteady");
			}
		
		}else{
			
			//Too Early to Hit		
			if(Time.time < currentTime){
				
				// A tap before currentTime is an early fail; hiding this tap area marks the player
				// as out for the round.
				taparea[player].GetComponent<Image>().enabled = false;
				Debug.Log("Attacked too early");
				
				playerAnims[player].Play("EarlyAttackFail");
				timeMesh[player].text = "TOO EARLY";
				timeMesh[player].GetComponent<TextColorFader>().FadeIN();
				timeMesh[player].GetComponent<TextColorFader>().DelayFade("FadeOUT", 3);
				AudioManager.GetInstance().Play(AudioType.SwingSound, 1f);
				
				// Single-player locks the other button; in multiplayer the round resets only once
				// both tap areas are hidden, meaning both tapped early.
				if(isSinglePlayer)
					taparea[otherPlayer(player)].GetComponent<Button>().interactable = false;
				else
					if(!taparea[0].GetComponent<Image>().isActiveAndEnabled && !taparea[1].GetComponent<Image>().isActiveAndEnabled)
						Reset();
				
				return;
			}

			//Time is right to attack
			else if(Time.time > currentTime){
				// With currentTime 10.0 and a tap at 10.35, a reaction time of 0.35 is stored.
				playerTapTimeTracker[player] =  Time.time - currentTime;
				taparea[player].GetComponent<Image>().enabled = false;
				if(isSinglePlayer)
					taparea[otherPlayer(player)].GetComponent<Button>().interactable = false;
			
				// A later tap still records its time and hides its area, but returns here without
				// attacking.
				if(blocked)
					return;
				
				blocked = true;			
				
				Debug.Log("Player " + player + " is attacking");
				
				if(!isSinglePlayer){
				
					
					Attack(player);
					
				}else{		
					
					SinglePlayerAttack(player);
				}
				
				// Counted after Attack, which compares the old count with rounds - 1: with rounds
				// 3, a hit by a player already on 2 wins plays a finisher.
				StaticHelper.currentRounds[player]++;
				victoriousPlayer = player;
			}
		}
	}
	
	void SinglePlayerAttack(int player){
		
		uiAnim.speed = 4;		
		uiAnim.Play("empty");
		image.enabled = false;
		AudioManager.GetInstance().DelayedPlayStarter(0.2f, AudioType.HammerSwing);
		AudioManager.GetInstance().DelayedPlayStarter(0.5f,AudioType.SkullSpawn);
		StartCoroutine(BloodGoreSpawn(player));
		// Player 0 is the human: a human hit stops the AI's attack timer and shows only player 0's
		// time, while an AI hit sets isPlayerDead, which NoEnd reads three seconds later.
		if(player == 0){
			
			playerAnims[player].Play("SwingHammer");
			playerAnims[otherPlayer(player)].Play("smashed");
			playerAnims[1].GetComponent<StupidAI>().StopCoroutine("AttackTimer");
			UpdateTimeMesh(0,true,3);
		}else{
			
			playerAnims[player].Play("attack");
			playerAnims[otherPlayer(player)].Play("die_2");	
			StaticHelper.isPlayerDead = true;
			
		}
		Invoke("NoEnd", 3);		
	}
	
	void Attack(int player){
		uiAnim.speed = 4;
		uiAnim.Play("empty");
		image.enabled = false;
		
		if(StaticHelper.currentRounds[player] == StaticHelper.rounds - 1){		
			
			// Integer Random.Range(0, 5) gives 0 to 4, one finisher each, each with its own
			// EndDuell delay.
			int finisher = Random.Range(0, 5);		
			if(finisher == 0){
				playerAnims[player].Play("attack");
				playerAnims[otherPlayer(player)].Play("die_2");	
				StartCoroutine(BloodGoreSpawn(player));
				AudioManager.GetInstance().DelayedPlayStarter(0.2f, AudioType.SwordSwish);
				AudioManager.GetInstance().DelayedPlayStarter(0.5f, AudioType.HeadOnFloor);
				Invoke("EndDuell", 3);	
			}
			if(finisher == 1){
				playerAnims[player].Play("attack");
				playerAnims[otherPlayer(player)].Play("die");	
				StartCoroutine(BloodGoreSpawn(player));
				AudioManager.GetInstance().DelayedPlayStarter(0.2f, AudioType.SwordSwish);
				AudioManager.GetInstance().DelayedPlayStarter(0.5f, AudioType.HeadOnFloor);
				Invoke("EndDuell", 3);	
			}
			if(finisher == 2){
				
				StartCoroutine(CutScene(player, otherPlayer(player)));
				Invoke("EndDuell", 7.5f);	
			}
			if(finisher == 3){				
				
				StartCoroutine(HorseManAttack(player, otherPlayer(player)));				
				Invoke("EndDuell", 10);					
				
			}
			if(finisher == 4){
				
				cz.BeginEndZoom();
				playerAnims[player].Play("parry_attack_kill");
				playerAnims[otherPlayer(player)].Play("parry_attack_enemy");	
				Invoke("EndDuell", 6);	
				
			}
		}else{
			AudioManager.GetInstance().DelayedPlayStarter(0.2f, AudioType.SwordSwish);
			AudioManager.GetInstance().DelayedPlayStarter(0.5f, AudioType.SkullSpawn);
			playerAnims[player].Play("attack");
			playerAnims[otherPlayer(player)].Play("hit");
			
			
			StartCoroutine(BloodGoreSpawn(player));
			
			Invoke("EndDuell", 3);	
		}
	}
	
	IEnumerator ReadySteady(){
		
		Debug.Log("Beginning Match");
		float randTimer = 0;	
		if(!isSinglePlayer){
			
			// randTimer lies between 1.5 and 6 s. The 2 s offset covers the 0.5 s wait and the 1.5
			// s ready text, so with randTimer 3 the steady text shows at t+2 and fight at t+5,
			// matching currentTime.
			randTimer = Random.Range(1.5f, 6);
			currentTime = Time.time + 2 + randTimer;
		}else{
			randTimer = Random.Range(1.5f, 6);
			if(StaticHelper.enemyIndex == 1)
				currentTime = Time.time + 2 + randTimer;
			else			
				currentTime = Time.time + 0.5f + randTimer;
			
		}
		yield return new WaitForSeconds(0.5f);
		
		image.enabled = true;
		
		image.rectTransform.localScale = new Vector3(0.4f,0.4f,1);
		
		uiAnim.speed = 1;
		
		// For enemyIndex above 1 the ready text is skipped, in line with the 0.5 s offset above.
		if(isSinglePlayer && StaticHelper.enemyIndex > 1){
			
		}else{		
		
			image.sprite = Resources.Load<Sprite>("text_ready");
			uiAnim.Play("textanimator");			
			yield return new WaitForSeconds(1.5f);
		}
		image.sprite = Resources.Load<Sprite>("text_steady");
		uiAnim.Play("textanimator");	
		
		yield return new WaitForSeconds(randTimer);				
		if(isSinglePlayer)
			GetComponent<SinglePlayerMode>().MatchBegin();
		image.sprite = Resources.Load<Sprite>("text_fight");
		uiAnim.Play("Idle");
		uiAnim.speed = 0;
		
		image.rectTransform.localScale = new Vector3(0.8f,0.8f,1);	
		AudioManager.GetInstance().Play(AudioType.SirenScreechMusic,1);	
	}
	
	IEnumerator HorseManAttack(int attacker, int victim){
		
		playerAnims[attacker].Play("whistle");		
		yield return new WaitForSeconds(1.25f);
		// isRevert is set before ShowHorseMan, and only when player 1 whistles.
		if(attacker == 1)
			horseman.isRevert = true;
		horseman.ShowHorseMan();		
	}
	
	IEnumerator CutScene(int attacker, int victim){
		AudioManager.GetInstance().Play(AudioType.HammerSoundLand,1f);
		// The camera fades to black while the second camera prepares, then fades back before the
		// slice.
		Camera.main.GetComponent<CamDarkener>().FadeOUT();
		
		yield return new WaitForSeconds(0.75f);
		
		cam.Prepare();
		yield return new WaitForSeconds(2.25f);
		
		cam.Next();
		Camera.main.GetComponent<CamDarkener>().FadeIN();		
		
		yield return new WaitForSeconds(0.8f);		
		
		// WaitForSeconds runs on scaled time, so the 0.3 s wait at timeScale 0.1 lasts about 3
		// real seconds before normal speed returns.
		Time.timeScale = 0.1f;
		// The body cut spawns at x = -7 when player 1 attacks and at x = 7 otherwise.
		if(attacker == 1)
			Instantiate(bodycut, new Vector3(-7,4.13F,0), Quaternion.identity);		
		else
			Instantiate(bodycut, new Vector3(7,4.13F,0), Quaternion.identity);	
		
		playerAnims[attacker].Play("fly_attack");
		playerAnims[victim].Play("bodyhalf_sliced");		
		
		
		cam.End();		
		yield return new WaitForSeconds(0.3f);
		
		Time.timeScale = 1f;
		
	}
	
	IEnumerator BloodGoreSpawn(int player){
		yield return new WaitForSeconds(0.25f);
		cs.BeginShake();
		// Blood appears at the victim's head after 0.25 s and is mirrored when player 1 attacked.
		GameObject go = (GameObject)Instantiate(blood, playerHead[otherPlayer(player)].position, Quaternion.identity);
		
		Flip(go, player);
	
		
	}
	
	void NoEnd(){
	
		// isPlayerDead is set only by an AI hit in SinglePlayerAttack and is cleared here once the
		// game-over panel is shown.
		if(StaticHelper.isPlayerDead){
			button[1].GetComponent<ActionButton>().SlideOUT();

			StaticHelper.isPlayerDead = false;
			playerAnims[victoriousPlayer].Play("winemote");		
			gameEnd.SetActive(true);

			GetComponent<SinglePlayerMode>().FillGameOverPanelWithInfo();
			
			timeMesh[0].GetComponent<TextColorFader>().FadeOUT();
			timeMesh[1].GetComponent<TextColorFader>().FadeOUT();
			
			AudioManager.GetInstance().DelayedPlayStarter(0.1f,AudioType.Trumpeto);
			cz.zoom = 12;
			cz.JustZoom();
			
		}else{
			// Otherwise the human won: the player moves on and the next countdown starts without a
			// ready phase.
			GameObject.Find("Player").GetComponent<PlayerMover>().Move();
			AudioManager.GetInstance().DelayedPlayStarter(0.1f, AudioType.H2OSplash);
			GetComponent<SinglePlayerMode>().PlayerComment();
			AssemblyLine();
		}
	}
	
	void AssemblyLine(){
		
		// Stopping ReadySteady by name first keeps two countdowns from overlapping; stopping by
		// name works because it was started by string.
		StopCoroutine("ReadySteady");
		uiAnim.speed = 0;
		blocked = false;
		taparea[0].GetComponent<Image>().enabled = true;
		taparea[1].GetComponent<Button>().interactable = true;
		
		StartCoroutine("ReadySteady");
	
	}
	
	public void EndDuell(){
		
		// The loser's skull is sliced before the end check.
		skullSpawner[otherPlayer(victoriousPlayer)].SliceSkull();
		
		if(StaticHelper.GameEndCondition()){
			
			playerAnims[victoriousPlayer].Play("winemote");		
			gameEnd.SetActive(true);
			
			winnerText.text = "P" + (victoriousPlayer + 1)  + " WINS";
			
			AudioManager.GetInstance().DelayedPlayStarter(0.1f,AudioType.Trumpeto);
			cz.zoom = 12;
			cz.JustZoom();
			
		}else{
			// A round in mid-match zooms to 24 before Reset, while a match end zooms to 12.
			cz.zoom = 24;
			cz.JustZoom();
			AudioManager.GetInstance().DelayedPlayStarter(0.1f, AudioType.H2OSplash);
			Reset();
		}
	}
	
	public void Reset(){
		StopCoroutine("ReadySteady");
		uiAnim.speed = 0;
		player1_ready = false;
		player2_ready = false;
		blocked = false;
		// Both buttons slide back in; in single-player, button 1's label is left as it is.
		for(int i = 0; i <= 1; i++){
			
			button[i].transform.parent.GetComponent<Image>().enabled = false;
			button[i].GetComponent<ActionButton>().SlideIN();
			
			if(isSinglePlayer && i == 1)			
				continue;
			button[i].GetComponentInChildren<Text>().text = "Continue";
		}
		
		// An amount of 1 shows both players' times.
		UpdateTimeMesh(1);
	}
	
	
	// Update is called once per frame
	void Update () {
		// F1 replays the parry finisher and F3 reloads the scene.
		if(Input.GetKeyDown(KeyCode.F1)){
			playerAnims[0].Play("parry_attack_kill");
			playerAnims[1].Play("parry_attack_enemy");
			
		}
		test = Time.time;
		if(Input.GetKeyDown(KeyCode.F3)){
			Application.LoadLevel(Application.loadedLevel);
		}
	}
	
	void UpdateTimeMesh(int amount = 0, bool fadeOut = false, float fadeTime = 1){
		// amount is the last index shown, inclusive: 0 shows player 0 only, 1 shows both.
		for(int i = 0; i <= amount; i++){
			timeMesh[i].GetComponent<TextColorFader>().CommentTime(playerTapTimeTracker[i]);			
			
			timeMesh[i].GetComponent<TextColorFader>().FadeIN();
			if(fadeOut)
				timeMesh[i].GetComponent<TextColorFader>().DelayFade("FadeOUT", fadeTime);
		}
	}
	
	public void ClearTimeTracker(int player){
		timeMesh[player].GetComponent<TextColorFader>().FadeOUT();		
		playerTapTimeTracker[player] = 0;
		
	}
	
	/// <summary>
	/// Callers use the result as an array index, so only 0 or 1 may be passed; anything else logs
	/// an error and returns -1.
	/// </summary>
	public int otherPlayer(int curPlayer){
		
		if(curPlayer == 0)
			return 1;
		else if(curPlayer == 1)
			return 0;
		
		Debug.LogError("Wrong Number " + curPlayer +". Please Type 0 OR 1");
		return -1;
	}
	
	/// <summary>
	/// Player 1's effects are mirrored by negating x scale, so (1, 1, 1) becomes (-1, 1, 1).
	/// </summary>
	void Flip(GameObject flipper, int p){
		if(p == 0)
			return;
        
        Vector3 newScale = flipper.transform.localScale;
        newScale.x *= -1;
        flipper.transform.localScale = newScale;
    }
	
	public void Restart(){
		
		Application.LoadLevel(Application.loadedLevel);
		
	}
}
