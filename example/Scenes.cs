// The engine's part that a Unity scene file would hold: the game's scenes built in code from the real components of src/,
// their fields wired as the scripts expect. No art: plain objects with their colliders, widgets and sounds.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Masks built from this layer (1 &lt;&lt; 8 = 256) are used by the ground checks and the
	/// skier's touch. In this file only the Floor object is put on it.
	/// </summary>
	public const int FloorLayer = 8;

	/// <summary>
	/// Intro and Trailer share one builder; the flag picks the camera script.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("Start", BuildStart);
		Host.RegisterScene("Game", BuildGame);
		Host.RegisterScene("Intro", () => BuildIntro(false));
		Host.RegisterScene("Trailer", () => BuildIntro(true));
	}

	/// <summary>
	/// SetParent with worldPositionStays false, then a local position, so x, y and z are relative
	/// to the parent, or world coordinates when there is none.
	/// </summary>
	static GameObject New(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The setter runs right after AddComponent, so a field set here holds from the moment the
	/// builder returns. The component is returned so calls can be nested.
	/// </summary>
	static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		return c;
	}

	static BoxCollider Box(GameObject go, float sx, float sy, float sz, bool trigger = false)
	{
		// The centre is raised by half the height, so the box rests on the object's origin. For
		// example, Box(tree, 1.5, 6, 1.5) spans y 0 to 6.
		return Add<BoxCollider>(go, b => { b.size = new Vector3(sx, sy, sz); b.center = new Vector3(0, sy / 2, 0); b.isTrigger = trigger; });
	}

	/// <summary>
	/// A clip with a name and nothing else.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Takes a component, usually a Transform, sets its GameObject's tag, and hands the same
	/// component back for chaining.
	/// </summary>
	static T Tag<T>(T go, string tag) where T : Component { go.tag = tag; return go; }

	static UILabel Label(string name, Transform parent) { return Add<UILabel>(New(name, parent)); }
	static UISprite Sprite(string name, Transform parent, string sprite = "") { return Add<UISprite>(New(name, parent), s => s.spriteName = sprite); }

	/// <summary>
	/// Fades 0 to 1 over 0.5 s. It is left disabled unless playing, so another script starts it.
	/// </summary>
	static TweenAlpha Fade(GameObject go, bool playing = false)
	{
		return Add<TweenAlpha>(go, t => { t.from = 0; t.to = 1; t.duration = 0.5f; t.enabled = playing; });
	}

	/// <summary>A screen: a widget at alpha 0 whose tween fades it in (Show) and out (Hide).</summary>
	static GUIScreenSwitcher ScreenOf(string name, Transform parent)
	{
		// Every screen starts hidden at alpha 0; the loader raises its own alpha afterwards.
		GameObject go = New(name, parent);
		Add<UISprite>(go, s => s.alpha = 0);
		TweenAlpha tween = Fade(go);
		return Add<GUIScreenSwitcher>(go, s => s.ShowAnimation = tween);
	}

	/// <summary>A pool whose spawners skip a null spawn: once it runs out it stops spawning, leaving the copies in use alone.</summary>
	static SmartPool Pool(Transform parent, string name, GameObject prefab, int size, PoolExceededMode mode = PoolExceededMode.StopSpawning)
	{
		// The prefab passes through Host.Prefab, and the pool gets the returned object. Chunks and
		// ammo pass ReUse instead of the default.
		return Add<SmartPool>(New("Pool " + name, parent), p => { p.poolName = name; p.prefab = Host.Prefab(prefab); p.size = size; p.exceededMode = mode; });
	}

	static void BuildStart()
	{
		// The Start scene holds only ShowGame.
		Add<ShowGame>(New("ShowGame"));
	}

	/// <summary>The intro: a camera walks its path toward the hero, the clock ticks, the loader plays and loads the Game.</summary>
	static void BuildIntro(bool trailer)
	{
		// The trailer's camera comes down from above; its tracking starts once it is below y = -14.
		float y = trailer ? -17 : 0;
		// With y = 0 the nodes are (0,5,30), (0,3,15) and (0,2,6). For the trailer, y = -17 gives
		// (0,56,30), (0,-14,15) and (0,-15,6), a drop from high above down to the hero's level.
		Add<iTweenPath>(New("Path"), p => { p.pathName = "intro"; p.nodes = new List<Vector3> { new Vector3(0, 5 - 3 * y, 30), new Vector3(0, 3 + y, 15), new Vector3(0, 2 + y, 6) }; });
		GameObject hero = New("Frank", null, 0, y, 0);
		// Turned 180° about y, so the hero faces along -z.
		hero.transform.rotation = Quaternion.Euler(0, 180, 0);
		Add<Animator>(hero, a => a.state = "Walk2");
		GameObject bomb = New("Bomb", null, 1, y, -2);
		GameObject clock = New("reloj");
		// The clock doubles in size once its disabled tween is started.
		Add<TweenScale>(clock, t => { t.from = Vector3.one; t.to = Vector3.one * 2; t.enabled = false; });
		GameObject rig = New("IntroRig", null, 0, 5, 30);
		GameObject cam = New("Camera", rig.transform);
		Add<Camera>(cam);
		GameObject camIntro = New("CameraIntro", null, 3, 2 + y, 5);
		Add<Camera>(camIntro);
		Add<AudioSource>(clock);
		TweenVolume tick = Add<TweenVolume>(clock, t => { t.from = 0; t.to = 1; t.enabled = false; });
		GameObject wind = New("Wind");
		Add<AudioSource>(wind);
		TweenVolume windVolume = Add<TweenVolume>(wind, t => { t.from = 0; t.to = 1; });
		GameObject loader = New("Loader");
		Add<UISprite>(loader, s => s.alpha = 0);
		// The loading screen is handed over as a prefab.
		GoToNewScene go = Add<GoToNewScene>(loader, g => { g.sceneName = "Game"; g.loadingScreen = Host.Prefab(New("LoadingScreen")); });
		// When the fade-in ends, the GoToScene message goes back to the loader object itself,
		// where GoToNewScene sits.
		Add<TweenAlpha>(loader, t => { t.from = 0; t.to = 1; t.enabled = false; t.eventReceiver = loader; t.callWhenFinished = "GoToScene"; });
		// The trailer gets an extra, initially inactive after-camera and returns early. The tick,
		// wind and loader built above are left unwired in that branch.
		if (trailer)
		{
			GameObject after = New("CameraAfter", null, 0, 10, 10);
			Add<Camera>(after);
			after.SetActive(false);
			Add<trailer>(rig, t => { t.objective = hero; t.bomb = bomb; t.camara = cam; t.camaraintro = camIntro; t.camerafter = after; t.walkSpeed = 1; });
			return;
		}
		// Only IntroCamera receives the tick and wind volume tweens and the loader.
		Add<IntroCamera>(rig, i => { i.tickVolume = tick; i.windVolume = windVolume; i.loaderGUI = loader; i.objective = hero; i.bomb = bomb; i.camara = cam; i.camaraintro = camIntro; i.walkSpeed = 1; });
	}

	/// <summary>The Game scene: the skier at the top of the slope, the home screen, the store, the HUD and the pools.</summary>
	static void BuildGame()
	{
		Add<GameDataLoader>(New("GameDataLoader"));

		// The world singleton first: the other scripts read GlobalStuff.instance in their Awake.
		GameObject global = New("GlobalStuff");
		// Room for 20 chunk coordinates.
		GlobalStuff gs = Add<GlobalStuff>(global, g => { g.chunkCoord = new Vector3[20]; g.ultraDynamiteClip = Clip("ultra-dynamite"); g.bought = Clip("bought"); g.select = Clip("select"); });
		// The name generator is both added to the GlobalStuff object and stored on it.
		gs.cityNamesGenerator = Add<CityNamesGenerator>(global, c => c.cityNames = new[] { "Val Blanca", "Pic Gris", "Coll Fred", "Bosc Alt" });
		Add<WindChagner>(global);
		Add<AchievementsCheck>(global);
		Add<SpawnChunks>(global);
		Add<TargetFramerate>(global);
		Add<SetTargetFPS>(global);

		// Audio: the sound tracks and the music, whose volume fades in and out with the scene.
		GameObject audio = New("Audio");
		Add<MonophonicTracks>(audio);
		GameObject music = New("Music", audio.transform);
		AudioSource track = Add<AudioSource>(music, a => a.loop = true);
		AudioLowPassFilter lpf = Add<AudioLowPassFilter>(music);
		// tracks, lpfs and smoothCutoff are parallel arrays matched by index, here one entry each.
		Add<BgMusicTracks>(audio, b => { b.tracks = new[] { track }; b.lpfs = new[] { lpf }; b.smoothCutoff = new[] { 1f }; });
		Add<TweenVolume>(music, t => { t.from = 0; t.to = 1; t.enabled = false; });
		Add<VolumeFader>(music);

		// The box is 200000 wide and centred on (0,-1,-90000). It spans z from -190000 to 10000,
		// and its top face is at y 0 (centre -1, half height 1).
		GameObject floor = New("Floor", null, 0, -1, -90000);
		floor.layer = FloorLayer;
		Add<BoxCollider>(floor, b => b.size = new Vector3(200000, 2, 200000));
		Add<MeshRenderer>(floor);
		Add<SetTextureScale>(floor, s => s.size = 100);

		// Order matters. BuildSkier sets gs.skierProperties, which BuildCamera writes into. It
		// also finds the "Audio" object built above, as BuildGUI does.
		GameObject skier = BuildSkier(gs);
		BuildCamera(gs, skier);
		BuildGUI(gs, skier);
		BuildPools();
		BuildScenery();
	}

	static GameObject BuildSkier(GlobalStuff gs)
	{
		// Tag works on the Transform and returns it; .gameObject takes the object back.
		GameObject skier = Tag(New("Skier").transform, "Player").gameObject;
		gs.skier = skier;
		gs.skierTransform = skier.transform;
		Add<Rigidbody>(skier, r => r.mass = 5);
		// Centre 0.6 with height 1.6 spans y -0.2 to 1.4, so the collider reaches 0.2 below the
		// skier's origin.
		Add<BoxCollider>(skier, b => { b.size = new Vector3(1, 1.6f, 1); b.center = new Vector3(0, 0.6f, 0); });
		Add<AudioSource>(skier, a => a.loop = true);
		Add<OnIceSound>(skier);
		// The ground probe sits 0.15 below the origin, inside the collider's lower edge, and
		// checks only the floor layer.
		GameObject floorCheck = New("FloorCheck", skier.transform, 0, -0.15f, 0);
		GroundCheck ground = Add<GroundCheck>(skier, g => { g.floorCheck = floorCheck.transform; g.layerMask = 1 << FloorLayer; });
		// The one physics component is shared with the animations, the ski trace and the spray
		// particles below.
		SkierPhysicsProperties physics = gs.skierPhysicsProperties = Add<SkierPhysicsProperties>(skier);
		gs.skierProperties = Add<SkierProperties>(skier);
		SkierTouch touch = gs.skierTouch = Add<SkierTouch>(skier, t => t.layerMaskFloor = 1 << FloorLayer);
		Add<FakeSlope>(skier, f => f.slopeSpeed = 10);
		Add<ApplyGravity>(skier);
		Add<SkierHistory>(skier);
		Add<ForceFloorTopPosition>(skier);
		// Five explosion prefabs, ranges 8, 10, 12, 16 and 25, in this array order.
		Add<SkierWeaponManager>(skier, w => w.shootExplosionPrefabs = new[] { Explosion("Slingshot", 8), Explosion("WateringCan", 10), Explosion("Pistol", 12), Explosion("Shotgun", 16), Explosion("Bazooka", 25) });

		GameObject graphic = New("Graphic", skier.transform);
		Add<Animator>(graphic);
		// skier.rigidbody is the Rigidbody added above.
		Add<AnimationsFromPhysics>(graphic, a => { a.brazeoSound = Clip("brazeo"); a.myGroundCheck = ground; a.myTouch = touch; a.myRigidbody = skier.rigidbody; a.skierPhysicsProperties = physics; });
		GameObject trace = New("SkiTrace", skier.transform);
		Add<LineRenderer>(trace);
		Add<SkiTrace>(trace, t => { t.skierPhysics = physics; t.groudCheck = ground; });
		Add<AnimatedUVs>(trace);
		GameObject spray = New("SkiSpray", skier.transform);
		Add<ParticleSystem>(spray);
		Add<ActivateSkiParticles>(spray, a => { a.groundCheck = ground; a.skierPhysicsProperties = physics; });

		// The launch: the start explosions are switched on by StartJumpAnimations.
		GameObject blast1 = New("StartExplosion1", null, 0, 0, 3);
		// Both start explosions are built inactive, so nothing goes off when the scene loads. The
		// second also carries an 8 s DestroyDelayed.
		Add<ExplodePacos>(blast1, e => e.weaponRange = 30);
		Add<ExplodePacosOnInit>(blast1);
		Add<ParticleSystem>(blast1);
		blast1.SetActive(false);
		GameObject blast2 = New("StartExplosion2", null, 2, 0, 4);
		Add<ParticleSystem>(blast2);
		Add<TriggerEmissionOnEnable>(blast2);
		Add<DestroyDelayed>(blast2, d => d.delay = 8);
		blast2.SetActive(false);
		// GameObject.Find("Audio") needs the Audio object created earlier in BuildGame.
		Add<StartJumpAnimations>(New("StartJump"), s => { s.BgMusic = GameObject.Find("Audio"); s.explosion1 = blast1; s.explosion2 = blast2; s.explosionClip = Clip("explosion"); s.skierGraphic = graphic; });
		return skier;
	}

	/// <summary>An explosion: blows up the followers in range, sounds, vibrates, then goes.</summary>
	static GameObject Explosion(string name, float range)
	{
		// Each call builds and registers its own prefab, so each Paco built makes a SecondChance
		// explosion of its own.
		GameObject go = New(name);
		Add<ExplodePacos>(go, e => e.weaponRange = range);
		Add<ExplosionDespawn>(go, e => e.delay = 1);
		Add<ExplodeSoundFX>(go, e => e.soundFX = Clip(name));
		Add<TriggerVibrationOnInit>(go);
		Add<WeaponProperties>(go, w => w.type = name);
		// The particle child gets a ParticleSystemExploder next to its ParticleSystem.
		Add<ParticleSystem>(New("Particles", go.transform)).gameObject.AddComponent<ParticleSystemExploder>();
		return Host.Prefab(go);
	}

	static void BuildCamera(GlobalStuff gs, GameObject skier)
	{
		GameObject root = New("Cameras");
		// The camera rig starts 3 up and 10 behind the origin in z, looking down the slope toward
		// (0,1,-10).
		GameObject holder = New("CameraHolder", root.transform, 0, 3, 10);
		GameObject cam = Tag(New("Main Camera", holder.transform).transform, "MainCamera").gameObject;
		cam.transform.LookAt(new Vector3(0, 1, -10));
		gs.mainCamera = cam;
		Add<Camera>(cam, c => c.farClipPlane = 300);
		// Two frustum testers: the main camera (far plane 300) and a wider, deeper outer camera
		// (90° field of view, far plane 420) that is its child.
		gs.pointInFrustrumPlanesIn = Add<PointInFrustumPlanes>(cam);
		GameObject outer = New("OuterCamera", cam.transform);
		Add<Camera>(outer, c => { c.fieldOfView = 90; c.farClipPlane = 420; });
		gs.pointInFrustrumPlanesOut = Add<PointInFrustumPlanes>(outer);
		// Three framings farther back and higher in turn: zoom in (6 up, 16 back), jump (10, 26)
		// and zoom out (14, 34).
		Add<FollowObjectPosition>(cam, f => { f.zoomInTransform = Marker("ZoomIn", 0, 6, 16); f.zoomOutTransform = Marker("ZoomOut", 0, 14, 34); f.zoomJumpTransform = Marker("ZoomJump", 0, 10, 26); });
		Add<CameraManager>(cam);
		Add<TweenTransform>(cam, t => { t.enabled = false; t.duration = 2; });
		Add<ChangeBg>(cam, c => c.newBg = new Color(0.6f, 0.8f, 1f));
		// Written into the skier's properties, which BuildSkier must have set first.
		gs.skierProperties.cameraShaker = Add<CameraShaker>(cam);
		Add<BlurEffect>(cam);
		Add<BlurEffectSwitcher>(cam);
		Add<TwirlEffect>(cam);
		Add<TwirlEffectSwitch>(cam);
		// A child of the skier, 30 up and 25 back, so it moves with the skier and keeps looking at
		// it.
		GameObject end = Tag(New("EndCameraTransform", skier.transform, 0, 30, 25).transform, "EndCameraTransform").gameObject;
		end.transform.LookAt(skier.transform);
	}

	/// <summary>A camera framing placed behind and above the skier, looking down the slope.</summary>
	static Transform Marker(string name, float x, float y, float z)
	{
		GameObject go = New(name, null, x, y, z);
		// It looks at a point as far ahead as it stands behind. ZoomIn at z = 16 looks at
		// (0,0,-16).
		go.transform.LookAt(new Vector3(0, 0, -z));
		return go.transform;
	}

	static void BuildGUI(GlobalStuff gs, GameObject skier)
	{
		Transform ui = New("UI Root").transform;
		GUIManager gui = Add<GUIManager>(ui.gameObject, g => g.reloadAmmoFX = Clip("reload-ammo"));

		// The loader: both loaders sit in it; TimesPlayedSingleton keeps the big one for the first play.
		GUIScreenSwitcher loader = gui.loaderSwitcher = ScreenOf("Loader", ui);
		// The game opens behind a visible loader. Its tween's end sends TweenFinished to the
		// loader object.
		loader.GetComponent<UISprite>().alpha = 1;
		Add<FinishLoadScene>(loader.gameObject);
		Add<AdaptLoader>(loader.gameObject);
		TweenAlpha loaderFade = loader.GetComponent<TweenAlpha>();
		loaderFade.eventReceiver = loader.gameObject;
		loaderFade.callWhenFinished = "TweenFinished";
		gui.loaderMegoSwitcher = ScreenOf("LoaderMego", loader.transform);
		GameObject standard = Sprite("LoaderStandard", loader.transform).gameObject;
		Add<FillUISprite>(Sprite("Bar", loader.transform).gameObject, f => { f.showAtStart = true; f.duration = 1; });
		// Both loaders are handed to TimesPlayedSingleton, which lives outside the UI root.
		Add<TimesPlayedSingleton>(New("TimesPlayed"), t => { t.loaderMego = gui.loaderMegoSwitcher.gameObject; t.loaderStandar = standard; });

		GUIScreenSwitcher home = gui.homeSwitcher = ScreenOf("Container Home", ui);
		GUIScreenSwitcher store = ScreenOf("Container Store", ui);
		Transform h = home.transform;
		Add<CoinsRefresh>(Label("Coins", h).gameObject);
		// Created under the loader; ReparentToHomeContainer is given the home screen as its new
		// parent.
		GameObject logo = Sprite("Logo", loader.transform, "logo").gameObject;
		Add<ReparentToHomeContainer>(logo, r => r.newParent = home.gameObject);
		// Play, Replay, Back, Home and AudioOff get a bare UIButton after their click script and
		// no sprite.
		Add<StartGameOnClick>(New("Play", h), s => s.HomeSwitcher = home).gameObject.AddComponent<UIButton>();
		GameObject storeButton = Sprite("Store", h).gameObject;
		UIButton storeUIButton = Add<UIButton>(storeButton);
		Add<ShowStoreOnclick>(storeButton, s => { s.HomeSwitcher = home; s.StoreSwitcher = store; s.marker = Sprite("Badge", h); s.markerLabel = Label("BadgeLabel", h); });
		// Finds the Audio object built earlier in BuildGame.
		Add<DisableAudioOnClick>(New("AudioOff", h), d => d.objectsToDisable = new[] { GameObject.Find("Audio") }).gameObject.AddComponent<UIButton>();
		// Only the store button is listed on the home screen.
		home.buttons = new[] { storeUIButton };

		Transform s = store.transform;
		Add<BackToHomeOnClick>(New("Back", s), b => { b.HomeSwitcher = home; b.StoreSwitcher = store; }).gameObject.AddComponent<UIButton>();
		Add<ShowNewGUIContainer>(New("Home", s), b => { b.FromSwitcher = store; b.ToSwitcher = home; }).gameObject.AddComponent<UIButton>();
		GoogleAnalyticsV3 analytics = Add<GoogleAnalyticsV3>(New("GoogleAnalytics"));
		Transform grid = New("Grid", s).transform;
		// Two rows: five weapons with ids 0 to 4, then four upgrades with ids 0 to 3.
		for (int kind = 0; kind < 2; kind++)
		{
			Transform row = New(kind == 0 ? "Weapons" : "Upgrades", grid).transform;
			for (int id = 0; id < (kind == 0 ? 5 : 4); id++) Item(row, id, kind == 0, analytics);
		}

		GUIScreenSwitcher gaming = gui.gamingSwitcher = ScreenOf("Container Gaming", ui);
		Transform g = gaming.transform;
		gui.distanceLabel = Label("Distance", g);
		GameObject weapon = Sprite("Weapon", g).gameObject;
		UISprite icon = Sprite("WeaponIcon", weapon.transform);
		TweenScale pop = Add<TweenScale>(icon.gameObject, t => { t.from = Vector3.one * 1.5f; t.enabled = false; });
		// The weapon widget gets an icon that pops from 1.5 scale and three bullet sprites,
		// numbered 1 to 3.
		Add<WeaponGUIRefresh>(weapon, w => { w.sprite = icon; w.s1 = Bullet(weapon.transform, 1); w.s2 = Bullet(weapon.transform, 2); w.s3 = Bullet(weapon.transform, 3); w.weaponSpriteAnimation = pop; });
		GameObject tap = Sprite("TapHint", g, "tap").gameObject;
		// Starts inactive. Program tells shown from hidden by whether GameObject.Find sees it.
		tap.SetActive(false);
		Add<SwitchTap>(g.gameObject, t => t.tapInstruction = tap);
		Add<SlideTutorial>(skier, t => t.slideTutorial = ScreenOf("SlideTutorial", ui));

		// The end screen's TotalMeters and Money labels are read by name in Program.Watch.
		GUIScreenSwitcher busted = gui.bustedSwitcher = ScreenOf("Container Busted", ui);
		Transform b = busted.transform;
		gui.totalMetersLabel = Label("TotalMeters", b);
		Add<AnimateOnPlayMessage>(gui.totalMetersLabel.gameObject, a => a.tick = Clip("tick"));
		gui.moneyMeters = Label("Money", b);
		Add<AnimateOnPlayMessage>(gui.moneyMeters.gameObject, a => a.mts = false);
		// The stamp shrinks from three times its size to normal.
		Add<ScaleLerp>(New("Stamp", b), l => { l.from = Vector3.one * 3; l.to = Vector3.one; });
		Add<TriggerParticles>(Add<ParticleSystem>(New("Confetti", b)).gameObject);
		Add<ReloadSceneOnClick>(New("Replay", b)).gameObject.AddComponent<UIButton>();

		// The messagebox is built as a template, hidden at alpha 0 with its fade already playing
		// and a delay of 3, then registered below as the manager's prefab.
		GameObject box = New("Messagebox", ui);
		Add<UISprite>(box, x => x.alpha = 0);
		Add<ReverseTweenAndDestroy>(box, r => { r.showTween = Fade(box, true); r.delay = 3; });
		// Program.Watch reads the Title and Text children by these names.
		Label("Title", box.transform);
		Label("Text", box.transform);
		Sprite("Icon", box.transform);
		Add<MessageboxManager>(New("Messageboxes", ui), m => m.messageboxPrefab = Host.Prefab(box));

		// The ammo generator starts disabled, with spread 8.
		gui.ammoGenerator = Add<RandomElementsGenerator>(New("AmmoGenerator"), r => { r.enabled = false; r.spread = 8; });
	}

	static UISprite Bullet(Transform parent, int n)
	{
		UISprite s = Sprite("Bullet" + n, parent, "transp");
		// Each bullet grows from zero scale once its tween is started.
		Add<TweenScale>(s.gameObject, t => { t.from = Vector3.zero; t.enabled = false; });
		return s;
	}

	/// <summary>A store item with its four state objects, labels and icon.</summary>
	static void Item(Transform row, int id, bool weapon, GoogleAnalyticsV3 analytics)
	{
		// The name, such as "weapon-2" or "upgrade-0", is what Program.Shop clicks.
		Transform t = New((weapon ? "weapon-" : "upgrade-") + id, row).transform;
		Add<UIButton>(t.gameObject);
		Add<ButtonItem>(t.gameObject, i =>
		{
			i.id = id; i.weapon = weapon; i.googleAnalytics = analytics;
			// Four state objects, one per item status.
			i.disabledPrice = New("DisabledPrice", t); i.disabledNotPrice = New("DisabledNotPrice", t);
			i.enabledUsing = New("EnabledUsing", t); i.enabledNotUsing = New("EnabledNotUsing", t);
			i.price1 = Label("Price1", t); i.price2 = Label("Price2", t);
			i.nameLabel = Label("Name", t); i.descriptionLabel = Label("Description", t); i.sprite = Sprite("Icon", t);
		});
	}

	static void BuildPools()
	{
		Transform pools = New("Pools").transform;
		GameObject chunk = New("Chunk");
		// Elements appear where the noise falls in the narrow band 0.58 to 0.62.
		Add<GenerateElementsWithPerlin>(chunk, g => { g.perlinThresholdMin = 0.58f; g.perlinThresholdMax = 0.62f; });
		// Every name here has a pool of the same name built below. Tree, Horse, Ramp and Ammo do
		// not, and Ramp is named to SpawnCasualRamp instead.
		string[] generic = { "Paco", "House", "Lake", "Tire", "Tent", "Horses", "PacoHistory", "Deer", "Mound", "Tank", "Snowbank", "BigRamp", "CitySign", "Yeti", "Concert" };
		Add<GenerateGenericElements>(chunk, g => { g.poolNames = generic; g.sections = 10; });
		Add<SpawnCasualRamp>(chunk, c => c.pools = new[] { "Ramp" });
		Add<DespawnChunk>(chunk);
		// A chunk despawns past a z threshold of 400.
		Add<DespawnZThreshold>(chunk, d => d.zThreshold = 400);
		// Twelve chunks, with ReUse, so a thirteenth request recycles one in use.
		Pool(pools, "Chunk", chunk, 12, PoolExceededMode.ReUse);

		// The Tree tag is what Program counts for its world line.
		GameObject tree = Tag(New("Tree").transform, "Tree").gameObject;
		Box(tree, 1.5f, 6, 1.5f);
		// Two snow meshes at heights 4 and 5 sit inside the tree's 6-high box.
		GameObject snow = New("Snow", tree.transform, 0, 4, 0);
		Add<SnowedTree>(tree, t => t.snowElements = new[] { Add<MeshRenderer>(snow), Add<MeshRenderer>(New("Snow2", tree.transform, 0, 5, 0)) });
		Add<TreeShaker>(tree);
		Add<TreeImpactSound>(tree, t => t.impactSounds = new[] { Clip("tree-1"), Clip("tree-2") });
		Add<CountTreeCollision>(tree);
		// Each tree is shifted by up to 2 in x and z, and not in y.
		Add<RandomizePositionOnInit>(tree, r => r.randomMaxVector = new Vector3(2, 0, 2));
		Add<DespawnOutOfFrustrum>(tree);
		// 150 trees; when they run out, spawners skip the spawn.
		Pool(pools, "Tree", tree, 150);

		Pool(pools, "Paco", Paco(false), 8);
		Pool(pools, "PacoHistory", Paco(true), 6);
		Pool(pools, "Horse", Horse(), 70);
		Pool(pools, "Horses", Element("Horses", 10, g => Add<SpawnHorses>(g)), 2);

		// Houses are solid 8×6×8 boxes tagged DamageInCollision.
		Pool(pools, "House", Element("House", 8, g =>
		{
			Tag(Box(g, 8, 6, 8), "DamageInCollision");
			Add<CountHouseCollision>(g);
			Add<SoundEffectOnPlayerCollide>(g, e => e.onPlayerCollideSound = Clip("house"));
			Add<InitHouseColliderRotate>(New("Collider", g.transform));
			Add<InitHousePendiente>(New("Roof", g.transform, 0, 6, 0));
		}), 6);
		Pool(pools, "Lake", Element("Lake", 30, g =>
		{
			// The lake is a thin 30×0.5×30 trigger, so the skier passes over it instead of hitting
			// it.
			Box(g, 30, 0.5f, 30, true);
			Add<AudioSource>(g);
			Add<IceCollider>(g);
			Add<IceCounter>(g);
			GameObject boat = New("Boat", g.transform);
			Add<ShowBoat>(g, s => s.boat = boat);
		}), 4);
		Pool(pools, "Tire", Element("Tire", 3, g =>
		{
			Box(g, 3, 2, 3, true);
			Add<AudioSource>(g);
			// The tire's scale tween starts at 1.3 and is left disabled.
			Add<TirePush>(g, t => { t.pinballSounds = new[] { Clip("pinball") }; t.forceAmplifier = 2500; t.tweenScale = Add<TweenScale>(g, s => { s.from = Vector3.one * 1.3f; s.enabled = false; }); });
		}), 6);
		Pool(pools, "Tent", Body("Tent", g => Add<CountTentCollision>(g)), 6);
		Pool(pools, "Deer", Body("Deer", g => { Add<CountDeerCollision>(g); Add<CountAnimalCollision>(g); }), 6);
		Pool(pools, "Mound", Element("Mound", 8, g => Add<ActivateRandomMound>(g, m => m.mounds = new[] { Mound(g, 4), Mound(g, 8) })), 4);
		// The tank's trigger (4×3×6) sits on a child and carries its own range-30 explosion
		// prefab.
		Pool(pools, "Tank", Element("Tank", 6, g => Add<ExplodeTankTrigger>(New("Trigger", g.transform), e => { Box(e.gameObject, 4, 3, 6, true); e.explosionPrefab = Explosion("TankExplosion", 30); })), 3);
		Pool(pools, "Snowbank", Element("Snowbank", 10, g => { Box(g, 10, 1, 4, true); Add<Decelerator>(g); }), 3);
		Pool(pools, "BigRamp", Element("BigRamp", 10, g => { Box(g, 10, 2, 6, true); Add<VelocityTrigger>(g); }), 2);
		Pool(pools, "CitySign", Element("CitySign", 4, g => { Box(g, 4, 4, 1, true); Add<TextMesh>(g); Add<CityName>(g); Add<DespawnOnClick>(g); }), 2);
		Pool(pools, "Yeti", Body("Yeti", g =>
		{
			// The yeti's animation has a single clip named "run".
			Add<Animation>(g).AddClip(new AnimationClip { name = "run" }, "run");
			Add<YetiCollision>(g);
			Add<DespawnAfterSeconds>(g, d => d.seconds = 30);
		}), 1);
		Pool(pools, "Concert", Element("Concert", 40, g =>
		{
			Box(g, 40, 5, 40, true);
			// The concert's audio starts silent.
			Add<AudioSource>(g, a => a.volume = 0);
			Add<CrowdSound>(g);
			Add<ChangeLightColor>(New("Light", g.transform, 0, 8, 0), l => { Add<Light>(l.gameObject); l.colors = new[] { Color.red, Color.blue, Color.green }; });
		}), 1);
		// Ramps and ammo use Passed, not Element, so they have no view points. Their
		// DespawnZThreshold keeps its own default, not the chunk's 400.
		Pool(pools, "Ramp", Passed("Ramp", g =>
		{
			Box(g, 6, 1, 6, true);
			Add<ChangePlayerVelocityOnTrigger>(g, c => c.clip = Clip("ramp"));
			Add<InitResetTransform>(g);
		}), 3);
		Pool(pools, "Ammo", Passed("Ammo", g =>
		{
			// A 12×8×12 trigger tagged Ammo, the tag Program.Steer searches for.
			Tag(Box(g, 12, 8, 12, true), "Ammo");
			Add<SelfRotate>(New("Box", g.transform, 0, 1, 0), r => r.vel = new Vector3(0, 90, 0));
			Add<TapAllwaysVertical>(New("TapMarker", g.transform, 0, 3, 0));
		}), 4, PoolExceededMode.ReUse);
	}

	/// <summary>A generated element that goes back to the pool once out of view: its points stand on the edges of its size,
	/// at the corners and midpoints, so one of them is in view while the skier is on it.</summary>
	static GameObject Element(string name, float size, Action<GameObject> build)
	{
		GameObject go = New(name);
		build(go);
		List<Transform> points = new List<Transform>();
		// A 3×3 grid without its centre gives 8 points. For size 8 they sit at -4, 0 and +4 on x
		// and z.
		for (int i = -1; i <= 1; i++)
			for (int j = -1; j <= 1; j++)
				if (i != 0 || j != 0) points.Add(New("P", go.transform, i * size / 2, 0, j * size / 2).transform);
		// Added after build, so the points exist when the component is set.
		Add<DespawnOutOfFrustrumPoints>(go, d => d.Points = points.ToArray());
		return go;
	}

	/// <summary>A generated element that lies ahead beyond the view: it goes back to the pool once the skier has passed it.</summary>
	static GameObject Passed(string name, Action<GameObject> build)
	{
		GameObject go = New(name);
		build(go);
		Add<DespawnZThreshold>(go);
		return go;
	}

	/// <summary>An element that the skier or a follower knocks flying.</summary>
	static GameObject Body(string name, Action<GameObject> build)
	{
		// The body is an Element of size 2, so its view points sit at ±1. It gets a solid 2×2×2
		// box and a hit sound named after it, then the caller's extras.
		return Element(name, 2, g =>
		{
			Add<Rigidbody>(g);
			Box(g, 2, 2, 2);
			Add<ChokeGenerico>(g, c => c.sound = Clip(name));
			Add<InitResetRigidbody>(g);
			build(g);
		});
	}

	static GameObject Mound(GameObject parent, float size)
	{
		GameObject m = New("Mound" + size, parent.transform);
		// Mounds are solid boxes 1 high, tagged DamageInCollision like houses.
		Tag(Box(m, size, 1, size), "DamageInCollision");
		return m;
	}

	static GameObject Horse()
	{
		// The horse is solid and steered by NavigateToTarget. Its explosion prefab has range 20.
		GameObject horse = Tag(New("Horse").transform, "Horse").gameObject;
		Add<Rigidbody>(horse);
		Box(horse, 1, 1.5f, 2);
		Add<Animator>(horse);
		Add<AutoAnimateNPC>(horse);
		Add<NavigateToTarget>(horse);
		Add<Choke>(horse, c => c.horseClip = Clip("horse"));
		Add<ChokeExplodeHorse>(horse, c => c.explosionPrefab = Explosion("HorseExplosion", 20));
		Add<CountHorseCollision>(horse);
		Add<CountAnimalCollision>(horse);
		Add<InitResetRigidbody>(horse);
		Add<DespawnOutOfFrustrum>(horse);
		return horse;
	}

	/// <summary>A police follower: along the skier's path (history) or turning toward the skier.</summary>
	static GameObject Paco(bool history)
	{
		// Both follower kinds carry the PacoFollower tag, so Program counts them together.
		GameObject paco = Tag(New(history ? "PacoHistory" : "Paco").transform, "PacoFollower").gameObject;
		Add<Rigidbody>(paco, r => r.mass = 5);
		Box(paco, 1, 1.6f, 1);
		// The follower's ground probe is 0.05 below its origin, closer than the skier's 0.15.
		GameObject floorCheck = New("FloorCheck", paco.transform, 0, -0.05f, 0);
		GroundCheck ground = Add<GroundCheck>(paco, g => { g.floorCheck = floorCheck.transform; g.layerMask = 1 << FloorLayer; });
		SkierPhysicsProperties physics = Add<SkierPhysicsProperties>(paco);
		// Slope speed 11, one more than the skier's 10.
		Add<FakeSlope>(paco, f => f.slopeSpeed = 11);
		Add<ChangeSlope>(paco);
		Add<ApplyGravity>(paco);
		if (history) Add<FollowHistory>(paco);
		else Add<FollowPlayer>(paco);
		Add<ExplodePaco>(paco, e => e.explodeSound = Clip("paco"));
		// Each follower carries a range-60 SecondChance explosion prefab and a despawn threshold
		// of 500.
		Add<CheckDistanceToSkier>(paco, c => { c.explosionPrefab = Explosion("SecondChance", 60); c.despawnTreshold = 500; });
		Add<Enemy>(paco);
		Add<InitResetRigidbody>(paco);
		GameObject graphic = New("Graphic", paco.transform);
		Add<Animator>(graphic);
		// Unlike the skier's, this AnimationsFromPhysics gets no touch and no pole-push sound.
		Add<AnimationsFromPhysics>(graphic, a => { a.myGroundCheck = ground; a.myRigidbody = paco.rigidbody; a.skierPhysicsProperties = physics; });
		GameObject halo = New("Halo", paco.transform, 0, 2, 0);
		// The halo is a child of the follower and also follows its transform.
		Add<FollowTransform>(halo, f => f.target = paco.transform);
		Add<HaloPaco>(halo, p => p.HalosStatuses = new[] { New("Red", halo.transform), New("Blue", halo.transform) });
		Add<Baliza>(New("Beacon", halo.transform));
		return paco;
	}

	/// <summary>What stands around the start: removed once the run starts.</summary>
	static void BuildScenery()
	{
		// The props around the start sit under one object, which carries SelfDestroyGameStarted.
		GameObject start = New("StartScenery");
		Add<SelfDestroyGameStarted>(start);
		Add<ChangeSkyColor>(start);
		Add<Animation>(start, a => a.clip = new AnimationClip { name = "flag" });
		Add<AutoplayAnimation>(start);
		Add<Jump>(New("Mascot", start.transform, 3, 0, -4));
		Add<TriggerAudio>(start, t => { t.clip = Clip("welcome"); t.delay = 1; t.track = 5; });
		Add<Gizmo>(start);
		GameObject sky = New("Sky", null, 0, 50, -300);
		Add<MeshRenderer>(sky);
		Add<MoveBg>(sky, m => { m.vel = new Vector2(0.01f, 0.1f); m.amp = 0.05f; });
		GameObject clouds = New("Clouds", sky.transform);
		Add<PerlinNoiseMove>(clouds, p => { p.amplification = new Vector3(10, 2, 0); p.timeScale = 0.1f; });
		Add<PerlinNoiseRotation>(clouds, p => { p.amplification = Vector3.one * 4; p.timeScale = 0.1f; });
		GameObject mountains = New("Mountains", null, -200, 0, -200);
		// The mountains get a fresh, empty TerrainData.
		Add<Terrain>(mountains, t => t.terrainData = new TerrainData());
		Add<TerrainNoise>(mountains);
		GameObject peak = New("Peak");
		Add<DestroyZThreshold>(peak);
		// The peaks and ponds are spawned from prefabs by two noise scripts on the mountains, with
		// different seeds.
		Add<terrainPerlin>(mountains, t => { t.terrain = Host.Prefab(peak); t.xseed = 3.3f; t.yseed = 7.1f; });
		GameObject pond = New("Pond");
		// The pond's only view point is its own position.
		Add<DestroyOutOfFrustrumPoints>(pond, d => d.Points = new[] { pond.transform });
		Add<waterPerlin>(mountains, t => { t.terrain = Host.Prefab(pond); t.xseed = 1.7f; t.yseed = 2.9f; });
	}
}
