// The start's stand-in for the game's scenes: each level's objects, components and fields, wired
// as the scripts expect, registered by build index for Application.LoadLevel.
using UnityEngine;
using UnityEngine.UI;
using static Scene;

public static class Levels
{
	/// <summary>
	/// Levels 2 and 3 share one builder and differ only in the single flag, so code under Fight
	/// that does not test that flag is built the same way for both.
	/// </summary>
	public static void Register()
	{
		EngineLoop.RegisterLevel(0, Splash);
		EngineLoop.RegisterLevel(1, Menu);
		EngineLoop.RegisterLevel(2, () => Fight(false));
		EngineLoop.RegisterLevel(3, () => Fight(true));
		EngineLoop.RegisterLevel(4, Effects);
	}

	static void Splash()
	{
		MainCamera(12);
		var splash = Obj("Splash");
		var loader = splash.Add<SimpleLevelLoader>();
		// The loader's delay of 3 is set above the fade's delay of 2, given on the same object
		// below.
		loader.autoLoad = true;
		loader.delay = 3;
		var fade = splash.Add<FadeAnimController>();
		// The fade controller is given the Animator on a child named Fade, not one on the Splash
		// object itself.
		fade.fadeAnimator = Obj("Fade", splash.transform).Add<Animator>();
		fade.autoFade = true;
		fade.delay = 2;
	}

	static void Menu()
	{
		MainCamera(12);
		var menu = Obj("Menu");
		var ui = menu.Add<UIMan>();
		var loader = menu.Add<SimpleLevelLoader>();
		var helper = menu.Add<StaticHelper>();
		ui.fac = menu.Add<FadeAnimController>();
		ui.fac.fadeAnimator = Obj("Fade", menu.transform).Add<Animator>();
		var canvas = UI("Canvas").transform;
		// Only the main panel starts active; the duel and exit panels are built inactive and
		// appear only when a handler activates them. The panels array keeps the order main, duel,
		// exit.
		GameObject main = UI("__MainPanel__", canvas), duel = UI("__2DuellPanel__", canvas, false), exit = UI("__ExitPanel__", canvas, false);
		ui.panels = new[] { main, duel, exit };
		// Two walkers start 20 units either side of centre and are aimed 5 units either side of
		// it. The signed speeds move each one inward: P1 at -20 with +5 toward -5, and P2 at 20
		// with -5 toward 5. The 15-unit gap at speed 5 comes to 3, the value given to endTime.
		var walkers = new AnimationStarter[2];
		for (int i = 0; i < 2; i++)
		{
			var starter = walkers[i] = Obj("P" + (i + 1), duel.transform, i == 0 ? -20 : 20).Add<AnimationStarter>();
			starter.anim = starter.gameObject.Add<Animator>();
			starter.animName = "Idle";
			starter.hasPreAnimation = true;
			starter.preAnimName = "walk";
			starter.targetPoint = new Vector3(i == 0 ? -5 : 5, 0, 0);
			starter.moveSpeed = i == 0 ? 5 : -5;
			starter.endTime = 3;
			starter.trigger = "arrive";
			starter.clip2play = Clip("walkin");
		}
		// The click runs these steps in order: hide the main panel, start the fade, show the duel
		// panel, play sound 3, then enable both walkers.
		Button("TwoPlayers", main.transform, () =>
		{
			ui.Deactivate(main);
			ui.fac.FadeIN_OUT();
			ui.Activate(duel);
			ui.PlayAudio(3);
			walkers[0].enabled = walkers[1].enabled = true;
		});
		// The 3 passed here is the index registered for the single-player Fight. The Fight button
		// below passes 2, the duel's index.
		Button("OnePlayer", main.transform, () => { loader.DelayedLoadStarter(3); ui.PlayAudio(3); });
		// The foreach variable is new on each pass, so each Rounds button keeps its own n. Rounds1
		// sets 1, Rounds3 sets 3 and Rounds5 sets 5.
		foreach (int n in new[] { 1, 3, 5 })
			Button("Rounds" + n, duel.transform, () => { helper.Rounds = n; ui.PlayAudio(3); });
		Button("Fight", duel.transform, () => { loader.DelayedLoadStarter(2); ui.PlayAudio(3); });
		Text("Question", exit.transform, "Quit the game?");
		Button("Yes", exit.transform, ui.Exit);
		// No hides the exit panel directly with SetActive rather than through ui.
		Button("No", exit.transform, () => exit.SetActive(false));
	}

