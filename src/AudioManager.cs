/*
 * Keeps one lazily built AudioManager object that owns a looping music source, a reverb zone for
 * the music and a growing pool of sound-effect sources, all held in static fields. GetInstance
 * builds it on first use, reads the saved on/off flags, caches every clip under the sounds
 * resource folder and then grows the pool, so callers reach every other member through
 * GetInstance. Named plays look a clip up in that cache, while numbered plays load a fixed
 * resource path for each number; both pick a pooled source through FreeSource. The music can be
 * cut with a reverb tail by a coroutine, and delayed plays also run as coroutines on this
 * component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Unity's overloaded null check makes this read as null once its object is destroyed, for
    /// instance when the scene it was created in is unloaded, and GetInstance then builds a fresh
    /// object and fresh lists.
    /// </summary>
    private static AudioManager _instance;

    /// <summary>
    /// Pool of effect sources on the manager's object; index 0 is created first and is the fallback
    /// when no source is idle.
    /// </summary>
    private static List<AudioSource> clipSources;
    private static AudioSource musicSource;
    private static AudioReverbZone musicReverbZone;
    /// <summary>
    /// Filled once by LoadClips; SearchClip scans it in load order, so when two clips share a name
    /// the first one loaded wins.
    /// </summary>
    private static List<AudioClip> clips;

    // default as true for both
    private static bool musicOn = true;
    private static bool soundOn = true;

    /// <summary>
    /// Folder for the music clip and the clip cache; Play(int) builds its paths from its own local
    /// string instead.
    /// </summary>
    private static string path = "sounds";
    
    public static AudioManager GetInstance()
    {
        if (_instance == null)
        {
            clipSources = new List<AudioSource>();
            clips = new List<AudioClip>();

            GameObject g = new GameObject("AudioManager");
            _instance = g.AddComponent<AudioManager>();

            clipSources.Add(g.AddComponent<AudioSource>());

            musicSource = g.AddComponent<AudioSource>();
            // Resources.Load returns null when the folder has no clip named music, and the source
            // is then left without a clip.
            musicSource.clip = Resources.Load<AudioClip>(path + "/music");
            musicSource.loop = true;
            musicReverbZone = g.AddComponent<AudioReverbZone>();
            musicReverbZone.enabled = false;

            // Saved by SetMusic and SetSound; on when nothing is saved.
            musicOn = PlayerPrefs.GetInt(".music", 1) == 1;
            soundOn = PlayerPrefs.GetInt(".sound", 1) == 1;

            LoadClips();
        }

        // Each source found playing before the first idle one adds a new source at the end, and
        // because Count grows the scan reaches it. Example: with one source that is playing, i = 0
        // adds a second source, i = 1 finds it idle and the loop stops, leaving two. The pool
        // never shrinks.
        for (int i = 0; i < clipSources.Count; i++)
        {
            if (clipSources[i].isPlaying == false)
            {
                break;
            }
            clipSources.Add(_instance.gameObject.AddComponent<AudioSource>());            
        }

        return _instance;
    }

    /// <summary>
    /// Appends to clips, so it relies on running once, right after that list is created in
    /// GetInstance.
    /// </summary>
    private static void LoadClips()
    {
        AudioClip[] all = Resources.LoadAll<AudioClip>(path);
        foreach (AudioClip item in all)
        {
            clips.Add(item);
        }
    }

    public bool CanPlayMusic()
    {
        if (musicOn) return true;

        return false;
    }

    public bool CanPlaySound()
    {
        if (soundOn) return true;

        return false;
    }

    /// <summary>
    /// Saves under the same key GetInstance reads and starts or stops the music at once; unlike
    /// PlayMusic it leaves the reverb zone as it is.
    /// </summary>
    public void SetMusic(bool value)
    {
        musicOn = value;

        PlayerPrefs.SetInt(".music", musicOn ? 1 : 0);

        if (musicOn) musicSource.Play();
        else musicSource.Stop();
    }

    /// <summary>
    /// Only stores and saves the flag; sounds already playing keep going, and later Play calls
    /// check it.
    /// </summary>
    public void SetSound(bool value)
    {
        soundOn = value;

        PlayerPrefs.SetInt(".sound", soundOn ? 1 : 0);
    }

    /// <summary>
    /// Clearing the reverb first makes music restarted during an EchoEffect run play without it.
    /// </summary>
    public void PlayMusic()
    {
        if (!CanPlayMusic()) return;

        musicReverbZone.enabled = false;

        musicSource.Play();
    }

    /// <summary>
    /// Starts the coroutine by its name string, so EchoEffect must keep that name; nothing here
    /// checks whether music is playing.
    /// </summary>
    public void StopMusic()
    {
        StartCoroutine("EchoEffect");
    }

    /// <summary>
    /// Reverb is turned on, the music keeps playing through it for half a second and is then paused
    /// rather than stopped, and the zone stays enabled for five more seconds before being switched
    /// off.
    /// </summary>
    IEnumerator EchoEffect()
    {
        musicReverbZone.enabled = true;

        yield return new WaitForSeconds(0.5f);

        musicSource.Pause();

        yield return new WaitForSeconds(5.0f);

        musicReverbZone.enabled = false;
    }

    /// <summary>
    /// Both overloads wait in a coroutine on this component, so the play is lost if the object is
    /// destroyed first; the sound setting is checked when the delay ends, not when the play is
    /// scheduled.
    /// </summary>
    public void DelayedPlayStarter(float delay, int clip)
    {
        StartCoroutine(Delay(delay, clip));
    }

    IEnumerator Delay(float delay, int clip)
    {
        yield return new WaitForSeconds(delay);

        Play(clip);
    }

    public void DelayedPlayStarter(float delay, AudioType clip)
    {
        StartCoroutine(Delay(delay, clip));
    }

    IEnumerator Delay(float delay, AudioType clip)
    {
        yield return new WaitForSeconds(delay);

        Play(clip);
    }

    /// <summary>
    /// Plays the clip named after the member, silent while sound is off as Play(int) is.
    /// </summary>
    public void Play(AudioType clip, float volume = 1f)
    {
        Play(clip.ToString(), volume);
    }

    /// <summary>
    /// An empty name is rejected before the sound flag is checked, so it logs an error even while
    /// sound is off.
    /// </summary>
    public void Play(string clipname, float volume = 1f)
    {
        if (string.IsNullOrEmpty(clipname))
        {
            Debug.LogError("AudioManager: Clipname cannot be empty!");
            return;
        }

        if (!CanPlaySound()) return;

        // Always a valid index, since the pool holds at least the source created in GetInstance.
        int available = FreeSource();

        // FreeSource also returns 0 when every source is busy, in which case source 0 gets the new
        // clip and restarts; this print fires in that case and when source 0 is truly idle.
        if (available == 0) print("available = 0");

        AudioClip clip = SearchClip(clipname);
        // The clip is assigned before the null check, so a failed lookup leaves the chosen source
        // with no clip.
        clipSources[available].clip = clip;

        if (clip == null)
        {
            Debug.LogWarning("Clip could not be found in Resources folder.");
            return;
        }

        clipSources[available].volume = volume;
        clipSources[available].Play();
    }

    private AudioClip SearchClip(string clipname)
    {
        foreach (AudioClip item in clips)
        {
            if (item.name == clipname)
            {
                return item;
            }
        }

        return null;
    }

    private int FreeSource()
    {
        for (int i = 0; i < clipSources.Count; i++)
        {
            if (clipSources[i].isPlaying == false)
            {
                return i;
            }
        }

        return 0;
    }

	/// <summary>
	/// Maps a fixed number to a resource path and loads it on every call instead of using the clip
	/// cache. Numbers outside 0 to 33 match no case and play nothing, though the chosen source's
	/// volume is still changed. A path that loads nothing leaves that source with a null clip.
	/// </summary>
	public void Play(int i, float volume = 1f)
	{
        if (!CanPlaySound()) return;

        int available = FreeSource();

        clipSources[available].volume = volume;

        // Local string that hides the static path field and carries the trailing separator; cases
        // 18 and 19 reach a subfolder beneath it.
        string path = "sounds/";
        
		switch(i)
		{
            case 0:
                clipSources[available].clip = Resources.Load(path + "s_highfive") as AudioClip;
                clipSources[available].Play();
                break;
            case 1:
                clipSources[available].clip = Resources.Load(path + "slice_1") as AudioClip;
                clipSources[available].Play();
                break;
            case 2:
                clipSources[available].clip = Resources.Load(path + "bloodsquirt") as AudioClip;
                clipSources[available].Play();
                break;
            case 3:
                clipSources[available].clip = Resources.Load(path + "buttonclick") as AudioClip;
                clipSources[available].Play();
                break;
            case 4:
                clipSources[available].clip = Resources.Load(path + "c_1") as AudioClip;
                clipSources[available].Play();
                break;
            case 5:
                clipSources[available].clip = Resources.Load(path + "c_2") as AudioClip;
                clipSources[available].Play();
                break;
            case 6:
                clipSources[available].clip = Resources.Load(path + "c_3") as AudioClip;
                clipSources[available].Play();
                break;
            case 7:
                clipSources[available].clip = Resources.Load(path + "s_sting_13") as AudioClip;
                clipSources[available].Play();
                break;
            case 8:
                clipSources[available].clip = Resources.Load(path + "s_male_grunt_1") as AudioClip;
                clipSources[available].Play();
                break;
            case 9:
                clipSources[available].clip = Resources.Load(path + "squish_1") as AudioClip;
                clipSources[available].Play();
                break;
            case 10:
                clipSources[available].clip = Resources.Load(path + "swoosh_1") as AudioClip;
                clipSources[available].Play();
                break;
            case 11:
                clipSources[available].clip = Resources.Load(path + "s_fight_1") as AudioClip;
                clipSources[available].Play();
                break;
            case 12:
                clipSources[available].clip = Resources.Load(path + "s_fight_2") as AudioClip;
                clipSources[available].Play();
                break;
            case 13:
                clipSources[available].clip = Resources.Load(path + "s_grunt_1") as AudioClip;
                clipSources[available].Play();
                break;
            case 14:
                clipSources[available].clip = Resources.Load(path + "s_win_1") as AudioClip;
                clipSources[available].Play();
                break;
            case 15:
                clipSources[available].clip = Resources.Load(path + "s_die_1") as AudioClip;
                clipSources[available].Play();
                break;
            case 16:
                clipSources[available].clip = Resources.Load(path + "apple_crunch") as AudioClip;
                clipSources[available].Play();
                break;
            case 17:
                clipSources[available].clip = Resources.Load(path + "knife_sharpening") as AudioClip;
                clipSources[available].Play();
                break;
            case 18:
                clipSources[available].clip = Resources.Load(path + "bodyhalf_slice/s_drama") as AudioClip;
                clipSources[available].Play();
                break;
            case 19:
                clipSources[available].clip = Resources.Load(path + "bodyhalf_slice/s_bodyfall") as AudioClip;
                clipSources[available].Play();
                break;
            case 20:
                clipSources[available].clip = Resources.Load(path + "ahhu") as AudioClip;
                clipSources[available].Play();
                break;
            case 21:
                clipSources[available].clip = Resources.Load(path + "stinger_14") as AudioClip;
                clipSources[available].Play();
                break;
            case 22:
                clipSources[available].clip = Resources.Load(path + "footsteps") as AudioClip;
                clipSources[available].Play();
                break;
            case 23:
                clipSources[available].clip = Resources.Load(path + "falldown") as AudioClip;
                clipSources[available].Play();
                break;
            case 24:
                clipSources[available].clip = Resources.Load(path + "fall_2") as AudioClip;
                clipSources[available].Play();
                break;
            case 25:
                clipSources[available].clip = Resources.Load(path + "fall_3") as AudioClip;
                clipSources[available].Play();
                break;
            case 26:
                clipSources[available].clip = Resources.Load(path + "khanyell") as AudioClip;
                clipSources[available].Play();
                break;
            case 27:
                clipSources[available].clip = Resources.Load(path + "hanyell") as AudioClip;
                clipSources[available].Play();
                break;
            case 28:
                clipSources[available].clip = Resources.Load(path + "goosh_0") as AudioClip;
                clipSources[available].Play();
                break;
            case 29:
                clipSources[available].clip = Resources.Load(path + "whistle") as AudioClip;
                clipSources[available].Play();
                break;
            case 30:
                clipSources[available].clip = Resources.Load(path + "s_hit_1") as AudioClip;
                clipSources[available].Play();
                break;
            case 31:
                clipSources[available].clip = Resources.Load(path + "swordwoodimpact") as AudioClip;
                clipSources[available].Play();
                break;
            case 32:
                clipSources[available].clip = Resources.Load(path + "dieahah") as AudioClip;
                clipSources[available].Play();
                break;
            case 33:
                clipSources[available].clip = Resources.Load(path + "evillaugh") as AudioClip;
                clipSources[available].Play();
                break;
		}
	}
}
