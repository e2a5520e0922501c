/*
 * Checks the menu flow in scenes 0 and 1. The splash fades and then loads the menu, and TwoPlayers
 * swaps panels behind a fade. Escape goes back, opens or closes the exit panel, or toggles pause
 * in a game, and choosing Yes on the exit panel sets the engine's quit flag.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashFadesAndGoesOnToTheMenu()
	{
		Application.LoadLevel(0);
		Run("wait 2.1");
		Assert.Equal("FadeIN", Get<Animator>("Fade").state);
		Run("wait 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(GameObject.Find("__MainPanel__"));
	}

	[Fact]
	public void PanelsSwitchWithTheFadeAndEscapeGoesBack()
	{
		Application.LoadLevel(1);
		Run("click TwoPlayers", "wait 1.1");
		Assert.False(GameObject.Find("__MainPanel__"));
		Assert.Equal("FadeIN_OUT", Get<Animator>("Fade").state);
		Assert.Equal("walk", Get<Animator>("P1").state);
		Run("wait 3");
		Assert.Equal(-5f, GameObject.Find("P1").transform.position.x);
		var p2 = Get<AnimationStarter>("P2");
		// Forcing P2 to Idle shows, on return, that clicking TwoPlayers starts its walk again.
		p2.anim.Play("Idle");
		Run("key Escape", "wait 1.1");
		Assert.True(GameObject.Find("__MainPanel__"));
		Assert.False(p2.enabled);
		// Going back disables P2 and places it at x = 20.
		Assert.Equal(20f, p2.transform.position.x);
		Run("key Escape");
		Assert.True(GameObject.Find("__ExitPanel__"));
		Run("key Escape");
		Assert.False(GameObject.Find("__ExitPanel__"));
		Run("click TwoPlayers", "wait 1.1");
		Assert.True(p2.enabled);
		Assert.Equal("walk", Get<Animator>("P2").state);
		Run("click Rounds3", "click Fight", "wait 0.5");
		Assert.Equal(2, Application.loadedLevel);
		Run("wait 0.1");
		// Choosing three rounds loads the fight scene with three skull markers.
		Assert.Equal(3, GameObject.Find("Skulls1").transform.childCount);
	}

	[Fact]
	public void EscapeTogglesThePausePanelInAGame()
	{
		Application.LoadLevel(2);
		Run("key Escape");
		Assert.True(GameObject.Find("__PausePanel__"));
		Run("click Dismiss");
		Assert.False(GameObject.Find("__PausePanel__"));
		Run("key Escape", "click Menu", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ExitQuits()
	{
		Application.LoadLevel(1);
		Run("key Escape", "click Yes");
		Assert.True(EngineLoop.quit);
		// The flag is global engine state, so it is reset here to keep it from leaking into later
		// tests.
		EngineLoop.quit = false;
	}
}
