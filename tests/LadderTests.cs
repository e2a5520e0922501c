/*
 * Plays the single-player ladder in scene 3: clicking Continue1 starts it, and WaitForFight polls
 * the ReadySteadyFight sign until it shows steady and then fight. Typed taps then decide each
 * round. The tests check the score, the top score kept in PlayerPrefs, an early tap, and the F8,
 * F3, F9 and F1 keys.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LadderTests : GameTest
{
	static string Text(string name)
	{
		return Get<Text>(name).text;
	}

	static void StartLadder()
	{
		Application.LoadLevel(3);
		Run("wait 1.5", "click Continue1");
	}

	static void WaitForFight()
	{
		var sign = Get<Image>("ReadySteadyFight");
		// The sign has no sprite before the countdown starts, so this first wait checks for null;
		// each WaitFor gives up after 15 s and fails the test.
		WaitFor(() => sign.sprite != null && sign.sprite.name == "text_steady");
		WaitFor(() => sign.sprite.name == "text_fight");
		// A short extra wait makes the next tap land after the fight signal.
		Run("wait 0.05");
	}

	[Fact]
	public void FasterTapsSmashOpponentsUntilASlowerOneEndsTheRun()
	{
		StartLadder();
		var player = GameObject.Find("Player").transform;
		// A fixed start position lets the run end be checked at (20, -1, 0).
		player.position = new Vector3(0, -1, 0);
		var mode = GameObject.FindWithTag("GameController").GetComponent<SinglePlayerMode>();
		string firstName = Text("Name");
		WaitForFight();
		// A quick tap wins: the opponent is smashed, score and top become 1, and a new opponent
		// named Player 2 comes in.
		Run("tap 1", "wait 0.2");
		Assert.Equal("smashed", Get<Animator>("Player 1").state);
		Assert.Equal("1", Text("Score"));
		Assert.Equal("Top Score: 1", Text("Top"));
		Assert.NotEqual(firstName, Text("Name"));
		Assert.Equal("Player 2", mode.currEnemy.name);
		Run("wait 3.1");
		// The player walks on to the next opponent, and the camera follows on x.
		Assert.True(player.position.x > 0);
		Assert.Equal(player.position.x, Camera.main.transform.position.x);
		WaitForFight();
		Printed();
		Run("tap 1", "wait 3.5");
		Assert.Contains("sound dieahah", Printed());
		WaitForFight();
		// With no tap this round, the opponent wins and the run ends at a score of 2.
		Run("wait 3");
		Assert.Equal("die_2", Get<Animator>("Player").state);
		Run("wait 3");
		Assert.Equal("2", Text("Final score"));
		Assert.Equal(new Vector3(20, -1, 0), player.position);
		Assert.Equal("2", Text("Final top"));
		Assert.Matches(@"^0\.\d{3}$", Text("Your time"));
		Assert.Matches(@"^1\.\d{3}$", Text("Enemy time"));
		Run("click Restart");
		StartLadder();
		Run("wait 0.6");
		Assert.Equal("text_ready", Get<Image>("ReadySteadyFight").sprite.name);
	}

	[Fact]
	public void TapBeforeFightLetsTheOpponentWin()
	{
		StartLadder();
		Run("wait 1", "tap 1");
		Assert.Equal("TOO EARLY", Get<TextMesh>("Time1").text);
		Run("wait 12");
		Assert.Equal("die_2", Get<Animator>("Player").state);
		Assert.Equal("0", Text("Final score"));
	}

	[Fact]
	public void TopScoreIsKeptAcrossRunsAndClearedByF8()
	{
		PlayerPrefs.SetInt(".top", 5);
		PlayerPrefs.path = PlayerPrefs.path;
		Application.LoadLevel(3);
		Run("wait 0.1");
		Assert.Equal("Top Score: 5", Text("Top"));
		// F8 followed by F3 resets the shown top score to 0.
		Run("key F8", "key F3", "wait 0.1");
		Assert.Equal("Top Score: 0", Text("Top"));
	}

	[Fact]
	public void F9StopsTheOpponentAndF1Reloads()
	{
		StartLadder();
		Run("key F9");
		WaitForFight();
		Run("wait 5");
		// After F9 the opponent never wins, even 5 s after the fight signal.
		Assert.NotEqual("die_2", Get<Animator>("Player").state);
		Run("key F1");
		Assert.False(GameObject.Find("Player"));
	}
}