	/// <summary>Level 2, the two-player duel, and level 3, the single-player ladder.</summary>
	static void Fight(bool single)
	{
		// The duel camera starts at size 24 and single-player at 12. CamZoom's endZoom defaults to
		// 12, so BeginEndZoom in the duel eases the camera from 24 down to 12.
		var cam = MainCamera(single ? 12 : 24);
		var cs = cam.gameObject.Add<CamShake>();
		cs.mainCamera = cam;
		var cz = cam.gameObject.Add<CamZoom>();
		// Because zoom starts at the current size, JustZoom alone changes nothing until some code
		// sets a new zoom. CamZoom stops and snaps once the gap falls below 0.01.
		cz.zoom = cam.orthographicSize;
		Obj("__Trash__");
		Obj("Ground", null, 0, -2);

		var gc = Obj("GameController");
		gc.tag = "GameController";
		var duello = gc.Add<Duello>();
		duello.isSinglePlayer = single;
		duello.cs = cs;
		duello.cz = cz;
		duello.playerTapTimeTracker = new float[2];
		// The burst does not loop and lasts 1, so with the ParticleSystem shown here it stops
		// playing 1 second after it starts.
		var blood = EngineLoop.Prefab(Obj("blood"));
		var burst = blood.Add<ParticleSystem>();
		burst.loop = false;
		burst.duration = 1;
		blood.Add<CFX_AutoDestructShuriken>();
		duello.blood = blood;

		var canvas = UI("Canvas").transform;
		var sign = UI("ReadySteadyFight", canvas);
		duello.image = sign.Add<Image>();
		duello.image.enabled = false;
		duello.uiAnim = sign.Add<Animator>();
		duello.taparea = new GameObject[2];
		duello.button = new ActionButton[2];
		duello.timeMesh = new TextMesh[2];
		for (int i = 0; i < 2; i++)
		{
			// p is a copy made on each pass. A lambda that captured i would see 2 once the loop
			// ends and would index past both two-element arrays.
			int p = i;
			// The tap areas get an empty label and a disabled Image. Program.Click refuses a touch
			// on a disabled Image, so a tap area takes no touch until its Continue handler enables
			// the Image.
			duello.taparea[i] = Button("TapArea" + (i + 1), canvas, () => duello.Tap(p), true, "").gameObject;
			duello.taparea[i].GetComponent<Image>().enabled = false;
			var holder = UI("ContinuePanel" + (i + 1), canvas);
			holder.Add<Image>();
			// action is declared before the lambda so the lambda can use it. It is assigned below,
			// before any click can run.
			ActionButton action = null;
			// Slid out, the button is off the screen and takes no touch.
			var cont = Button("Continue" + (i + 1), holder.transform, () =>
			{
				if (action.anim.GetCurrentAnimatorStateInfo(0).IsName("SlideOUT"))
					return;
				// The handler taps for the player, clears that player's time tracker, slides the
				// button out, and only then opens the player's tap area.
				duello.Tap(p);
				duello.ClearTimeTracker(p);
				action.SlideOUT();
				duello.taparea[p].GetComponent<Image>().enabled = true;
			}, false, "Ready");
			action = duello.button[i] = cont.gameObject.Add<ActionButton>();
			action.anim = cont.gameObject.Add<Animator>();
			// The time meshes sit in the world at x ±7 and y 10, not under the canvas. Their
			// MeshRenderer starts disabled, so Program.Show lists them only after it is enabled.
			var time = Obj("Time" + (i + 1), null, i == 0 ? -7 : 7, 10);
			var fader = time.Add<TextColorFader>();
			fader.textColor = duello.timeMesh[i] = time.Add<TextMesh>();
			time.Add<MeshRenderer>().enabled = false;
		}
		// The game-end panel starts hidden, and its Restart button appears only with it.
		duello.gameEnd = UI("__GameEndPanel__", canvas, false);
		Button("Restart", duello.gameEnd.transform, duello.Restart);

		var pause = UI("__PausePanel__", canvas, false);
		// This UIMan sits on a separate UI object and gets an empty panels array, unlike the
		// menu's, which gets three panels.
		var ui = Obj("UI").Add<UIMan>();
		ui.pausePanel = pause;
		ui.panels = new GameObject[0];
		var loader = ui.gameObject.Add<SimpleLevelLoader>();
		Text("Paused", pause.transform, "PAUSED");
		Button("Dismiss", pause.transform, ui.Dismiss);
		// Menu returns to level 1, the menu level.
		Button("Menu", pause.transform, () => loader.LoadLevel(1));

		if (single)
			Ladder(duello, cam, canvas);
		else
			Duel(duello, cam, cz, cs, canvas);
	}

