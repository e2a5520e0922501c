// The engine's stand-in: the engine's components as plain state. No rendering, no physics, no sound
// output: an AudioSource writes a line naming the clip and its volume as it starts.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Color backgroundColor = Color.white;
		public float depth = -1f;

		/// <summary>The enabled camera on the first active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (var go in EngineLoop.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy)
					{
						var cam = go.GetComponent<Camera>();
						if (cam != null && cam.enabled)
							return cam;
					}
				return null;
			}
		}

		/// <summary>Orthographic: the screen's height spans twice orthographicSize.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float perUnit = Screen.height / 2f / orthographicSize;
			// Only an orthographic camera is handled. At size 12 one unit is 720 / 2 / 12 = 30
			// pixels, so a point 5 units right of the camera lands at x 640 + 150 = 790.
			return new Vector3(Screen.width / 2f + (p.x - c.x) * perUnit, Screen.height / 2f + (p.y - c.y) * perUnit, p.z - c.z);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 1280 by 720 here, whereas Unity reports the real window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		internal string state = "";
		internal Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void Play(string stateName)
		{
			state = stateName;
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			// The layer index is ignored, and the state is whatever Play last set.
			return new AnimatorStateInfo { name = state };
		}
	}

	public struct AnimatorStateInfo
	{
		internal string name;

		public bool IsName(string name)
		{
			return this.name == name;
		}
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>Plays for its clip's length in game time; the speaker is a line on standard output.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float _volume = 1f, started;
		bool playing;

		public float volume { get { return _volume; } set { _volume = Mathf.Clamp01(value); } }

		public bool isPlaying { get { return playing && clip != null && (loop || Time.time < started + clip.length); } }

		public void Play()
		{
			if (clip == null)
				return;
			playing = true;
			started = Time.time;
			Speaker(clip, volume);
		}

		public void Stop()
		{
			playing = false;
		}

		public void Pause()
		{
			// Pause stops the clip here just as Stop does, so a later Play restarts it. Unity
			// instead keeps the position so that UnPause can resume.
			playing = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
		{
			// The position is ignored here, while Unity plays the clip at that point in the world.
			Speaker(clip, Mathf.Clamp01(volume));
		}

		static void Speaker(AudioClip clip, float volume)
		{
			EngineLoop.Print("sound " + clip.name + " " + Mathf.Text(volume));
		}
	}

	public class AudioReverbZone : Behaviour { }

	/// <summary>Keeps the force and torque added to it.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 force;
		public float torque;

		public void AddForce(Vector2 force)
		{
			this.force += force;
		}

		public void AddTorque(float torque)
		{
			this.torque += torque;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject { get; private set; }

		public Transform transform { get { return gameObject.transform; } }

		public Collision2D(GameObject other)
		{
			gameObject = other;
		}
	}

	/// <summary>Alive from Play until Stop; a system that does not loop stops after its duration.</summary>
	public class ParticleSystem : Component
	{
		public bool loop = true;
		public float duration = 5f;
		public bool enableEmission = true;
		bool playing;
		float started;

		internal override void Awake()
		{
			// This stub always plays on awake, whereas Unity does so only when playOnAwake is set.
			Play(false);
		}

		public bool isPlaying { get { return playing && (loop || Time.time < started + duration); } }

		public void Play(bool withChildren = true)
		{
			foreach (var ps in Systems(withChildren))
			{
				ps.playing = true;
				ps.started = Time.time;
			}
		}

		public void Stop(bool withChildren = true)
		{
			foreach (var ps in Systems(withChildren))
				ps.playing = false;
		}

		public bool IsAlive(bool withChildren = true)
		{
			foreach (var ps in Systems(withChildren))
				if (ps.isPlaying)
					return true;
			return false;
		}

		ParticleSystem[] Systems(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}
}
