/*
 * Drives scenes 2, 3 and 4 through the typed "wait", "event" and "hit" commands and checks the
 * visible results of effect code. The first test covers a chopped head's push, spin and removal,
 * bloodied arm sprites, a blood stain that grows and camera shake. The second covers the hammer's
 * blood drip texture and its fading ghost trail. The third covers particle helpers that stop a
 * looping system and remove spent bursts.
 */
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	/// <summary>
	/// Looks up the parent by scene name and then a direct child by name; if the parent is missing,
	/// the lookup fails with a null reference.
	/// </summary>
	static Transform Child(string parent, string name)
	{
		return GameObject.Find(parent).transform.FindChild(name);
	}

	[Fact]
	public void AnimationEventsChopTheHeadBloodyTheArmsAndSpreadBlood()
	{
		Application.LoadLevel(2);
		Run("wait 3", "event P2 HeadChop", "wait 0.1");
		var head = Get<Rigidbody2D>("Head");
		// Right after the chop, the head has a leftward push and no spin yet.
		Assert.Equal(-300f, head.force.x);
		Assert.Equal(0f, head.torque);
		// Discards earlier output so that the sound count below only covers the two hits.
		Printed();
		Run("hit Head Ground", "wait 0.1", "hit Head Ground");
		// Two ground hits 0.1 s apart must produce exactly one squish sound.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Printed(), "sound squish_1"));
		Assert.False(Child("P2", "head").gameObject.activeSelf);
		Run("wait 2.5");
		Assert.True(head.torque > 0);
		Run("wait 6");
		// Unity's == treats a destroyed object as null, so this checks the head was destroyed.
		Assert.True(head == null);

		Run("event P1 SwapSprites");
		Assert.Equal("arm_p0_bloody.L", Get<SpriteRenderer>("armL").sprite.name);
		Assert.Equal("hand_bloody.L", Get<SpriteRenderer>("handL").sprite.name);

		Run("event P1 SpawnBlood", "wait 0.1");
		var stain = GameObject.Find("groundBlood_1").transform;
		float width = stain.localScale.x;
		Run("wait 1");
		Assert.True(stain.localScale.x > width);
		// The stain keeps a height of 0.75 of its width, compared to 4 decimal places.
		Assert.Equal(stain.localScale.x * 0.75f, stain.localScale.y, 4);

		var shake = new GameObject("Shaker").AddComponent<CamShake>();
		shake.mainCamera = Camera.main;
		Vector3 still = Camera.main.transform.position;
		shake.BeginShake();
		Run("wait 0.4");
		// After 0.4 s the shake has ended and the camera is back at its starting position.
		Assert.Equal(still, Camera.main.transform.position);
	}

	[Fact]
	public void HammerDripsRedPixelsAndLeavesFadingGhosts()
	{
		Application.LoadLevel(3);
		Run("wait 1.5");
		var source = Child("hammer", "blood drop").GetComponent<SpriteRenderer>().sprite.texture;
		// Clearing one pixel of the source lets the later check show that a transparent pixel
		// stays transparent while its neighbour turns red.
		source.SetPixel(17, 60, new Color(0, 0, 0, 0));
		Run("event hammer SwapSprite", "wait 0.5");
		Assert.Equal("hammer_bloody", Get<SpriteRenderer>("hammer").sprite.name);
		var drip = Get<SpriteRenderer>("blood drop").sprite.texture;
		Color pixel = drip.GetPixel(16, 60);
		Assert.True(pixel.r >= 0.5f && pixel.g == 0);
		Assert.Equal(0f, drip.GetPixel(17, 60).a);
		Run("event hammer HammerTrail", "wait 0.25");
		// A GameObject converts to true only while it exists.
		Assert.True(GameObject.Find("ghost hammer(Clone)"));
		Run("wait 2");
		Assert.False(GameObject.Find("ghost hammer(Clone)"));
	}

	[Fact]
	public void EffectHelpersStopLoopsAndRemoveSpentEffects()
	{
		Application.LoadLevel(4);
		var looped = GameObject.Find("Looped");
		Run("wait 1");
		Assert.True(looped.GetComponent<ParticleSystem>().IsAlive());
		// After 1 s the first burst is gone while the second still exists, and after 3 s their
		// parent is gone too.
		Assert.False(GameObject.Find("Burst1"));
		Assert.True(GameObject.Find("Burst2"));
		Run("wait 2");
		Assert.False(looped.GetComponent<ParticleSystem>().IsAlive());
		Assert.False(GameObject.Find("Bursts"));
		Vector3 stopped = looped.transform.position;
		Run("wait 1");
		Assert.Equal(stopped, looped.transform.position);
		// Once stopped, the looped object no longer moves, and it stays beyond 4 on z.
		Assert.True(stopped.z > 4);
	}
}
