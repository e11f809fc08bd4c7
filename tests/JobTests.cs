// One test a job of the game (../shared/JOBS.md), through the example's scenes on the engine stand-in.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Status = ButtonItem.ItemStatus;

public class JobTests : GameTest
{
	/// <summary>
	/// Seeding Random with 1 makes every test draw the same random sequence, so spawner choices and
	/// other random outcomes repeat from run to run.
	/// </summary>
	public JobTests() { UnityEngine.Random.seed = 1; }

	/// <summary>
	/// Read through GlobalStuff.instance on each use, so after Home or Replay reloads the scene
	/// this gives the new instance's skier rather than the one from before the reload.
	/// </summary>
	static Transform Skier { get { return GlobalStuff.instance.skierTransform; } }
	static float Alpha(string name) { return Find<UISprite>(name).alpha; }
	static ButtonItem Item(string name) { return Find<ButtonItem>(name); }
	static string Label(string name) { return Find<UILabel>(name).text; }
	static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	/// <summary>
	/// AudioSource components on the Audio object are taken by index. The tests read index 3 for
	/// hit sounds and index 5 for the welcome clip.
	/// </summary>
	static AudioSource Track(int i) { return Find("Audio").GetComponents<AudioSource>()[i]; }
	static GameObject[] Police() { return GameObject.FindGameObjectsWithTag("PacoFollower"); }
	static float Dist(GameObject go) { return Vector3.Distance(go.transform.position, Skier.position); }

	static string[] Boxes()
	{
		// Only labels named Title count, one per message box. Their order follows the hierarchy,
		// which is why Job09 sorts them before comparing.
		return Find("Messageboxes").GetComponentsInChildren<UILabel>().Where(l => l.name == "Title").Select(l => l.text).ToArray();
	}

	static GameObject[] Active(string pool)
	{
		// The parent-name check keeps only direct children of the pool object. It drops the pool's
		// own transform and anything nested inside an element.
		return Find("Pool " + pool).GetComponentsInChildren<Transform>().Where(t => t.parent.name == "Pool " + pool).Select(t => t.gameObject).ToArray();
	}

	/// <summary>
	/// Ownership alone: the matching "-selected" key is left as it is, so tests that need an item
	/// in use set it separately.
	/// </summary>
	static void Own(params string[] items) { foreach (string i in items) PlayerPrefs.SetInt(i + "-bought", 1); }

	/// <summary>A pooled element set up as the game's spawners do it, at a place.</summary>
	static GameObject Place(string pool, Vector3 at)
	{
		// The position is set once before Init, so Init runs at the intended place. It is set
		// again after Init so the element ends at that place whatever Init did to its position.
		GameObject go = SmartPool.Spawn(pool);
		go.transform.position = at;
		go.BroadcastMessage("Init", SendMessageOptions.DontRequireReceiver);
		go.transform.position = at;
		return go;
	}

	static void Tap(Vector2 at)
	{
		// A press held for 0.04 s and then released counts as a tap. The following 0.1 s lets the
		// release be handled before the caller asserts.
		Host.Press(0, at);
		Run(0.04f);
		Host.Release(0);
		Run(0.1f);
	}

	[Fact]
	public void Job01_SavedCatalogue()
	{
		// A unique temporary file keeps this test's saved prefs apart from earlier runs. The
		// finally block deletes it even when an assertion fails.
		string file = Path.Combine(Path.GetTempPath(), "job01-" + System.Guid.NewGuid() + ".json");
		try
		{
			Host.PrefsFile = file;
			Home();
			ButtonItem w0 = Item("weapon-0");
			Assert.Equal(new[] { "slingshot", "A very ineffective, but noble weapon. Tap to shoot", "10" }, new[] { w0.nameLabel.text, w0.descriptionLabel.text, w0.price1.text });
			Assert.Equal(new[] { "Reach 512 mts", "Ruin a concert", "horse power" }, new[] { PlayerPrefs.GetString("achievement-0-description"), PlayerPrefs.GetString("achievement-15-description"), PlayerPrefs.GetString("upgrade-3-name") });
			Assert.Equal(new[] { 16, 5, 4, 20000, 0 }, new[] { Pref("achievement-#"), Pref("weapon-#"), Pref("upgrade-#"), Pref("upgrade-3-price"), Pref("coins") });
			PlayerPrefs.SetInt("coins", 1234);
			Own("weapon-2");
			// With the same file set again, the reload below keeps the 1234 coins and the owned
			// weapon. The Coins label shows 1234 with a thousands separator as "1,234".
			Host.PrefsFile = file;
			Home();
			Assert.Equal(1234, Pref("coins"));
			Assert.Equal("1,234", Label("Coins"));
			Assert.Equal(Status.EnabledNotUsing, Item("weapon-2").itemStatus);
			// After a load with version 8 stored, the tampered weapon-0 price is rewritten to 10
			// and version rises to 9. Coins and the bought flag are left alone.
			PlayerPrefs.SetInt("version", 8);
			PlayerPrefs.SetInt("weapon-0-price", 1);
			Home();
			Assert.Equal(new[] { 10, 1234, 1, 9 }, new[] { Pref("weapon-0-price"), Pref("coins"), Pref("weapon-2-bought"), Pref("version") });
			PlayerPrefs.SetInt("weapon-0-price", 1);
			// Adding ForceReset to a new object has the same effect a frame later without a
			// reload: the price goes back to 10, while coins and purchases stay.
			new GameObject("ForceReset").AddComponent<ForceReset>();
			Run(0.1f);
			Assert.Equal(new[] { 10, 1234, 1 }, new[] { Pref("weapon-0-price"), Pref("coins"), Pref("weapon-2-bought") });
		}
		finally { File.Delete(file); }
	}

