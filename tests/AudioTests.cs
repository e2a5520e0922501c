using UnityEngine;
using Xunit;

public class AudioTests : GameTest
{
	[Fact]
	public void TypedClipPlaysByNameAtOnceAndAfterItsDelayButNotWhileSoundIsOff()
	{
		Application.LoadLevel(4);
		var audio = AudioManager.GetInstance();
		audio.Play(AudioType.Trumpeto, 0.5f);
		Assert.Contains("sound Trumpeto 0.50", Printed());
		audio.DelayedPlayStarter(0.5f, AudioType.H2OSplash);
		Frames(0.45f);
		Assert.DoesNotContain("H2OSplash", Printed());
		Frames(0.1f);
		Assert.Contains("sound H2OSplash 1.00", Printed());
		audio.SetSound(false);
		audio.Play(AudioType.SwingSound);
		audio.DelayedPlayStarter(0.1f, AudioType.SkullSpawn);
		Frames(0.2f);
		audio.SetSound(true);
		Assert.DoesNotContain("sound", Printed());
	}
}
