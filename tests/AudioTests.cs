/*
 * Drives the audio manager of level 4 from the outside: clips played by type, number or name,
 * delayed plays, the sound and music switches, the echo zone and the pool of sources. Each test
 * loads level 4 afresh and gets the manager through AudioManager.GetInstance before calling it.
 * Time moves forward through Run commands such as "wait 0.45", and what was printed is read back
 * through Printed. Sources gives the pool that PoolGrowsByOneSourceWhenEverySourceIsBusy counts.
 */
using UnityEngine;
using Xunit;

public class AudioTests : GameTest
{
	[Fact]
	public void TypedClipPlaysByNameAtOnceAndAfterItsDelayButNotWhileSoundIsOff()
	{
		// Called between frames, LoadLevel builds level 4 at once, so the manager can be fetched
		// on the next line.
		Application.LoadLevel(4);
		var audio = AudioManager.GetInstance();
		audio.Play(AudioType.Trumpeto, 0.5f);
		Assert.Contains("sound Trumpeto 0.50", Printed());
		audio.DelayedPlayStarter(0.5f, AudioType.H2OSplash);
		// 0.45 s stays short of the 0.5 s delay; the next 0.1 s brings the total to 0.55 s, past
		// it.
		Run("wait 0.45");
		Assert.DoesNotContain("H2OSplash", Printed());
		Run("wait 0.1");
		// The delayed play is given no volume, and it is expected at 1.00.
		Assert.Contains("sound H2OSplash 1.00", Printed());
		audio.SetSound(false);
		audio.Play(AudioType.SwingSound);
		audio.Play("dieahah");
		audio.DelayedPlayStarter(0.1f, AudioType.SkullSpawn);
		Run("wait 0.2");
		audio.SetSound(true);
		// With sound off, neither the direct plays nor the delayed one may print a sound line,
		// even once sound is back on.
		Assert.DoesNotContain("sound", Printed());
	}

	/// <summary>
	/// The stub's GetComponentsInChildren walks depth first and leaves out inactive objects.
	/// </summary>
	static AudioSource[] Sources()
	{
		return GameObject.Find("AudioManager").GetComponentsInChildren<AudioSource>();
	}

	[Fact]
	public void SoundOffMutesNumberedClipsAndANewManagerStartsWithTheSavedSettings()
	{
		Application.LoadLevel(4);
		var audio = AudioManager.GetInstance();
		audio.SetSound(false);
		audio.SetMusic(false);
		audio.Play(3);
		Assert.DoesNotContain("buttonclick", Printed());
		// The second load brings a new manager, which must start from the switches the first one
		// turned off.
		Application.LoadLevel(4);
		audio = AudioManager.GetInstance();
		Assert.False(audio.CanPlaySound());
		Assert.False(audio.CanPlayMusic());
		audio.SetSound(true);
		audio.Play(3);
		Assert.Contains("sound buttonclick 1.00", Printed());
	}

	[Fact]
	public void MusicOffStopsTheMusicAndTheEchoPausesIt()
	{
		Application.LoadLevel(4);
		var audio = AudioManager.GetInstance();
		// The looping source is taken as the music.
		var music = System.Array.Find(Sources(), s => s.loop);
		var reverb = GameObject.Find("AudioManager").GetComponent<AudioReverbZone>();
		audio.PlayMusic();
		Assert.True(music.isPlaying);
		Assert.False(reverb.enabled);
		audio.SetMusic(false);
		Assert.False(music.isPlaying);
		audio.SetMusic(true);
		audio.StopMusic();
		// StopMusic is expected to turn the echo on, let the music end within 0.6 s, and drop the
		// echo after 5 s more.
		Assert.True(reverb.enabled);
		Run("wait 0.6");
		Assert.False(music.isPlaying);
		Run("wait 5");
		Assert.False(reverb.enabled);
	}

	[Fact]
	public void PoolGrowsByOneSourceWhenEverySourceIsBusy()
	{
		Application.LoadLevel(4);
		AudioManager.GetInstance().Play(0);
		// One clip playing gives 2 sources and a second clip gives 3, so a source is added only
		// while every one is busy.
		Assert.Equal(2, Sources().Length);
		AudioManager.GetInstance().Play(1);
		Assert.Equal(3, Sources().Length);
		// Only the two clips play, in depth-first order; PlayMusic is never called, so the loop is
		// silent.
		Assert.Equal(new[] { "s_highfive", "slice_1" }, System.Array.ConvertAll(System.Array.FindAll(Sources(), s => s.isPlaying), s => s.clip.name));
	}
}
