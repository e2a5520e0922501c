// The start: registers the levels, loads the first one and turns typed commands into frames,
// touches, keys, animation events and collisions, as the Unity player would feed them to the game.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Levels.Register();
		// The first argument picks the level to load and must be an integer; with no argument,
		// level 0 is loaded.
		Application.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		// The loop ends at the end of input or once the game sets EngineLoop.quit.
		while (!EngineLoop.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>One typed command; a name with spaces may stand in double quotes.</summary>
	public static void Run(string line)
	{
		// A quoted name gives its inner text without the quotes, and any other word is a run of
		// non-space characters. For example, click "Main Camera" splits into click and Main
		// Camera.
		var words = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "wait":
				// Time runs at 60 frames a second, rounded: wait 0.5 runs 30 frames. The invariant
				// culture makes 0.5 parse in any locale, and a quit stops the waiting early.
				for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); i > 0 && !EngineLoop.quit; i--)
					EngineLoop.Frame();
				break;
			case "tap":
				// tap 1 clicks TapArea1.
				Click("TapArea" + words[1]);
				break;
			case "click":
				Click(string.Join(" ", words.Skip(1)));
				break;
			case "key":
				// The key is pressed, then one frame runs so scripts can see it.
				EngineLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				EngineLoop.Frame();
				break;
			case "event":
				// Every word between the first and the last forms the object's name, and the last
				// word is the message. event Player 1 Hit sends Hit to Player 1.
				var target = Find(string.Join(" ", words.Skip(1).Take(words.Length - 2)));
				if (target != null)
					target.SendMessage(words[words.Length - 1]);
				break;
			case "hit":
				GameObject body = Find(words[1]), other = Find(words[2]);
				if (body != null && other != null)
					body.SendMessage("OnCollisionEnter2D", new Collision2D(other), SendMessageOptions.DontRequireReceiver);
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	static GameObject Find(string name)
	{
		var go = GameObject.Find(name);
		if (go == null)
			Console.WriteLine("no active object named " + name);
		return go;
	}

	/// <summary>As a touch would: only an active object, its Image (if any) enabled, the Button interactable.</summary>
	static void Click(string name)
	{
		var go = Find(name);
		if (go == null)
			return;
		var button = go.GetComponent<Button>();
		var image = go.GetComponent<Image>();
		// A click fires only if the button is active and enabled, is interactable, and has no
		// Image or an enabled one. A button hidden only by its disabled Image, such as a tap area,
		// is refused.
		if (button != null && button.isActiveAndEnabled && button.interactable && (image == null || image.enabled))
			button.onClick.Invoke();
		else
			Console.WriteLine(name + " does not take the touch");
	}

	static void Show()
	{
		// Only objects active in the hierarchy are listed; each prints one line for each kind of
		// visible state it holds.
		foreach (var go in EngineLoop.Objects.Where(o => o.activeInHierarchy))
		{
			var text = go.GetComponent<Text>();
			var mesh = go.GetComponent<TextMesh>();
			var image = go.GetComponent<Image>();
			var sprite = go.GetComponent<SpriteRenderer>();
			var anim = go.GetComponent<Animator>();
			var particles = go.GetComponent<ParticleSystem>();
			if (text != null && text.enabled && text.text != "")
				Console.WriteLine("text " + go.name + ": " + text.text.Replace("\n", " "));
			if (mesh != null && go.GetComponent<MeshRenderer>().enabled)
				Console.WriteLine("text " + go.name + ": " + mesh.text.Replace("\n", " "));
			if (image != null && image.enabled && image.sprite != null)
				Console.WriteLine("image " + go.name + ": " + image.sprite.name);
			if (sprite != null && sprite.enabled && sprite.sprite != null)
				Console.WriteLine("sprite " + go.name + ": " + sprite.sprite.name);
			if (anim != null && anim.enabled && anim.state != "")
				Console.WriteLine("animator " + go.name + ": " + anim.state);
			if (particles != null)
				Console.WriteLine("particles " + go.name + " " + go.transform.position + ": " + (particles.isPlaying ? "playing" : "stopped"));
		}
		var cam = Camera.main;
		if (cam != null)
			Console.WriteLine("camera " + cam.transform.position + " size " + Mathf.Text(cam.orthographicSize) + " background " + cam.backgroundColor);
	}
}