	[Fact]
	public void Job02_LoadingAndHome()
	{
		// The screen is 480 by 780 while the scene loads and 800 tall afterwards. The loader's 780
		// height shows it took its size from the screen at load time.
		Host.SetScreen(480, 780);
		Host.LoadScene("Game");
		Host.SetScreen(480, 800);
		UISprite loader = Find<UISprite>("Loader");
		AudioSource music = Find<AudioSource>("Music");
		Transform logo = Find("Logo").transform;
		Assert.Equal(new[] { 680, 780 }, new[] { loader.width, loader.height });
		Assert.Equal(new[] { 1f, 0f }, new[] { loader.alpha, Alpha("Container Home") });
		Assert.Null(Find("LoaderStandard"));
		UISprite bar = loader.transform.Find("Bar").GetComponent<UISprite>();
		// The bar fills over time: between 0.3 and 0.7 at 0.5 s, full by 1.2 s, when the loader
		// has faded out and the music has started fading in.
		Run(0.5f);
		Assert.InRange(bar.fillAmount, 0.3f, 0.7f);
		Run(0.7f);
		Assert.Equal(new[] { 0f, 1f }, new[] { loader.alpha, bar.fillAmount });
		Assert.InRange(music.volume, 0.01f, 0.9f);
		Assert.Equal("Container Home", logo.parent.name);
		Run(1);
		Assert.Equal(new[] { 1f, 1f }, new[] { Alpha("Container Home"), music.volume });
		// The second load of Game counts one play, and this time the standard loader is used
		// instead of the other one.
		Host.LoadScene("Game");
		Run(0.1f);
		Assert.Equal(1, TimesPlayedSingleton.timesPlayed);
		Assert.NotNull(Find("LoaderStandard"));
		Assert.Null(Find("LoaderMego"));
	}