	static void Duel(Duello duello, Camera cam, CamZoom cz, CamShake cs, Transform canvas)
	{
		cam.gameObject.Add<CamDarkener>();
		duello.winnerText = Text("Winner", duello.gameEnd.transform);
		// The skull is a 50 by 50 UI prefab. Each of the two rows below holds it and uses its own
		// transform as the container.
		var skull = EngineLoop.Prefab(UI("Skull"));
		skull.Add<Image>();
		skull.Add<Animator>();
		((RectTransform)skull.transform).sizeDelta = new Vector2(50, 50);
		duello.skullSpawner = new SkullSpawner[2];
		for (int i = 0; i < 2; i++)
		{
			var row = duello.skullSpawner[i] = UI("Skulls" + (i + 1), canvas).Add<SkullSpawner>();
			row.container = row.transform;
			row.prefab = skull;
		}

		var ragdoll = Obj("ragdoll");
		// The ragdoll's Rigidbody2D sits on a child named body. The head prefab likewise keeps its
		// Rigidbody2D and Head script on a child, named Head.
		Obj("body", ragdoll.transform).Add<Rigidbody2D>();
		EngineLoop.Prefab(ragdoll);
		var headPrefab = Obj("head");
		var flying = Obj("Head", headPrefab.transform);
		flying.Add<Rigidbody2D>();
		flying.Add<Head>();
		EngineLoop.Prefab(headPrefab);
		var dust = EngineLoop.Prefab(Obj("dust"));
		var rumble = EngineLoop.Prefab(Obj("rumble"));
		duello.playerAnims = new Animator[2];
		duello.playerHead = new Transform[2];
		var spawners = new GroundBloodSpawner[2];
		for (int i = 0; i < 2; i++)
		{
			// Both fighters start inactive, P1 at x -7 and P2 at x 7.
			var c = Obj("P" + (i + 1), null, i == 0 ? -7 : 7, 0, false);
			duello.playerAnims[i] = c.Add<Animator>();
			var off = c.Add<HeadOff>();
			off.curPlayer = i;
			// revertForce here, and revert on the spawner below, are true only for P2, the fighter
			// placed on the right.
			off.revertForce = i == 1;
			off.ragdoll = ragdoll;
			off.headPrefab = headPrefab;
			// The same head renderer, at local y 3, is stored both on HeadOff and in
			// duello.playerHead.
			off.head = duello.playerHead[i] = Renderer("head", c.transform, 0, 3).transform;
			off.armL = Renderer("armL", c.transform);
			off.elbowL = Renderer("elbowL", c.transform);
			off.armR = Renderer("armR", c.transform);
			off.elbowR = Renderer("elbowR", c.transform);
			off.handL = Renderer("handL", c.transform);
			off.body = Renderer("body", c.transform);
			off.cs = cs;
			off.source = c.Add<AudioSource>();
			off.source.clip = Clip("stimu");
			// The AudioSource clamps volume to between 0 and 1, and this one starts at 0.
			off.source.volume = 0;
			var spawner = spawners[i] = c.Add<GroundBloodSpawner>();
			spawner.revert = i == 1;
			Obj("C", c.transform);
			spawner.dust = dust;
			spawner.dustSpawnPos = Obj("dust point", c.transform, 0, -2).transform;
			spawner.foot = Obj("foot", c.transform, 1, -2).transform;
			spawner.earthRumble = rumble;
		}
		// Each spawner's enemy is the other fighter. These are set after the loop because P2 does
		// not exist yet during P1's pass.
		spawners[0].enemy = duello.playerAnims[1].transform;
		spawners[1].enemy = duello.playerAnims[0].transform;

		var bodycut = Obj("bodycut");
		for (int i = 0; i < 2; i++)
		{
			// Two meat pieces are built, at local y 0 and 2. Each gets a push of (300, 300) and a
			// 4 by 2 red ground-blood sprite.
			var meat = Obj("meat", bodycut.transform, 0, i * 2);
			meat.Add<SpriteRenderer>();
			meat.Add<Rigidbody2D>();
			meat.Add<BodyExplodeHelper>().power = new Vector2(300, 300);
			meat.Add<Meat>().groundBlood = Sprite("groundblood", 4, 2, Color.red);
		}
		duello.bodycut = EngineLoop.Prefab(bodycut);

		var second = Obj("Second Camera", null, 0, 40);
		// Depth -2 is lower than the -1 that a new Camera starts with here.
		second.Add<Camera>().depth = -2;
		duello.cam = second.Add<SecondCam>();
		duello.cam.main = cam;
		duello.cam.anim = second.Add<Animator>();
		duello.cam.renderer_red = Renderer("red", second.transform);
		duello.cam.renderer_green = Renderer("green", second.transform);

		var horse = Obj("Horse", null, -239.2f, 12, false);
		var horseScript = horse.Add<Horse>();
		horseScript.dust = dust;
		horseScript.spawnPositions = new[] { Obj("hoof back", horse.transform, -2, -3).transform, Obj("hoof front", horse.transform, 2, -3).transform };
		horseScript.clip = Clip("horse");
		var horseman = duello.horseman = Obj("Horseman").Add<Horseman>();
		horseman.horse = horse.transform;
		horseman.main = cam;
		horseman.speed = 50;
		horseman.camPosition = new Vector3(-180, 0, -10);
		horseman.cz = cz;
		// The order is the horse, then P2, then P1, which reverses the fighters' order in
		// duello.playerAnims.
		horseman.players = new[] { horse.Add<Animator>(), duello.playerAnims[1], duello.playerAnims[0] };
		horseman.clips = new[] { Clip("horseman_0"), Clip("horseman_1"), Clip("horseman_2") };
	}

