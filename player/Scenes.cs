// The host's part: the two scenes the game expects, built in code as the Unity scene files would have
// been. Every object is a real game class; the builder only sets the serialised fields, no game logic.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Program.Main calls Register and then passes First to Host.LoadFirstScene, so both builders must
/// be registered under their names before the first scene is asked for.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The name handed to Host.LoadFirstScene; Register maps it to BuildStart.
	/// </summary>
	public const string First = "Start";
	/// <summary>
	/// The name under which BuildGame is registered with Host.
	/// </summary>
	public const string Game = "Game";

	public static void Register()
	{
		Host.RegisterScene(First, BuildStart);
		Host.RegisterScene(Game, BuildGame);
	}

	#region Start scene

	/// <summary>
	/// AppEventHandler first (its Awake sets up the store and sign-in, its Start loads Game), then the
	/// AudioManager with its looping music source.
	/// </summary>
	public static void BuildStart()
	{
		// No fields are set on the handler, so the object is created and not kept.
		new GameObject("AppEventHandler").AddComponent<AppEventHandler>();

		GameObject audio = new GameObject("AudioManager");
		AudioSource music = audio.AddComponent<AudioSource>();
		// A 60-second clip that loops, so the music repeats for as long as the source plays.
		music.clip = Clip("music", 60f);
		music.loop = true;
		AudioManager manager = audio.AddComponent<AudioManager>();
		manager.sourceMusic = music;
		// Music volume and the fade and gain times are plain serialised values copied into
		// AudioManager; nothing here reads them back.
		manager.sourceMusicVolume = 0.6f;
		manager.fadeOutTotalTime = 0.5f;
		manager.fadeInTotalTime = 3f;
		manager.manualGainTTime = 0.02f;
	}

	#endregion

	#region Game scene

	/// <summary>
	/// Objects are created in the order the code needs them: cameras, the gameplay object, the
	/// characters, the level pieces, then the UI with the views.
	/// </summary>
	public static void BuildGame()
	{
		// Built first because BuildGameplay, BuildPatternSystem, both BuildLateral calls and
		// BuildParallax all take this camera.
		Camera gameCamera = BuildGameplayCamera();
		// The background camera is needed only by ColorChanger further down.
		Camera backCamera = BuildBackgroundCamera();
		GameObject gameplay = BuildGameplay(gameCamera);
		// The returned ChangeLightColors sits on the player light and is passed on as
		// ColorChanger's playerLight.
		ChangeLightColors light = BuildCharacters();
		Transform[] modules = BuildPatternSystem(gameCamera);
		// The two walls are mirrored: left starts at +0.45 and right at -0.45, and BuildLateral
		// flips the linker threshold sign by side as well.
		Transform left = BuildLateral("LateralLeft", gameCamera, LateralBackGroungGenerator.SidePosition.Left, 0.45f);
		Transform right = BuildLateral("LateralRight", gameCamera, LateralBackGroungGenerator.SidePosition.Right, -0.45f);
		Transform[] layers;
		// The parallax layers come back through the out parameter and the decorations folder as
		// the return value, because ColorChanger takes them as separate groups.
		Transform decorations = BuildParallax(gameCamera, out layers);
		// Lateral walls become the top folders, the parallax layers the middle folders and the
		// decorations folder the bottom folders.
		BuildColorChanger(backCamera, light, modules, new Transform[] { left, right }, layers, new Transform[] { decorations });
		// The UI goes last: BuildGamePlayView reads ProjectChapas_GPLogic and FakeGamePlay from
		// the gameplay object, so those components must already exist.
		BuildUI(gameplay);
	}

	public static Camera BuildGameplayCamera()
	{
		GameObject go = Obj("GamePlayCamera", null, 0, 0);
		// Unity's Camera.main finds the camera tagged MainCamera, and Program.Drag uses
		// Camera.main's x as the carousel centre; without this tag Drag has no centre.
		go.tag = "MainCamera";
		// Obj places every object at z 0, so this camera sits 10 units back from them and the
		// background camera 20 units back.
		go.transform.position = new Vector3(0, 0, -10);
		Camera cam = go.AddComponent<Camera>();
		cam.orthographic = true;
		// An orthographic size of 5 is half the view height, so the view is 10 units tall, from y
		// -5 to 5 around the camera.
		cam.orthographicSize = 5;
		cam.backgroundColor = Color.black;
		CameraFollow follow = go.AddComponent<CameraFollow>();
		follow.isFollowing = true;
		// Three follow speeds rising from 0.4 through 1.2 to 2.5.
		follow.fastMovement = 0.4f;
		follow.fasterMovement = 1.2f;
		follow.fastestMovement = 2.5f;

		LateralCollision lateral = go.AddComponent<LateralCollision>();
		lateral.gamePlayCamera = cam;
		// Wall leaves each collider unparented at the origin; both offsets are zero.
		lateral.rightCollider = Wall("RightCollider", 1, 30);
		lateral.leftCollider = Wall("LeftCollider", 1, 30);
		lateral.topCollider = Wall("TopCollider", 10, 1);
		lateral.botCollider = Wall("BotCollider", 10, 1);
		lateral.topColliderOffset = 0;
		lateral.botColliderOffset = 0;
		return cam;
	}

	public static Camera BuildBackgroundCamera()
	{
		GameObject go = Obj("BackgroundCamera", null, 0, 0);
		go.transform.position = new Vector3(0, 0, -20);
		Camera cam = go.AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 5;
		// The same colour as the first palette's background in BuildColorChanger, so the scene
		// opens matching palette 0.
		cam.backgroundColor = new Color(0.05f, 0.2f, 0.35f, 1);
		return cam;
	}

	/// <summary>
	/// The gameplay object: input, the real game logic and the demo logic shown behind the menus.
	/// </summary>
	public static GameObject BuildGameplay(Camera gameCamera)
	{
		GameObject go = Obj("GamePlay", null, 0, 0);
		InputController input = go.AddComponent<InputController>();
		input.gamePlayCamera = gameCamera;
		ProjectChapas_GPLogic logic = go.AddComponent<ProjectChapas_GPLogic>();
		// Both the real logic and the demo logic wait 1.5 before showing the score view.
		logic.timeBetweenAddPoints = 1;
		logic.timeToShowScoreView = 1.5f;
		FakeGamePlay fake = go.AddComponent<FakeGamePlay>();
		fake.timeToShowScoreView = 1.5f;
		return go;
	}

	/// <summary>
	/// CharactersManager with the twelve character prefabs, its start point and the player light.
	/// Returns the light's colour changer for ColorChanger.
	/// </summary>
	public static ChangeLightColors BuildCharacters()
	{
		GameObject go = Obj("CharactersManager", null, 0, 0);
		CharactersManager manager = go.AddComponent<CharactersManager>();
		// The start point sits 2.5 units below the manager; the player light is placed at the same
		// spot.
		manager.startPoint = Obj("StartPoint", go.transform, 0, -2.5f).transform;

		// Twelve characters, matching the twelve shop prices and the twelve black sprites built in
		// BuildShop.
		manager.characters = new Transform[12];
		for (int i = 0; i < 12; i++)
		{
			manager.characters[i] = CharacterTemplate(i);
		}

		GameObject lightGO = Obj("PlayerLight", go.transform, 0, -2.5f);
		manager.playerLight = lightGO.AddComponent<Light2D>();
		ChangeLightColors colors = lightGO.AddComponent<ChangeLightColors>();
		// The first two light colours equal the firstLightColor of palettes 0 and 1.
		colors.colors = new Color[] { new Color(1, 0.9f, 0.6f, 1), new Color(0.6f, 0.9f, 1, 1), new Color(0.8f, 1, 0.7f, 1) };
		colors.timeBetweenChangeColors = 5;
		colors.changingSpeed = 1;
		colors.explosionColor = new Color(1, 0.3f, 0.1f, 1);
		lightGO.AddComponent<SetLightQuality>();
		return colors;
	}

	/// <summary>
	/// One character prefab: tag Player, body, collider, sprite, control, particles, audio and the
	/// DeadTrigger child that meets the enemies.
	/// </summary>
	public static Transform CharacterTemplate(int index)
	{
		// The "00" format pads the index to two digits: index 3 gives Character03, index 11 gives
		// Character11.
		GameObject go = new GameObject("Character" + index.ToString("00"));
		go.tag = "Player";
		Rigidbody2D body = go.AddComponent<Rigidbody2D>();
		// With gravity scale 0 the body does not fall on its own, and frozen rotation keeps it
		// upright when forces push it.
		body.gravityScale = 0;
		body.constraints = RigidbodyConstraints2D.FreezeRotation;
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(0.6f, 0.6f);
		// The sprite has the same 0.6 by 0.6 size as the body's box collider.
		Sprite(go, 0.6f, 0.6f);

		CharacterControl control = go.AddComponent<CharacterControl>();
		control.pushForce = 6;
		control.frictionForce = 100;
		control.dispYFakeMovement = 0.3f;
		control.dispXFakeMovement = 0.4f;
		control.speedYFakeMovement = 0.5f;
		control.speedXFakeMovement = 0.3f;

		CharacterParticleController particles = go.AddComponent<CharacterParticleController>();
		// Trail and Bubbles both sit 0.3 below the character's centre; the explosion sits at the
		// centre.
		particles.particles = new ParticleSystem[] { Particles("Trail", go.transform, 0, -0.3f, 1), Particles("Bubbles", go.transform, 0, -0.3f, 1) };
		particles.explosion = Particles("Explosion", go.transform, 0, 0, 1);

		CharacterAudioController audio = go.AddComponent<CharacterAudioController>();
		audio.explosionClip = Clip("explosion", 1f);
		audio.continueMovementClip = Clip("engine", 2f);
		audio.continueMovementClipVolume = 0.5f;

		GameObject dead = Obj("DeadTrigger", go.transform, 0, 0);
		BoxCollider2D deadBox = dead.AddComponent<BoxCollider2D>();
		// The trigger box is 0.5, a little smaller than the 0.6 body box, so enemies are met only
		// when they overlap further in.
		deadBox.size = new Vector2(0.5f, 0.5f);
		deadBox.isTrigger = true;
		dead.AddComponent<DeadTrigger>();

		// The finished object is handed to Host before its transform is stored in
		// manager.characters.
		Host.MakeTemplate(go);
		return go.transform;
	}

	/// <summary>
	/// PatternSystem with its pool of modules. Every module is 6 units tall (its 3D box), with a
	/// coin low in the centre column and an enemy above it that starts in that column when the
	/// module is shown and slowly sweeps out and back: a plain hold at the start of a game picks
	/// the coin and then meets the enemy; waiting lets it pass.
	/// </summary>
	public static Transform[] BuildPatternSystem(Camera gameCamera)
	{
		GameObject go = Obj("PatternSystem", null, 0, 0);
		PatternSystem pattern = go.AddComponent<PatternSystem>();
		pattern.gamePlayCamera = gameCamera;
		// Three modules are placed at a time, drawn from a pool of six.
		pattern.modulesToPlace = 3;
		pattern.speedDispValue = 0.5f;
		// InitPoint is unparented, one unit below the origin.
		pattern.initPoint = Obj("InitPoint", null, 0, -1).transform;

		Transform[] modules = new Transform[6];
		for (int i = 0; i < modules.Length; i++)
		{
			// Pooled modules are parked well out of view: y = 100 + 10 * i, so Module0 is at 100
			// and Module5 at 150, ten apart, and each being 6 tall they never overlap.
			GameObject module = Obj("Module" + i, go.transform, 0, 100 + 10 * i);
			Module m = module.AddComponent<Module>();
			BoxCollider bounds = module.AddComponent<BoxCollider>();
			// The box is 6 tall with its centre at y 3, so it spans local y 0 to 6 with the
			// module's origin at the bottom edge; the background sprite is centred the same way.
			bounds.size = new Vector3(5.6f, 6, 1);
			bounds.center = new Vector3(0, 3, 0);
			GameObject background = Obj("Background", module.transform, 0, 3);
			m.background = Sprite(background, 5.6f, 6);

			// The coin height steps by 0.1: i = 0 and 3 give 1.0, i = 1 and 4 give 1.1, i = 2 and
			// 5 give 1.2; only odd modules get a moving coin.
			CoinPiece(module.transform, 0, 1 + 0.1f * (i % 3), i % 2 == 1);
			// The main enemy is 1.4 wide at y 4 and sweeps up to 2; it starts rightward in even
			// modules and rotates in modules 1 and 4.
			EnemyPiece(module.transform, 0, 4, 1.4f, 2, i % 2 == 0, i % 3 == 1);
			// Modules 2 and 5 get a second, 0.6-wide enemy at x -1.8 and y 2.5; its sweep of 0
			// leaves it without displacement, so it only rotates.
			if (i % 3 == 2)
			{
				EnemyPiece(module.transform, -1.8f, 2.5f, 0.6f, 0, true, true);
			}
			modules[i] = module.transform;
		}
		return modules;
	}

	static Coin CoinPiece(Transform module, float x, float y, bool moving)
	{
		GameObject go = Obj("Coin", module, x, y);
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(0.5f, 0.5f);
		box.isTrigger = true;
		Sprite(go, 0.5f, 0.5f);
		Coin coin = go.AddComponent<Coin>();
		// Pingpong is set on every coin, but speed and range are zero unless the coin moves, so a
		// still coin keeps its place; a moving one travels 0.01 per step up to 0.2.
		coin.hasXDisplacement = moving;
		coin.pingpong = true;
		coin.speedXDisplacement = moving ? 0.01f : 0;
		coin.maxXDisplacemenet = moving ? 0.2f : 0;
		coin.startToRight = true;
		coin.pickCoinSound = Clip("coin", 0.5f);
		// Each coin carries its own bubble particles, 0.8 long, and an empty Halo child.
		coin.bubblePS = Particles("Bubbles", go.transform, 0, 0, 0.8f);
		coin.halo = Obj("Halo", go.transform, 0, 0).transform;
		return coin;
	}

	static Enemy EnemyPiece(Transform module, float x, float y, float width, float sweep, bool toRight, bool rotating)
	{
		GameObject go = Obj("Enemy", module, x, y);
		// Tagged Enemy so that other components can tell enemies apart by tag.
		go.tag = "Enemy";
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, 0.5f);
		box.isTrigger = true;
		Sprite(go, width, 0.5f);
		Enemy enemy = go.AddComponent<Enemy>();
		enemy.hasRotation = rotating;
		enemy.rotationSpeed = 2;
		// The rotation direction follows the start direction, so a rightward enemy also turns
		// clockwise.
		enemy.clockWise = toRight;
		// Displacement is switched on only when sweep is positive; a sweep of 0 yields a still
		// enemy.
		enemy.hasXDisplacement = sweep > 0;
		enemy.pingpong = true;
		enemy.speedXDisplacement = 0.006f;
		enemy.maxXDisplacemenet = sweep;
		enemy.startToRight = toRight;
		return enemy;
	}

	/// <summary>
	/// One side's scrolling wall: a generator with pools of normal and link pieces.
	/// </summary>
	public static Transform BuildLateral(string name, Camera gameCamera, LateralBackGroungGenerator.SidePosition side, float xStart)
	{
		GameObject go = Obj(name, null, 0, 0);
		LateralBackGroungGenerator generator = go.AddComponent<LateralBackGroungGenerator>();
		generator.gamePlayCamera = gameCamera;
		generator.sidePosition = side;
		generator.numOfModules = 6;
		generator.xStartDisplacement = xStart;
		// The linker threshold sign follows the side: +0.2 on the left, -0.2 on the right.
		generator.xLinkerThreshold = (side == LateralBackGroungGenerator.SidePosition.Left) ? 0.2f : -0.2f;
		generator.yError = 0.02f;
		generator.moduleScale = 1;
		generator.alphaValue = 0.8f;
		generator.speedDispValue = 0.3f;
		generator.velDispNotWorking = 0.6f;
		// Five normal pieces, 3 tall, and five link pieces, 1.5 tall, all parented under the
		// generator at its origin.
		for (int i = 0; i < 5; i++)
		{
			generator.normalModules.Add(LateralPiece("Normal" + i, go.transform, LateralPieceType.PieceType.normal, 3));
			generator.linkersModules.Add(LateralPiece("Link" + i, go.transform, LateralPieceType.PieceType.link, 1.5f));
		}
		return go.transform;
	}

	static Transform LateralPiece(string name, Transform parent, LateralPieceType.PieceType type, float height)
	{
		GameObject go = Obj(name, parent, 0, 0);
		// Every lateral piece is 1.2 wide; only the height varies with the type.
		Sprite(go, 1.2f, height);
		go.AddComponent<LateralPieceType>().pieceType = type;
		return go.transform;
	}

	/// <summary>
	/// The two horizontal parallax layers and the decoration whose sway they follow.
	/// </summary>
	public static Transform BuildParallax(Camera gameCamera, out Transform[] layers)
	{
		GameObject decorations = Obj("Decorations", null, 0, 0);
		GameObject decoration = Obj("Decoration", decorations.transform, 0, 1);
		Sprite(decoration, 1, 1);
		// The decoration sways within a range of 1.5 at speed 0.5; HorizontalParallax below uses
		// it as its target.
		DummyLateralDisp disp = decoration.AddComponent<DummyLateralDisp>();
		disp.rangeDisplacement = 1.5f;
		disp.speedDisplacement = 0.5f;
		// The rock is a bare sprite with no script, two units left and four down.
		Sprite(Obj("Rock", decorations.transform, -2, -4), 1.5f, 1);

		layers = new Transform[2];
		// The two layers are unparented at y 2 and -2, each with an 8 by 2 sprite child.
		layers[0] = Obj("ParallaxUpper", null, 0, 2).transform;
		layers[1] = Obj("ParallaxLower", null, 0, -2).transform;
		for (int i = 0; i < 2; i++)
		{
			Sprite(Obj("Layer", layers[i], 0, 0), 8, 2);
		}

		GameObject go = Obj("HorizontalParallax", null, 0, 0);
		HorizontalParallax parallax = go.AddComponent<HorizontalParallax>();
		parallax.gamePlayCamera = gameCamera;
		parallax.layers = layers;
		parallax.disp = 0.5f;
		parallax.parallel = true;
		parallax.target = decoration.transform;
		return decorations.transform;
	}

	public static ColorChanger BuildColorChanger(Camera backCamera, ChangeLightColors light, Transform[] modules, Transform[] top, Transform[] middle, Transform[] bottom)
	{
		ColorChanger changer = Obj("ColorChanger", null, 0, 0).AddComponent<ColorChanger>();
		// Three palettes; each needs only a background, a light and a layer colour, and Palette
		// derives the rest.
		changer.palettes = new ColorPalletes[] {
			Palette(new Color(0.05f, 0.2f, 0.35f, 1), new Color(1, 0.9f, 0.6f, 1), new Color(0.2f, 0.5f, 0.7f, 1)),
			Palette(new Color(0.3f, 0.1f, 0.3f, 1), new Color(0.6f, 1, 0.9f, 1), new Color(0.6f, 0.3f, 0.5f, 1)),
			Palette(new Color(0.05f, 0.3f, 0.2f, 1), new Color(1, 0.7f, 0.7f, 1), new Color(0.3f, 0.6f, 0.4f, 1)) };
		changer.backGroundCamera = backCamera;
		changer.playerLight = light;
		changer.modules = modules;
		changer.topLayerFolders = top;
		changer.middleLayerFolders = middle;
		changer.botLayerFolders = bottom;
		changer.speedChangingColor = 1;
		return changer;
	}

	/// <summary>
	/// Second light is halfway to white and third light halfway to the background; middle and
	/// bottom layers move 40% and 70% toward the background. For palette 0, light (1, 0.9, 0.6)
	/// gives second (1, 0.95, 0.8) and third (0.525, 0.55, 0.475); layer (0.2, 0.5, 0.7) gives
	/// middle (0.14, 0.38, 0.56) and bottom (0.095, 0.29, 0.455).
	/// </summary>
	static ColorPalletes Palette(Color background, Color light, Color layer)
	{
		ColorPalletes p = new ColorPalletes();
		p.backgroundColor = background;
		p.firstLightColor = light;
		p.secondLightColor = Color.Lerp(light, Color.white, 0.5f);
		p.thirdLightColor = Color.Lerp(light, background, 0.5f);
		p.topLayerColor = layer;
		p.middleLayerColor = Color.Lerp(layer, background, 0.4f);
		p.botLayerColor = Color.Lerp(layer, background, 0.7f);
		return p;
	}

	#endregion

	#region UI

	/// <summary>
	/// The UI root (ViewManager, ButtonsController, FadeInOut) and every view under rootFolder.
	/// </summary>
	public static void BuildUI(GameObject gameplay)
	{
		GameObject root = Obj("UIRoot", null, 0, 0);
		// The root holds the panel, ButtonsController, ViewManager and FadeInOut on a single
		// object.
		root.AddComponent<UIPanel>();
		ButtonsController buttons = root.AddComponent<ButtonsController>();
		ViewManager manager = root.AddComponent<ViewManager>();
		FadeInOut fade = root.AddComponent<FadeInOut>();
		fade.fadeInDuration = 1;
		fade.fadeOutDuration = 1;
		GameObject views = Obj("Views", root.transform, 0, 0);
		manager.firstView = ViewManager.ViewNames.mainmenu;
		// Every view builder below parents its view under this Views object, the folder
		// ViewManager is given.
		manager.rootFolder = views;

		UIButton shopButton;
		// The shop button comes out so that the carousel reset can be added to its onClick once
		// the carousel exists.
		BuildMainMenu(views.transform, buttons, out shopButton);
		BuildGamePlayView(views.transform, gameplay);
		GUIScrollView carousel = BuildShop(views.transform, buttons);
		// Each background view is built right after its view and named as compatible with it.
		Background("background_shop", views.transform, ViewManager.ViewNames.background_shop, ViewManager.ViewNames.shop);
		BuildScore(views.transform, buttons);
		Background("background_score", views.transform, ViewManager.ViewNames.background_score, ViewManager.ViewNames.score);
		BuildDropDown(views.transform);
		BuildCrossPromo(views.transform);

		// The main menu's shop button also puts the carousel back at its start.
		shopButton.onClick.Add(new EventDelegate(carousel, "Reset"));
	}

	public static MainMenuView BuildMainMenu(Transform parent, ButtonsController buttons, out UIButton shopButton)
	{
		GameObject go = ViewObject("mainmenu", parent);
		MainMenuView view = go.AddComponent<MainMenuView>();
		// The main menu is compatible with the drop-down and the cross-promo, so those can stay up
		// over it.
		SetView(view, ViewManager.ViewNames.mainmenu, ViewManager.ViewNames.dropdown, ViewManager.ViewNames.crosspromo);
		// The caption and both share messages are built from AppEventHandler.gameName.
		view.mediaCaption = AppEventHandler.gameName;
		view.mediaMessage = new string[] {
			"I'm diving with " + AppEventHandler.gameName + "!",
			"How deep can you go? Play " + AppEventHandler.gameName + "!" };
		Label("title", go.transform, 0, 3, AppEventHandler.gameName);
		Button("play", go.transform, 0, -1, Show(buttons, ViewManager.ViewNames.gameplay));
		shopButton = Button("shop", go.transform, -1.5f, -3, Show(buttons, ViewManager.ViewNames.shop));
		// NGUI's EventDelegate with a target and a method name looks the method up by name, so
		// ShareMedia must keep that exact name.
		Button("share", go.transform, 1.5f, -3, new EventDelegate(view, "ShareMedia"));
		return view;
	}

	public static GamePlayView BuildGamePlayView(Transform parent, GameObject gameplay)
	{
		GameObject go = ViewObject("gameplay", parent);
		GamePlayView view = go.AddComponent<GamePlayView>();
		// Gameplay is given no compatible views, so its compatible list is an empty array.
		SetView(view, ViewManager.ViewNames.gameplay);
		// Both logic components are read from the gameplay object, so BuildGameplay must run
		// first.
		view.gamePlayLogic = gameplay.GetComponent<ProjectChapas_GPLogic>();
		view.fakeGamePlay = gameplay.GetComponent<FakeGamePlay>();
		view.scorePoint = Label("score", go.transform, 0, 4, "");
		view.coinsPicked = Label("coins", go.transform, 2, 4, "");
		view.pressToPlayLabel = Label("presstoplay", go.transform, 0, -1, "Hold to dive up");
		return view;
	}

	/// <summary>
	/// The shop: coin counter, price labels, purchase buttons and the carousel (a UIScrollView
	/// whose content is the ShopCharacter row, one item per character, one world unit apart).
	/// </summary>
	public static GUIScrollView BuildShop(Transform parent, ButtonsController buttons)
	{
		GameObject go = ViewObject("shop", parent);
		ShopView view = go.AddComponent<ShopView>();
		SetView(view, ViewManager.ViewNames.shop, ViewManager.ViewNames.background_shop);
		view.buttonController = buttons;
		view.currentCoinsLabel = Label("totalcoins", go.transform, 2, 4, "0");
		// Prices are indexed like the characters: the first is free and the last costs 250.
		view.charactersPrice = new int[] { 0, 10, 20, 30, 40, 50, 75, 100, 125, 150, 200, 250 };
		view.charactersMoneyPrice = Label("moneyprice", go.transform, 1.5f, -2.5f, "");
		view.purchaseColorButton_Enabled = Color.white;
		view.purchaseColorButton_Disabled = Color.grey;
		view.enabledButtons = Color.white;
		view.disabledButtons = Color.grey;
		view.unlockCharacterAudio = Clip("unlock", 1f);
		view.cantUnlockCharAudio = Clip("cantunlock", 0.5f);

		// The carousel sits half a unit up; Program.Drag moves this UIScrollView object and clamps
		// it against the row's first and last child.
		GameObject scroll = Obj("carousel", go.transform, 0, 0.5f);
		scroll.AddComponent<UIScrollView>();
		GUIScrollView guiScroll = scroll.AddComponent<GUIScrollView>();
		GameObject row = Obj("characters", scroll.transform, 0, 0);
		ShopCharacter shop = row.AddComponent<ShopCharacter>();
		shop.minScale = 0.6f;
		shop.speedScale = 8;
		shop.thresholdToCenter = 90;
		shop.thresholdToPlaySound = 60;
		shop.centerCharAudio = Clip("swipe", 0.3f);
		shop.centerCharAudioVolume = 0.7f;
		view.charactersBlackSprite = new UISprite[12];
		for (int i = 0; i < 12; i++)
		{
			// Item i sits at local x = i, one unit apart. With everything above it at x 0 and the
			// camera at 0, item 0 starts centred; Drag(-3) brings item 3 to the centre, and
			// Drag(2) would put item 0 at 2, so Drag pushes it back by -2.
			GameObject item = Obj("shopcharacter" + i.ToString("00"), row.transform, i, 0);
			item.AddComponent<UISprite>();
			// Each item has a black child sprite that the view reaches by the same index as the
			// price.
			view.charactersBlackSprite[i] = Obj("black", item.transform, 0, 0).AddComponent<UISprite>();
			view.charactersBlackSprite[i].color = Color.black;
		}

		view.coinPurchaseButton = Button("buycoins", go.transform, -1.5f, -2.5f, new EventDelegate(view, "PurchaseCharacterWithGameCoins"));
		view.coinPurchaseButton.gameObject.AddComponent<UIPlayTween>();
		// The coin price label is a child of the coin purchase button, so it moves and hides with
		// it.
		view.coinPurchaseLabel = Label("coinprice", view.coinPurchaseButton.transform, 0, 0, "");
		view.moneyPurchaseButton = Button("buymoney", go.transform, 1.5f, -2.5f, new EventDelegate(view, "TryPurchaseCharacterWithMoney"));
		view.selectCharButton = Button("select", go.transform, 0, -2.5f, new EventDelegate(view, "SelectCharacter"));
		// The selected marker shares the select button's spot but is a plain sprite, not a button.
		view.selectedCharButton = Obj("selected", go.transform, 0, -2.5f).AddComponent<UISprite>();
		view.unlockAllButton = Button("unlockall", go.transform, -1.5f, -4, new EventDelegate(view, "TryToUnlockAllCharacters"));
		view.unlockAllButton.gameObject.AddComponent<UIPlayTween>();
		view.removeAdsButton = Button("removeads", go.transform, 1.5f, -4, new EventDelegate(view, "TryToRemoveAds"));
		view.removeAdsButton.gameObject.AddComponent<UIPlayTween>();
		// Back returns to whichever view ButtonsController last recorded.
		Button("back", go.transform, -2, 4, new EventDelegate(buttons, "ActivateLastView"));
		return guiScroll;
	}

	public static ScoreView BuildScore(Transform parent, ButtonsController buttons)
	{
		GameObject go = ViewObject("score", parent);
		ScoreView view = go.AddComponent<ScoreView>();
		SetView(view, ViewManager.ViewNames.score, ViewManager.ViewNames.background_score);
		view.bestScore = Label("best", go.transform, 0, 3, "");
		view.lastScore = Label("last", go.transform, 0, 2, "");
		view.totalCoins = Label("totalcoins", go.transform, 0, 1, "");
		view.grantCoinsAudio = Clip("grantcoins", 1f);

		// Free coins grant 25 once three games have been played.
		view.amountOfFreeCoins = 25;
		view.gamesToEnableFreecoins = 3;
		view.currentGamesLabel = Label("freecoinsgames", go.transform, -1.5f, -1, "");
		view.freeCoinsBlackButton = Obj("freecoinsblack", go.transform, -1.5f, -1).AddComponent<UISprite>();
		view.freeCoinsArrowSprite = Obj("freecoinsarrow", go.transform, -1.5f, -1.3f).AddComponent<UISprite>();
		UIButton freeCoins = Button("freecoins", go.transform, -1.5f, -1, new EventDelegate(view, "TryGrantFreeCoins"));
		// Button adds a UISprite, and that sprite is what the view stores as the free coins
		// button.
		view.freeCoinsButton = freeCoins.GetComponent<UISprite>();
		view.freeCoinsGiftSprite = Obj("freecoinsgift", go.transform, -1.5f, -0.7f).AddComponent<UISprite>();
		// The free coins button and the gift start inactive; Program's Walk skips inactive
		// children, so look lists neither until something activates them.
		freeCoins.gameObject.SetActive(false);
		view.freeCoinsGiftSprite.gameObject.SetActive(false);

		view.amountOfIncentCoins = 20;
		view.gamesToNewVideo = 2;
		view.randomRangeToNewVideo = 1;
		view.incentVideoButton = Button("video", go.transform, 1.5f, -1, new EventDelegate(view, "TryIncentivatedFreeCoins"));
		// The video button's pulse runs from 1 to 1.1 over half a second and starts disabled.
		view.tweenWhenEnable = view.incentVideoButton.gameObject.AddComponent<TweenScale>();
		view.tweenWhenEnable.from = Vector3.one;
		view.tweenWhenEnable.to = new Vector3(1.1f, 1.1f, 1);
		view.tweenWhenEnable.duration = 0.5f;
		view.tweenWhenEnable.enabled = false;
		view.incentVideoButton.defaultColor = Color.grey;
		// The button starts grey and disabled, so look lists it as "video (disabled)".
		view.incentVideoButton.enabled = false;

		view.mediaCaption = AppEventHandler.gameName;
		// Both arrays have the same order; each 00 entry ends with a space and each 01 entry
		// begins with one.
		view.mediaMessage00 = new string[] { "I scored ", "I dived " };
		view.mediaMessage01 = new string[] { " points in " + AppEventHandler.gameName + "! Can you beat me?",
			" metres deep in " + AppEventHandler.gameName + "!" };
		view.gamesBetweenAds = 3;

		Button("replay", go.transform, 0, -3, Show(buttons, ViewManager.ViewNames.gameplay));
		Button("home", go.transform, -1.5f, -4, Show(buttons, ViewManager.ViewNames.mainmenu));
		Button("shop", go.transform, 0, -4, Show(buttons, ViewManager.ViewNames.shop));
		Button("share", go.transform, 1.5f, -4, new EventDelegate(view, "ShareMedia"));
		return view;
	}

	/// <summary>
	/// The options drop-down drawn over the main menu: the options button opens a background
	/// (TweenHeight) and scales in the option icons (TweenScale) one by one.
	/// </summary>
	public static DropDownView BuildDropDown(Transform parent)
	{
		GameObject go = ViewObject("dropdown", parent);
		DropDownView view = go.AddComponent<DropDownView>();
		// The drop-down is compatible with the main menu, which it is drawn over.
		SetView(view, ViewManager.ViewNames.dropdown, ViewManager.ViewNames.mainmenu);
		DropDown drop = go.AddComponent<DropDown>();
		view.dropDown = drop;

		// Local heights are in widget pixels: the background hangs down from the options button and
		// the icons sit below it, 100 apart.
		GameObject background = Obj("dropdownbackground", go.transform, 0, 0);
		UISprite backSprite = background.AddComponent<UISprite>();
		// The background starts at 60 and its tween grows it to 460 over 0.3; the Android height
		// repeats that 460.
		backSprite.height = 60;
		drop.backgrounTween = background.AddComponent<TweenHeight>();
		drop.backgrounTween.from = 60;
		drop.backgrounTween.to = 460;
		drop.backgrounTween.duration = 0.3f;
		drop.backgrounTween.enabled = false;
		drop.backgrounAndroidHeight = 460;

		// The options button sits at the drop-down's origin; its rotation tween turns it to -90
		// about z.
		UIButton options = Button("options", go.transform, 0, 0, new EventDelegate(drop, "OnOptionsClicked"));
		drop.optionIcon = options.gameObject.AddComponent<TweenRotation>();
		drop.optionIcon.to = new Vector3(0, 0, -90);
		drop.optionIcon.duration = 0.3f;
		drop.optionIcon.enabled = false;

		UIButton sound = Button("sound", go.transform, 0, 0, new EventDelegate(view, "SwitchAudio"));
		view.soundOnSprite = Obj("soundon", sound.transform, 0, 0).AddComponent<UISprite>();
		view.soundOffSprite = Obj("soundoff", sound.transform, 0, 0).AddComponent<UISprite>();
		// Only the sound-on sprite starts active; the off sprite is hidden.
		view.soundOffSprite.gameObject.SetActive(false);
		UIButton restore = Button("restore", go.transform, 0, 0, new EventDelegate(view, "RestorePurchases"));
		UIButton rate = Button("rate", go.transform, 0, 0, new EventDelegate(view, "RateUs"));
		UIButton boards = Button("leaderboards", go.transform, 0, 0, new EventDelegate(view, "ShowLeaderBoards"));
		UIButton[] icons = { sound, restore, rate, boards };
		drop.optionsIcons = new TweenScale[icons.Length];
		// Icon i goes to y = -100 * (i + 1): sound at -100, restore at -200, rate at -300,
		// leaderboards at -400, each at scale zero until its tween grows it to one over 0.2.
		for (int i = 0; i < icons.Length; i++)
		{
			icons[i].transform.localPosition = new Vector3(0, -100 * (i + 1), 0);
			icons[i].transform.localScale = Vector3.zero;
			TweenScale tween = icons[i].gameObject.AddComponent<TweenScale>();
			tween.from = Vector3.zero;
			tween.to = Vector3.one;
			tween.duration = 0.2f;
			tween.enabled = false;
			drop.optionsIcons[i] = tween;
		}
		return view;
	}

	public static CrossPromoView BuildCrossPromo(Transform parent)
	{
		GameObject go = ViewObject("crosspromo", parent);
		CrossPromoView view = go.AddComponent<CrossPromoView>();
		SetView(view, ViewManager.ViewNames.crosspromo, ViewManager.ViewNames.mainmenu);
		CrossPromotionController cross = go.AddComponent<CrossPromotionController>();
		// The promo background and the promo button share the same spot at (-2, -4).
		cross.crossPromotionBackground = Obj("promobackground", go.transform, -2, -4).AddComponent<UITexture>();
		UIButton promo = Button("promo", go.transform, -2, -4, new EventDelegate(cross, "OnClickCrossPromotion"));
		cross.iconCrossPromotion = promo.gameObject.AddComponent<UITexture>();
		// One icon, one URL made from AppEventHandler.bundleId and one name are added, so the
		// three lists line up at index 0.
		cross.dummyIconsCrossPromotion.Add(new Texture2D(192, 192));
		cross.dummyUrlsCrossPromotion.Add("market://details?id=" + AppEventHandler.bundleId);
		cross.dummyNamesCrossPromotion.Add(AppEventHandler.gameName);
		return view;
	}

	/// <summary>
	/// A background view is a sprite-only View, compatible with the view it lies behind.
	/// </summary>
	static View Background(string name, Transform parent, ViewManager.ViewNames viewName, ViewManager.ViewNames over)
	{
		GameObject go = ViewObject(name, parent);
		go.AddComponent<UISprite>();
		View view = go.AddComponent<View>();
		SetView(view, viewName, over);
		return view;
	}

	static GameObject ViewObject(string name, Transform parent)
	{
		return Obj(name, parent, 0, 0);
	}

	/// <summary>
	/// Every view is marked inGame; with no compatible names the params array is empty, not null.
	/// </summary>
	static void SetView(View view, ViewManager.ViewNames name, params ViewManager.ViewNames[] compatible)
	{
		view.viewName = name;
		view.inGame = true;
		view.compatibleViews = compatible;
	}

	/// <summary>
	/// The inspector's ButtonsController.ActivateView entry with its view-name argument.
	/// </summary>
	static EventDelegate Show(ButtonsController buttons, ViewManager.ViewNames name)
	{
		// The anonymous delegate captures buttons and name, so each call keeps its own view name
		// and is bound at compile time, unlike the name-based delegates.
		return new EventDelegate(delegate { buttons.ActivateView(name); });
	}

	/// <summary>
	/// A button: sprite, UIButton with its onClick, and the click bounce (a TweenScale that
	/// GUIButtonEvents plays forward and then back).
	/// </summary>
	public static UIButton Button(string name, Transform parent, float x, float y, EventDelegate onClick)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<UISprite>();
		UIButton button = go.AddComponent<UIButton>();
		// The given click delegate is the only entry added to onClick here; BuildUI adds a second
		// one to the main menu's shop button.
		button.onClick.Add(onClick);
		TweenScale bounce = go.AddComponent<TweenScale>();
		bounce.from = Vector3.one;
		bounce.to = new Vector3(1.15f, 1.15f, 1);
		bounce.duration = 0.1f;
		bounce.enabled = false;
		// GUIButtonEvents gets the bounce as its only click tween: 1 to 1.15 over 0.1, disabled
		// until played.
		go.AddComponent<GUIButtonEvents>().onClickTweens = new UITweener[] { bounce };
		return button;
	}

	public static UILabel Label(string name, Transform parent, float x, float y, string text)
	{
		UILabel label = Obj(name, parent, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	#endregion

	#region Helpers

	static GameObject Obj(string name, Transform parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			// The parent is set first and then localPosition, so x and y are always relative to
			// the parent; unparented objects use them as world coordinates, and z is always 0.
			go.transform.SetParent(parent);
		}
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static Transform Wall(string name, float width, float height)
	{
		GameObject go = Obj(name, null, 0, 0);
		// A wall is nothing but a box collider of the given size, with no sprite.
		go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return go.transform;
	}

	static SpriteRenderer Sprite(GameObject go, float width, float height)
	{
		SpriteRenderer sprite = go.AddComponent<SpriteRenderer>();
		// Only the size is set; no sprite asset is assigned.
		sprite.size = new Vector2(width, height);
		return sprite;
	}

	static ParticleSystem Particles(string name, Transform parent, float x, float y, float duration)
	{
		ParticleSystem ps = Obj(name, parent, x, y).AddComponent<ParticleSystem>();
		ps.duration = duration;
		// Emission starts off, so a particle system stays quiet until something turns it on.
		ps.enableEmission = false;
		return ps;
	}

	/// <summary>
	/// A blank clip standing for the sound asset of that name.
	/// </summary>
	static AudioClip Clip(string name, float length)
	{
		// The clip carries just a name and a length in seconds.
		return new AudioClip(name, length);
	}

	#endregion
}
