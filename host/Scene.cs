// The start's stand-in for scene files: plain helpers that build a level's objects as its scene
// would hold them.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Scene
{
	/// <summary>
	/// Obj parents the object first and then sets its local position, so x and y are measured from
	/// the parent. It sets the active state last.
	/// </summary>
	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
	{
		var go = new GameObject(name);
		Place(go, parent, x, y, active);
		return go;
	}

	public static GameObject UI(string name, Transform parent = null, bool active = true)
	{
		// A UI object is built with a RectTransform, always at local (0, 0).
		var go = new GameObject(name, typeof(RectTransform));
		Place(go, parent, 0, 0, active);
		return go;
	}

	static void Place(GameObject go, Transform parent, float x, float y, bool active)
	{
		go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
	}

	public static T Add<T>(this GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	/// <summary>A button with its label, a Text child.</summary>
	public static Button Button(string name, Transform parent, Action click, bool active = true, string label = null)
	{
		var go = UI(name, parent, active);
		go.Add<Image>();
		var button = go.Add<Button>();
		button.onClick.AddListener(click);
		// A null label takes the button's name, while an empty string gives a blank label, as on
		// the tap areas.
		Text("Label", go.transform, label ?? name);
		return button;
	}

	public static Text Text(string name, Transform parent, string text = "")
	{
		var t = UI(name, parent).Add<Text>();
		t.text = text;
		return t;
	}

	public static Camera MainCamera(float size)
	{
		var go = Obj("Main Camera");
		// The MainCamera tag is what Camera.main looks for. z = -10 puts the camera in front of
		// objects at z 0.
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, -10);
		var cam = go.Add<Camera>();
		cam.orthographicSize = size;
		return cam;
	}

	/// <summary>A sprite over a texture of real pixels, all of one colour.</summary>
	public static Sprite Sprite(string name, int width, int height, Color color)
	{
		var tex = new Texture2D(width, height) { name = name };
		// Every pixel is written, so the sprite has one solid colour across its whole texture.
		for (int y = 0; y < height; y++)
			for (int x = 0; x < width; x++)
				tex.SetPixel(x, y, color);
		return UnityEngine.Sprite.Create(tex, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
	}

	public static SpriteRenderer Renderer(string name, Transform parent, float x = 0, float y = 0, bool active = true)
	{
		return Obj(name, parent, x, y, active).Add<SpriteRenderer>();
	}

	public static AudioClip Clip(string name)
	{
		// 4000 samples at 8000 Hz give each clip a length of 0.5 seconds.
		return AudioClip.Create(name, 4000, 1, 8000, false);
	}
}