	static void Ladder(Duello duello, Camera cam, Transform canvas)
	{
		var player = Obj("Player", null, 0, 0, false);
		var mover = player.Add<PlayerMover>();
		mover.anim = player.Add<Animator>();
		// The blood drop under the hammer starts inactive and has a 32 by 64 sprite. The drip
		// point (16, 60) lies inside it, centred across and 4 pixels below the top row.
		var hammer = Renderer("hammer", player.transform, 1, 1);
		var sword = hammer.gameObject.Add<BloodySword>();
		sword.sword = hammer;
		sword.bloodSword = Sprite("hammer_bloody", 2, 2, Color.red);
		var drop = Renderer("blood drop", hammer.transform, 0, 0, false);
		drop.sprite = Sprite("hammer_head", 32, 64, Color.white);
		var drip = drop.gameObject.Add<BloodDrip>();
		drip.x = 16;
		drip.y = 60;
		sword.bloodDrop = drop.gameObject;
		var ghost = EngineLoop.Prefab(Obj("ghost hammer"));
		ghost.Add<GhostTrail>().ren = ghost.Add<SpriteRenderer>();
		sword.ghostHammer = ghost;

		// SinglePlayerMode goes on the same object as Duello.
		var mode = duello.gameObject.Add<SinglePlayerMode>();
		mode.duello = duello;
		mode.player = player.transform;
		// The opponents stand one walk apart; the blood point walks along with the player.
		for (int i = 1; i <= 35; i++)
		{
			// Enemy i stands at moveby × i, so enemy 1 is one walk from the player and enemy 35 is
			// 35 walks away. Only enemies 1 and 2 are handed to the mode, as current and next.
			var enemy = Obj("Player " + i, null, mover.moveby * i, 0);
			enemy.Add<Animator>();
			enemy.Add<StupidAI>();
			if (i == 1)
				mode.currEnemy = enemy;
			if (i == 2)
				mode.nextEnemy = enemy;
		}
		// Slot 0 is the player and slot 1 the first enemy, in the same order as the duel's two
		// fighters.
		duello.playerAnims = new[] { mover.anim, mode.currEnemy.GetComponent<Animator>() };
		duello.playerHead = new[] { Obj("head", player.transform, 0, 3).transform, Obj("enemy head", player.transform, mover.moveby, 3).transform };
		// An empty array means the ladder shows no skull rows.
		duello.skullSpawner = new SkullSpawner[0];

		mode.name = Text("Name", canvas);
		var counter = UI("Counter", canvas);
		counter.Add<Animator>();
		mode.counterText = Text("Score", counter.transform, "0");
		mode.topText = Text("Top", canvas);
		mode.topText.gameObject.Add<Animator>();
		// The four game-over texts are children of the game-end panel, so they show only when it
		// does.
		mode.GameOverPanel = new[] { Text("Final score", duello.gameEnd.transform), Text("Final top", duello.gameEnd.transform), Text("Your time", duello.gameEnd.transform), Text("Enemy time", duello.gameEnd.transform) };

		var typo = cam.gameObject.Add<TypoStarter>();
		typo.texts = new[] { Text("Typo1", canvas), Text("Typo2", canvas), Text("Typo3", canvas) };
		typo.anim = cam.gameObject.Add<Animator>();
		typo.animCanvas = canvas.gameObject.Add<Animator>();
		// newVec starts at the camera's current position, (0, 0, -10).
		typo.newVec = cam.transform.position;
	}