	[Fact]
	public void Job03_HomeScreen()
	{
		Home();
		// With no coins the Store button is disabled and invisible. Click sends nothing to a
		// disabled button, so the store container stays hidden.
		Assert.False(Find<UIButton>("Store").isEnabled);
		Assert.Equal(0, Alpha("Store"));
		Click("Store");
		Run(0.6f);
		Assert.Equal(0, Alpha("Container Store"));
		PlayerPrefs.SetInt("coins", 1500);
		Home();
		Assert.True(Find<UIButton>("Store").isEnabled);
		Assert.Equal(new[] { "1,500", "3" }, new[] { Label("Coins"), Label("BadgeLabel") });
		// With 1500 coins the badge is shown with the count 3. With 5 coins the Store stays
		// enabled but the badge is hidden.
		Assert.Equal(1, Alpha("Badge"));
		PlayerPrefs.SetInt("coins", 5);
		Home();
		Assert.True(Find<UIButton>("Store").isEnabled);
		Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("Store"), Alpha("Badge") });
		Click("Store");
		Run(0.6f);
		Assert.Equal(new[] { 0f, 1f }, new[] { Alpha("Container Home"), Alpha("Container Store") });
		Click("Back");
		Run(0.6f);
		Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("Container Home"), Alpha("Container Store") });
		Click("Store");
		Run(0.6f);
		Click("Home");
		Run(0.6f);
		Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("Container Home"), Alpha("Container Store") });
		// Pressing AudioOff twice removes the Audio object; the test checks only that it is gone.
		Click("AudioOff");
		Click("AudioOff");
		Assert.Null(Find("Audio"));
	}

	[Fact]
	public void Job04_Store()
	{
		// The first Home writes the catalogue defaults. Coins and ownership are set after that,
		// and the second Home makes the store load them.
		Home();
		PlayerPrefs.SetInt("coins", 1500);
		Own("weapon-0");
		PlayerPrefs.SetInt("weapon-0-selected", 1);
		Home();
		Click("Store");
		ButtonItem w0 = Item("weapon-0"), w1 = Item("weapon-1"), w2 = Item("weapon-2"), u0 = Item("upgrade-0");
		Assert.Equal(new[] { "Watering Can", "Tap to grow a tree", "1,000", "1,000" }, new[] { w1.nameLabel.text, w1.descriptionLabel.text, w1.price1.text, w1.price2.text });
		Assert.Equal(new[] { Status.EnabledUsing, Status.DisabledPrice, Status.DisabledNotPrice, Status.DisabledPrice }, new[] { w0.itemStatus, w1.itemStatus, w2.itemStatus, u0.itemStatus });
		Assert.Equal(new[] { false, true, false, false }, new[] { w2.disabledPrice, w2.disabledNotPrice, w2.enabledUsing, w2.enabledNotUsing }.Select(g => g.activeSelf));
		// Clicking the unaffordable weapon-2 first spends nothing. The later coin count shows it:
		// 1500 minus weapon-1's price of 1000 leaves 500.
		Click("weapon-2");
		Click("weapon-1");
		Assert.Equal(new[] { 500, 1, 1, 0 }, new[] { Pref("coins"), Pref("weapon-1-bought"), Pref("weapon-1-selected"), Pref("weapon-0-selected") });
		Assert.Equal(new[] { Status.EnabledNotUsing, Status.EnabledUsing, Status.DisabledNotPrice }, new[] { w0.itemStatus, w1.itemStatus, w2.itemStatus });
		// The dynamite upgrade costs 500, so the remaining 500 coins drop to 0. Each purchase logs
		// one analytics event with the item name and price.
		Click("upgrade-0");
		Assert.Equal(new[] { 0, 1, 1 }, new[] { Pref("coins"), Pref("upgrade-0-bought"), Pref("upgrade-0-selected") });
		Assert.Equal(Status.EnabledUsing, u0.itemStatus);
		Assert.Equal("0", Label("Coins"));
		Assert.Equal(new[] { "Item/Bought/Watering Can/1000", "Item/Bought/dynamite/500" }, Find<GoogleAnalyticsV3>("GoogleAnalytics").loggedEvents);
		// Selecting an item already owned swaps the selection without charging: coins stay at 0,
		// and weapon-1 is now owned but not in use.
		Click("weapon-0");
		Assert.Equal(new[] { Status.EnabledUsing, Status.EnabledNotUsing }, new[] { w0.itemStatus, w1.itemStatus });
		Assert.Equal(new[] { 1, 0, 0 }, new[] { Pref("weapon-0-selected"), Pref("weapon-1-selected"), Pref("coins") });
		Assert.True(w0.enabledUsing.activeSelf);
	}

	[Fact]
	public void Job05_StartRun()
	{
		GlobalStuff g = Home();
		// There is no reload after these prefs are set. The ammo and tutorial assertions below
		// show the weapon choice is read when Play is pressed.
		Own("weapon-0");
		PlayerPrefs.SetInt("weapon-0-selected", 1);
		Transform cam = g.mainCamera.transform;
		AudioSource music = Find<AudioSource>("Music");
		Assert.False(music.isPlaying);
		Click("Play");
		Run(0.5f);
		Assert.False(Skier.rigidbody.isKinematic);
		// At 0.5 s the skier is no longer kinematic and moves along negative z at 30 to 60 units
		// per second.
		Assert.InRange(Skier.rigidbody.velocity.z, -60, -30);
		Assert.Equal("playing/tutorial", g.gameStatus + "/" + g.gameSubStatus);
		Assert.Equal("Cameras", cam.parent.name);
		Assert.True(cam.GetComponent<FollowObjectPosition>().enabled);
		Assert.Equal(30, cam.camera.fieldOfView);
		Assert.Null(Find("StartScenery"));
		Assert.Equal(new Vector3(0, 0, -198), GameObject.FindGameObjectWithTag("Ammo").transform.position);
		Assert.True(Find<RandomElementsGenerator>("AmmoGenerator").enabled);
		Run(2);
		Assert.True(music.isPlaying);
		Assert.Equal(new[] { 0f, 1f }, new[] { Alpha("Container Home"), Alpha("Container Gaming") });
		Assert.True(cam.position.z < -20);
		Run(4);
		Assert.Equal(new Color(0.6f, 0.8f, 1f, 0), cam.camera.backgroundColor);
		// The skier is lifted to a height of 500, and a single 0.02 s step later it is at 80 or
		// below.
		Skier.position = new Vector3(0, 500, Skier.position.z);
		Run(0.02f);
		Assert.True(Skier.position.y <= 80);
		// With the dynamite upgrade and no weapon: a bigger launch, no tutorial, no ammo.
		PlayerPrefs.SetInt("weapon-0-selected", 0);
		Own("upgrade-0");
		g = Home();
		Click("Play");
		Run(0.5f);
		// Compare with the -60 to -30 range without the upgrade above.
		Assert.True(Skier.rigidbody.velocity.z < -150);
		Assert.Equal("playing/", g.gameStatus + "/" + g.gameSubStatus);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ammo"));
		Assert.False(Find<RandomElementsGenerator>("AmmoGenerator").enabled);
		// Host.Errors collects errors logged during the run, so an empty list means none were
		// raised.
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Job06_Skiing()
	{
		GlobalStuff g = Home();
		Transform cam = g.mainCamera.transform;
		Own("upgrade-2");
		Click("Play");
		Run(2.5f);
		// After 2.5 s the camera sits within 3 units of the point 10 up and 26 along positive z
		// from the skier.
		Assert.True((cam.position - Skier.position - new Vector3(0, 10, 26)).magnitude < 3);
		Run(3);
		SkierPhysicsProperties p = g.skierPhysicsProperties;
		Assert.True(Skier.GetComponent<GroundCheck>().grounded);
		Assert.True(Find<ParticleSystem>("SkiSpray").enableEmission);
		Assert.Equal(1, Alpha("SlideTutorial"));
		Assert.True(p.distance > 15 && p.speed > 20);
		Assert.Equal(p.distance.ToString("N0") + " mts", Label("Distance"));
		LineRenderer trail = Find<LineRenderer>("SkiTrace");
		Assert.True(trail.positions[0].z < trail.positions[59].z - 3);
		float x = Skier.position.x;
		// A short tap near the right edge of the 480-wide screen leaves the skier's heading
		// unchanged. Holding the same spot for 1.5 s turns theta to 90 and moves the skier more
		// than 5 units along x.
		Tap(new Vector2(470, 400));
		Assert.Equal(0, Skier.eulerAngles.y, 1);
		Host.Press(0, new Vector2(470, 400));
		Run(1.5f);
		Assert.True(g.skierTouch.holding);
		Assert.Equal(90, g.skierTouch.theta, 1);
		Assert.True(Skier.position.x > x + 5);
		GameObject graphic = Skier.Find("Graphic").gameObject;
		Assert.True(graphic.GetComponent<Animator>().GetBool("accelerating"));
		Vector3 v = Skier.rigidbody.velocity;
		// Assert.Equal with precision 2 compares to two decimal places, so the Brazeo message must
		// change the velocity by a vector of length 8.00.
		graphic.SendMessage("Brazeo");
		Assert.Equal(8, (Skier.rigidbody.velocity - v).magnitude, 2);
		Run(1);
		Host.Release(0);
		// After release the slide tutorial is destroyed and a pref records that it was shown.
		Assert.Null(Find("SlideTutorial"));
		Assert.Equal(1, Pref("slide-tutorial-shown"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Job07_WorldGeneration()
	{
		GlobalStuff g = Home();
		Ray ray = Camera.main.ScreenPointToRay(new Vector2(240, 400));
		// The sign sits 20 units along the ray through the screen centre and 2 lower, so the
		// centre tap below reaches it and hides it.
		GameObject sign = Place("CitySign", ray.GetPoint(20) - new Vector3(0, 2, 0));
		Assert.Contains(sign.GetComponent<TextMesh>().text, g.cityNamesGenerator.cityNames);
		Tap(new Vector2(240, 400));
		Assert.False(sign.activeSelf);
		// A tree placed 300 units along positive z from the skier comes back inactive straight
		// after Init.
		Assert.False(Place("Tree", Skier.position + new Vector3(0, 0, 300)).activeSelf);
		Click("Play");
		Run(9);
		Assert.Null(Find("StartExplosion2"));
		Skier.position = new Vector3(0, 0.2f, -2500);
		Run(2);
		Assert.Null(Find("Peak(Clone)"));
		Vector3 s = Skier.position;
		Vector3[] chunks = Active("Chunk").Select(c => c.transform.position).ToArray();
		Assert.Equal(chunks.Length, chunks.Distinct().Count());
		// Chunk centres lie on a 240-unit grid offset by 120. For example, z = -2520 gives (-2520
		// - 120) % 240 = -2640 % 240 = 0, with y always 0.
		Assert.All(chunks, c => Assert.True((c.x - 120) % 240 == 0 && (c.z - 120) % 240 == 0 && c.y == 0));
		// This is the centre of the chunk one row further along negative z than the one holding
		// the skier. With s at x 0 and z -2500: x = (0 + 0.5) * 240 = 120, and z = (floor(-10.42)
		// - 0.5) * 240 = -11.5 * 240 = -2760.
		Vector3 ahead = new Vector3((Mathf.Floor(s.x / 240) + 0.5f) * 240, 0, (Mathf.Floor(s.z / 240) - 0.5f) * 240);
		Assert.Contains(ahead, chunks);
		Assert.Contains(ahead, g.chunkCoord);
		Assert.NotEmpty(Active("Tree"));
		Assert.True(g.skierPhysicsProperties.distance > 110);
		Assert.NotEmpty(Active("Paco").Concat(Active("House")));
		Place("Horses", s + new Vector3(0, 0, -100));
		Assert.NotEmpty(Active("Horse"));
		GameObject mound = Place("Mound", s + new Vector3(0, 0, -100));
		Assert.Single(new[] { "Mound4", "Mound8" }, m => mound.transform.Find(m).gameObject.activeSelf);
		GameObject house = Place("House", s + new Vector3(0, 0, -100));
		Assert.InRange(house.transform.Find("Collider").localEulerAngles.y, 175, 185);
		Assert.Equal(20, house.transform.Find("Roof").eulerAngles.x, 1);
		// The pool is full: it takes back no follower in use, until one goes back.
		Assert.Null(SmartPool.Spawn("Paco"));
		SmartPool.Despawn(Active("Paco")[0]);
		GameObject paco = Place("Paco", s + new Vector3(0, 0, 30));
		// The 1 subtracted is slack on the bound 11 + distance / 100.
		Assert.True(paco.GetComponent<FakeSlope>().slopeSpeed >= 11 + g.skierPhysicsProperties.distance / 100 - 1);
		// A chunk placed 600 units along positive z from the skier comes back inactive.
		Assert.False(Place("Chunk", s + new Vector3(0, 0, 600)).activeSelf);
	}

	[Fact]
	public void Job08_Obstacles()
	{
		GlobalStuff g = StartRun(6);
		AudioSource crowd = Place("Concert", Skier.position).GetComponent<AudioSource>();
		Run(0.5f);
		Assert.True(crowd.volume > 0.3f);
		// On the lake, onIce becomes 1, the skier's own sound plays and the spray stops. 1.5 s
		// later onIce is 0 again and the sound has stopped.
		Place("Lake", Skier.position);
		Run(0.1f);
		Assert.Equal(1, g.skierPhysicsProperties.onIce);
		Assert.True(Skier.audio.isPlaying);
		Assert.False(Find<ParticleSystem>("SkiSpray").enableEmission);
		Run(1.5f);
		Assert.Equal(0, g.skierPhysicsProperties.onIce);
		Assert.False(Skier.audio.isPlaying);
		// A house at the skier's position costs life within one 0.04 s step and plays the house
		// clip on track 3.
		Place("House", Skier.position);
		Run(0.04f);
		Assert.True(g.skierProperties.life < 95);
		Assert.Equal("house", Track(3).clip.name);
		int trees = g.treeChoke;
		GameObject tree = Place("Tree", Skier.position);
		Run(0.3f);
		Assert.True(g.treeChoke > trees);
		Assert.False(tree.GetComponent<SnowedTree>().snowElements[0].enabled);
		Assert.NotEqual(0, tree.transform.eulerAngles.z);
		Assert.StartsWith("tree-", Track(3).clip.name);
		// With the skier turned 90 degrees about y, a tire 1 unit along x plays one sound and
		// takes 7 to 13 off the skier's x velocity.
		Skier.rotation = Quaternion.Euler(0, 90, 0);
		Vector3 v = Skier.rigidbody.velocity;
		GameObject tire = Place("Tire", Skier.position + new Vector3(1, 0, 0));
		Run(0.1f);
		Assert.Single(tire.audio.oneShots);
		Assert.InRange(v.x - Skier.rigidbody.velocity.x, 7, 13);
		// A snowbank at the skier's position brings its speed below 1 within a single 0.02 s step.
		Place("Snowbank", Skier.position);
		Run(0.02f);
		Assert.True(Skier.rigidbody.velocity.magnitude < 1);
		Run(1);
		// A horse placed 6 units off on x and z walks more than 1 unit in 0.5 s.
		Vector3 at = Skier.position + new Vector3(6, 0, -6);
		GameObject horse = Place("Horse", at);
		Run(0.5f);
		Assert.True(Vector3.Distance(at, horse.transform.position) > 1);
		Assert.True(horse.GetComponent<Animator>().GetBool("walking"));
		// With upgrade-3 owned, contact stops the horse from navigating and walking, throws the
		// skier upward at more than 20, and spawns an explosion.
		Own("upgrade-3");
		horse.transform.position = Skier.position;
		Run(0.1f);
		Assert.False(horse.GetComponent<NavigateToTarget>().enabled);
		Assert.False(horse.GetComponent<Animator>().GetBool("walking"));
		Assert.True(Skier.rigidbody.velocity.y > 20);
		Assert.NotNull(Find("HorseExplosion(Clone)"));
		// A tank at the skier deactivates, spawns an explosion and speeds the skier past -150
		// along z.
		GameObject tank = Place("Tank", Skier.position);
		Run(0.1f);
		Assert.True(Skier.rigidbody.velocity.z < -150);
		Assert.False(tank.activeSelf);
		Assert.NotNull(Find("TankExplosion(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Job09_Achievements()
	{
		GlobalStuff g = StartRun(6);
		// One tree per 0.02 s step at the skier until treeChoke reaches 50. Enough horses are then
		// placed in a single frame to bring horseChoke to 10.
		while (g.treeChoke < 50)
		{
			Place("Tree", Skier.position);
			Run(0.02f);
		}
		for (int i = g.horseChoke; i < 10; i++) Place("Horse", Skier.position);
		Place("Yeti", Skier.position);
		Run(0.1f);
		// Together these unlock achievements 6, 7 and 13 and show one box for each. The boxes are
		// gone 4 s later.
		Assert.Equal(new[] { "Cryptozoology", "Eco-Unfriendly", "Horsing Around" }, Boxes().OrderBy(b => b));
		Assert.Equal(new[] { 1, 1, 1 }, new[] { 6, 7, 13 }.Select(i => Pref("achievement-" + i + "-unlocked")));
		Run(4);
		Assert.Empty(Boxes());
		// Moving the skier to z -2600 unlocks achievement 0 and shows its box.
		Skier.position = new Vector3(0, 1, -2600);
		Run(1.1f);
		Assert.Equal(new[] { "Richard Kimble" }, Boxes());
		Assert.Equal(1, Pref("achievement-0-unlocked"));
		// In a second run the same jump shows no box, so an achievement that is already unlocked
		// is not announced again.
		Home();
		Click("Play");
		Run(1);
		Skier.position = new Vector3(0, 1, -2600);
		Run(1.5f);
		Assert.Empty(Boxes());
	}

	[Fact]
	public void Job10_Police()
	{
		GlobalStuff g = StartRun(6);
		// The follower starts 20 along x and within 1 s is closer than 18. The other element
		// starts 60 along both x and z and ends within 30 of the skier.
		GameObject paco = Place("Paco", Skier.position + new Vector3(20, 0, -40));
		GameObject history = Place("PacoHistory", Skier.position + new Vector3(60, 0, 60));
		Run(1);
		Assert.True(Dist(history) < 30);
		Assert.True(paco.transform.position.x < Skier.position.x + 18);
		Assert.NotEqual(0, paco.transform.eulerAngles.y);
		// With upgrade-1 owned, a follower touching the skier does not bust it. All three nearby
		// followers start exploding and a box reports the vest was used.
		Own("upgrade-1");
		GameObject third = Place("Paco", Skier.position);
		Run(0.1f);
		Assert.False(g.busted);
		Assert.Contains("bomb vest used", Boxes());
		Assert.All(new[] { paco, history, third }, p => Assert.True(p.GetComponent<ExplodePaco>().exploding));
		Run(0.5f);
		Assert.True(third.transform.position.y > 2);
		Assert.True(third.transform.Find("Halo").position.y > 4);
		// Once the followers are gone, the next one to touch the skier busts it and ends the run
		// although upgrade-1 is still owned, so the vest protects only once here.
		Run(2);
		Assert.Empty(Police());
		Place("Paco", Skier.position);
		Run(0.1f);
		Assert.True(g.busted);
		Assert.Equal("ended", g.gameStatus);
	}

	[Fact]
	public void Job11_Weapons()
	{
		Home();
		Own("weapon-0");
		PlayerPrefs.SetInt("weapon-0-selected", 1);
		Click("Play");
		Run(7.5f);
		Assert.Equal(3, Pref("ammo"));
		Assert.Equal(new[] { "weapon-0", "gui-weapon-loaded", "gui-weapon-loaded", "gui-weapon-loaded" }, new[] { "WeaponIcon", "Bullet1", "Bullet2", "Bullet3" }.Select(n => Find<UISprite>(n).spriteName));
		Assert.Equal(1, Alpha("Weapon"));
		Assert.NotNull(Find("TapHint"));
		Assert.Contains(GameObject.FindGameObjectsWithTag("Ammo"), a => a.transform.position.z < Skier.position.z);
		Vector2 at = new Vector2(240, 450);
		RaycastHit hit;
		// The mask 1 << Scenes.FloorLayer limits the ray to floor colliders, giving the ground
		// point under screen position (240, 450).
		Assert.True(Physics.Raycast(Camera.main.ScreenPointToRay(at), out hit, 1000, 1 << Scenes.FloorLayer));
		// Six followers spaced 1 unit apart along x, at offsets -2.5 to 2.5 around the hit point.
		GameObject[] pacos = Enumerable.Range(0, 6).Select(i => Place("Paco", hit.point + new Vector3(i - 2.5f, 0, 0))).ToArray();
		int vibrations = Handheld.vibrations;
		// One tap fires the slingshot: ammo drops from 3 to 2, the device vibrates once, all six
		// followers explode, time slows to 0.3, and the third bullet sprite becomes "transp".
		Tap(at);
		Assert.Equal(2, Pref("ammo"));
		Assert.True(Vector3.Distance(Find("Slingshot(Clone)").transform.position, hit.point) < 5);
		Assert.Equal(vibrations + 1, Handheld.vibrations);
		Assert.All(pacos, p => Assert.True(p.GetComponent<ExplodePaco>().exploding));
		Assert.Equal(0.3f, Time.timeScale);
		Assert.Contains("Psycho Killer", Boxes());
		Assert.Equal("transp", Find<UISprite>("Bullet3").spriteName);
		// 1.2 s later the time scale is back to 1.
		Run(1.2f);
		Assert.Equal(1, Time.timeScale);
		// Two more taps use up the last ammo, which removes the tap hint and blanks the weapon
		// icon.
		Tap(at);
		Tap(at);
		Assert.Equal(0, Pref("ammo"));
		Assert.Null(Find("TapHint"));
		Assert.Equal("transp", Find<UISprite>("WeaponIcon").spriteName);
		vibrations = Handheld.vibrations;
		// With no ammo a tap does nothing, as the vibration count shows.
		Tap(at);
		Assert.Equal(vibrations, Handheld.vibrations);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Job12_EndOfRun()
	{
		GlobalStuff g = StartRun(8);
		// The coins are set after the run starts, so the busted total checks that exactly
		// MetersToCoins(distance) is added to those 100.
		PlayerPrefs.SetInt("coins", 100);
		Transform cam = g.mainCamera.transform;
		Place("Paco", Skier.position);
		Run(0.1f);
		float d = g.skierPhysicsProperties.distance;
		int coins = GlobalStuff.MetersToCoins(d);
		Assert.True(coins > 0);
		Assert.Equal("ended", g.gameStatus);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(100 + coins, Pref("coins"));
		Assert.False(cam.GetComponent<FollowObjectPosition>().enabled);
		Vector3 at = Skier.position;
		float cutoff = Find<AudioLowPassFilter>("Music").cutoffFrequency;
		// With the time scale at 0 the skier stays exactly where it was busted. Over 2.5 s the
		// music's low-pass cutoff falls below half its value at that moment.
		Run(2.5f);
		Assert.Equal(at, Skier.position);
		Assert.True(Find<AudioLowPassFilter>("Music").cutoffFrequency < cutoff / 2);
		Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("Container Busted"), Alpha("Container Gaming") });
		// The meters label truncates the distance to a whole number before formatting with
		// separators; the money label prefixes "+ ".
		Assert.Equal(new[] { ((int)d).ToString("N0") + " mts", "+ " + coins.ToString("N0") }, new[] { Label("TotalMeters"), Label("Money") });
		Assert.True(Vector3.Distance(cam.position, Find("EndCameraTransform").transform.position) < 0.01f);
		Assert.True(Find<ParticleSystem>("Confetti").enableEmission);
		Assert.Equal(1, Find("Stamp").transform.localScale.x, 1);
		// A further second adds no coins, so the payout is made only once per run.
		Run(1);
		Assert.Equal(100 + coins, Pref("coins"));
	}

	[Fact]
	public void Job13_PlayAgain()
	{
		GlobalStuff g = StartRun(3);
		Own("weapon-0");
		Place("Paco", Skier.position);
		Run(1);
		int coins = Pref("coins"), played = TimesPlayedSingleton.timesPlayed;
		AudioSource music = Find<AudioSource>("Music");
		// Replay dips the music volume at 0.4 s. By 1.4 s a new GlobalStuff is in its intro state,
		// with the time scale restored and the play count up by one.
		Click("Replay");
		Run(0.4f);
		Assert.InRange(music.volume, 0.01f, 0.9f);
		Run(1);
		Assert.NotSame(g, GlobalStuff.instance);
		Assert.Equal("intro", GlobalStuff.instance.gameStatus);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(played + 1, TimesPlayedSingleton.timesPlayed);
		// Coins and purchases survive the replay.
		Assert.Equal(new[] { coins, 1 }, new[] { Pref("coins"), Pref("weapon-0-bought") });
		Run(1.5f);
		Assert.Equal(1, Alpha("Container Home"));
		Click("Play");
		Run(1);
		Assert.Equal("playing", GlobalStuff.instance.gameStatus);
	}

	[Fact]
	public void Job14_Intro()
	{
		Host.LoadScene("Intro");
		Transform rig = Find("IntroRig").transform, frank = Find("Frank").transform;
		Camera intro = Find<Camera>("CameraIntro");
		AudioSource wind = Find<AudioSource>("Wind");
		// The intro runs on a timeline. Wind fades in first, the rig travels, it is at (0, 2, 6)
		// by 10.5 s, and by 11 s the camera named Camera is gone and CameraIntro remains.
		Run(0.5f);
		Assert.InRange(wind.volume, 0.3f, 0.7f);
		Run(4.5f);
		Assert.InRange(rig.position.z, 7, 29);
		Assert.True(frank.position.z < -2);
		Run(5.5f);
		Assert.Equal(new Vector3(0, 2, 6), rig.position);
		Assert.NotNull(Find("Camera"));
		Run(0.5f);
		Assert.Null(Find("Camera"));
		Assert.NotNull(Find("CameraIntro"));
		Assert.Equal("ArmFlex4", frank.GetComponent<Animator>().state);
		// By 16.5 s the intro camera has zoomed below a field of view of 20 and faces the bomb.
		// The clock object is scaled up and loud, and the Game scene follows by 18.5 s.
		Run(5);
		Assert.True(intro.fieldOfView < 20);
		Assert.True(Vector3.Dot(intro.transform.forward, (Find("Bomb").transform.position - intro.transform.position).normalized) > 0.999f);
		Assert.True(Find("reloj").transform.localScale.x > 1);
		Assert.True(Find<AudioSource>("reloj").volume > 0.5f);
		Run(2);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.NotNull(GlobalStuff.instance);
		Host.LoadScene("Intro");
		Run(1);
		// A tap 1 s into the intro raises the wind volume, and the Game scene is loaded 1.1 s
		// later.
		Tap(new Vector2(240, 400));
		Assert.InRange(Find<AudioSource>("Wind").volume, 0.7f, 0.95f);
		Run(1.1f);
		Assert.Equal("Game", Application.loadedLevelName);
		Host.LoadScene("Trailer");
		Host.Run(20.9f, 0.1f);
		Assert.Null(Find("Camera"));
		Assert.NotNull(Find("CameraIntro"));
		Host.Run(12.5f, 0.1f);
		Assert.NotNull(Find("CameraAfter"));
		Assert.Null(Find("CameraIntro"));
		Assert.True(Find("reloj").transform.localScale.x > 1);
		// The Start scene plays intro.mp4 and then loads Game.
		Host.LoadScene("Start");
		Run(0.1f);
		Assert.Equal("intro.mp4", Handheld.playedMovie);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Job15_SceneEffects()
	{
		// The Game scene load overwrites these values with a target of 60 frames per second and
		// vSync off.
		Application.targetFrameRate = -1;
		QualitySettings.vSyncCount = 1;
		GlobalStuff g = Home();
		Assert.Equal(new[] { 60, 0 }, new[] { Application.targetFrameRate, QualitySettings.vSyncCount });
		Assert.True(Find<LineRenderer>("SkiTrace").material.mainTextureOffset.x > 1.5f);
		// The sky texture scrolls at 0.01 per second of Time.time, checked to four decimal places.
		Assert.Equal(Time.time * 0.01f, Find<MeshRenderer>("Sky").material.mainTextureOffset.x, 4);
		Assert.Equal(new Vector2(100, 100), Find<MeshRenderer>("Floor").material.GetTextureScale("_MainTex"));
		Assert.True(Find<Terrain>("Mountains").terrainData.heights.Cast<float>().Max() > 0.3f);
		Assert.NotNull(Find("Peak(Clone)"));
		Assert.True(Find<Animation>("StartScenery").isPlaying);
		Assert.Equal("welcome", Track(5).clip.name);
		Transform clouds = Find("Clouds").transform, mascot = Find("Mascot").transform;
		Vector3 cloudsAt = clouds.localPosition, mascotAt = mascot.position;
		Quaternion cloudsTurn = clouds.localRotation;
		float wind = g.wind;
		TwirlEffect twirl = Find<TwirlEffect>("Main Camera");
		float angle = twirl.angle;
		// Switching the blur on enables it within 1.2 s with 4 iterations.
		Find<BlurEffectSwitcher>("Main Camera").Switch(true);
		Light light = Place("Concert", Skier.position + new Vector3(0, 0, -60)).GetComponentInChildren<Light>();
		GameObject ammo = Place("Ammo", Skier.position + new Vector3(0, 0, -40));
		ammo.transform.rotation = Quaternion.Euler(0, 0, 30);
		Transform box = ammo.transform.Find("Box"), beacon = Place("Paco", Skier.position + new Vector3(0, 0, -30)).GetComponentInChildren<Baliza>().transform;
		Quaternion boxTurn = box.rotation, beaconTurn = beacon.rotation;
		Run(1.2f);
		BlurEffect blur = Find<BlurEffect>("Main Camera");
		Assert.True(blur.enabled);
		Assert.Equal(4, blur.iterations);
		// The twirl angle grows by 18 degrees in 1.2 s, which is 15 degrees per second. Precision
		// 0 compares whole numbers.
		Assert.Equal(angle + 18, twirl.angle, 0);
		Assert.Contains(light.color, new[] { Color.red, Color.blue, Color.green });
		Assert.NotEqual(boxTurn, box.rotation);
		Assert.NotEqual(beaconTurn, beacon.rotation);
		// The ammo is tilted 30 degrees about z, yet its tap marker stays at a world rotation of
		// 90 degrees about x.
		Assert.Equal(Quaternion.Euler(90, 0, 0), ammo.transform.Find("TapMarker").rotation);
		Assert.NotEqual(cloudsAt, clouds.localPosition);
		Assert.NotEqual(cloudsTurn, clouds.localRotation);
		Assert.NotEqual(mascotAt, mascot.position);
		// The mascot moves but stays within 1 unit of its starting height. The wind changes but
		// stays between -1 and 1.
		Assert.InRange(mascot.position.y - mascotAt.y, -1, 1);
		Assert.NotEqual(wind, g.wind);
		Assert.InRange(g.wind, -1, 1);
		Click("Play");
		Run(0.5f);
		// Pressing Play turns the camera background white.
		Assert.Equal(Color.white, Camera.main.backgroundColor);
		Assert.Empty(Host.Errors);
	}
}
