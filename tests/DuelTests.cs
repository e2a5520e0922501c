/*
 * Plays whole duels in level 2 through Run commands: both players click Continue, the sign shows
 * READY, STEADY and FIGHT, and taps decide the round. The tests then check the round times, the
 * skull animations, the winner panel, the two cut scenes of the last round and the debug keys.
 * StartDuel sets StaticHelper.rounds before the level loads, and ReadyToFight must come before any
 * tap meant to count. SeedFor finds a Random seed that a test installs just before the finishing
 * tap, so the next Random.Range(0, 5) gives the wanted number.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DuelTests : GameTest
{
	static Image Sign { get { return Get<Image>("ReadySteadyFight"); } }

	static void StartDuel(int rounds)
	{
		StaticHelper.rounds = rounds;
		Application.LoadLevel(2);
		Run("wait 3");
	}

	/// <summary>Both ready, then READY, STEADY and FIGHT.</summary>
	static void ReadyToFight()
	{
		Run("click Continue1", "click Continue2", "wait 0.6");
		Assert.Equal("text_ready", Sign.sprite.name);
		Run("wait 1.5");
		Assert.Equal("text_steady", Sign.sprite.name);
		WaitFor(() => Sign.sprite.name == "text_fight");
		Run("wait 0.05");
	}

	/// <summary>
	/// Tries seeds 0, 1, 2 and so on, and returns the first whose new generator gives finisher from
	/// Range(0, 5), which is Next(0, 5) in the stub. A finisher outside 0 to 4 never matches, and
	/// the loop never ends.
	/// </summary>
	static int SeedFor(int finisher)
	{
		for (int seed = 0; ; seed++)
		{
			Random.InitState(seed);
			if (Random.Range(0, 5) == finisher)
				return seed;
		}
	}

	[Fact]
	public void MatchOfThreeRoundsGoesToTheFirstToWinThree()
	{
		StartDuel(3);
		var loserSkulls = GameObject.Find("Skulls2").transform;
		for (int round = 1; round <= 3; round++)
		{
			ReadyToFight();
			// Player 1 taps first and player 2 taps 0.35 s later, so player 1 is expected to take
			// every round.
			Run("tap 1", "wait 0.35", "tap 2");
			// The third win ends the match, so the checks for each round are skipped and the end
			// panel is read after 11 s.
			if (round == 3)
				break;
			Assert.Equal(7f, GameObject.Find("blood(Clone)").transform.position.x);
			Run("wait 3");
			Assert.StartsWith("Ex Human\n0.0", Get<TextMesh>("Time1").text);
			Assert.StartsWith("Good\n", Get<TextMesh>("Time2").text);
			// 4 - round gives Skull_3 in round 1 and Skull_2 in round 2; Skull_1 falls in round 3,
			// checked below.
			Assert.Equal("Slice", loserSkulls.FindChild("Skull_" + (4 - round)).GetComponent<Animator>().state);
			Assert.Equal("Continue", GameObject.Find("Continue1").GetComponentInChildren<Text>().text);
		}
		Run("wait 11");
		Assert.Equal("P1 WINS", Get<Text>("Winner").text);
		Assert.Equal("Slice", loserSkulls.FindChild("Skull_1").GetComponent<Animator>().state);
		// The winner lost no round, so its first skull keeps an empty state.
		Assert.Equal("", GameObject.Find("Skulls1").transform.FindChild("Skull_1").GetComponent<Animator>().state);
		Run("click Restart", "wait 0.1");
		// Find gives null for a missing or inactive panel, and Object's bool operator turns that
		// into false.
		Assert.False(GameObject.Find("__GameEndPanel__"));
	}

	[Fact]
	public void TapsBeforeFightAreTooEarlyAndBothResetTheRound()
	{
		StartDuel(3);
		// Tapping after 1 s comes before FIGHT, so player 1 is expected to be too early.
		Run("click Continue1", "click Continue2", "wait 1", "tap 1");
		Assert.Equal("TOO EARLY", Get<TextMesh>("Time1").text);
		Printed();
		Run("tap 1");
		// A second tap by the same player is expected to be turned away.
		Assert.Contains("TapArea1 does not take the touch", Printed());
		Run("tap 2", "wait 0.1");
		Assert.Equal("SlideIN", Get<Animator>("Continue1").state);
		Assert.Equal("Continue", GameObject.Find("Continue2").GetComponentInChildren<Text>().text);
		Run("click Continue1", "click Continue2");
		Assert.Contains("Beginning Match", Printed());
	}

	[Fact]
	public void LastRoundCanEndInTheSliceCutScene()
	{
		StartDuel(1);
		ReadyToFight();
		// Reseeding just before the tap makes the next Range(0, 5) give 2.
		Random.InitState(SeedFor(2));
		Run("tap 1", "wait 2");
		Assert.True(Camera.main.backgroundColor.r < 0.5f);
		Assert.Equal(-3f, Camera.main.depth);
		WaitFor(() => GameObject.Find("bodycut(Clone)"));
		// At timeScale 0.1 the stub's deltaTime is a tenth of the real step: a 1/60 s frame moves
		// game time by 1/600 s.
		Assert.Equal(0.1f, Time.timeScale);
		Assert.Equal("cutsceneslicer", Get<Animator>("Second Camera").state);
		Assert.Equal("bodyhalf_sliced", Get<Animator>("P2").state);
		Run("hit meat meat", "hit meat Ground", "wait 0.1", "hit meat Ground");
		var trash = GameObject.Find("__Trash__").transform;
		// Of the pieces hit, one is expected to stay in the trash.
		Assert.Equal(1, trash.childCount);
		Run("wait 7");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(-1f, Camera.main.depth);
		Assert.Equal("P1 WINS", Get<Text>("Winner").text);
		Camera.main.transform.position = new Vector3(30, 0, -10);
		Run("wait 0.1");
		Assert.Equal(0, trash.childCount);
	}

	[Fact]
	public void LastRoundCanEndInTheHorsemansCharge()
	{
		StartDuel(1);
		ReadyToFight();
		float size = Camera.main.orthographicSize;
		Random.InitState(SeedFor(3));
		Run("tap 1");
		Assert.Equal("whistle", Get<Animator>("P1").state);
		// The camera is expected to pass below x = -100 first and then come back above -170.
		WaitFor(() => Camera.main.transform.position.x < -100);
		WaitFor(() => Camera.main.transform.position.x > -170);
		Assert.True(Camera.main.orthographicSize > 20);
		WaitFor(() => Get<Animator>("P2").state == "HorseMenKill");
		// A precision of 2 compares the camera's x with 0 after rounding to two decimals.
		Assert.Equal(0f, Camera.main.transform.position.x, 2);
		Run("wait 1.1");
		Assert.False(GameObject.Find("Horse"));
		var horse = Get<Horseman>("Horseman").horse;
		float stopped = horse.position.x;
		Run("wait 0.1");
		// Two readings 0.1 s apart that are equal show that the horse has stopped.
		Assert.Equal(stopped, horse.position.x);
		Run("wait 1.5");
		// The zoom is expected to come back to within 0.2 of its size before the charge.
		Assert.True(Camera.main.orthographicSize - size < 0.2f);
		Run("wait 4");
		Assert.Equal("P1 WINS", Get<Text>("Winner").text);
	}

	[Fact]
	public void DebugKeysPreviewTheParryAndReload()
	{
		StartDuel(3);
		Run("key F1");
		Assert.Equal("parry_attack_kill", Get<Animator>("P1").state);
		Assert.Equal("parry_attack_enemy", Get<Animator>("P2").state);
		Run("key F3");
		// Find skips inactive objects, so this only shows that no active P1 is left after F3.
		Assert.False(GameObject.Find("P1"));
	}
}