	/// <summary>Level 4: the effect helpers' own scene.</summary>
	static void Effects()
	{
		var cam = MainCamera(12);
		var orbit = cam.gameObject.Add<CFX_Demo_RotateCamera>();
		orbit.rotationCenter = Obj("Center").transform;
		var looped = Obj("Looped");
		looped.Add<ParticleSystem>();
		looped.Add<CFX_AutoStopLoopedEffect>();
		// Only the looped effect moves; the bursts and sparks stay where they are built.
		looped.Add<CFX_Demo_Translate>().speed = 2;
		var holder = Obj("Bursts");
		holder.Add<CFX_AutodestructWhenNoChildren>();
		for (int i = 0; i < 2; i++)
		{
			// The bursts sit at x 0 and 3 and last 1 and 2 seconds. Each stops playing at its own
			// duration, so the second outlives the first by a second.
			var burst = Obj("Burst" + (i + 1), holder.transform, i * 3);
			var ps = burst.Add<ParticleSystem>();
			ps.loop = false;
			ps.duration = 1 + i;
			burst.Add<CFX_AutoDestructShuriken>();
		}
		var sparks = Obj("Sparks");
		sparks.Add<CFX_ShurikenThreadFix>();
		Obj("Spark", sparks.transform).Add<ParticleSystem>();
		var help = Obj("Help").Add<CFX_InspectorHelp>();
		help.Title = "Effects";
		help.HelpText = "Looped, self-removing and restarted particle effects.";
	}
}
