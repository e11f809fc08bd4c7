/*
 * Tests of the game's store, run, hazard, pooling and view rules, driven through the game's own
 * scenes. Each test writes saved state to PlayerPrefs under a fixed random seed and loads the home
 * scene. It then clicks buttons, spawns pooled elements at offsets from the skier and advances
 * frames. The asserts read PlayerPrefs, component fields, UI labels and the titles of the message
 * boxes. HomeWith underlies RunWith, and Spawn, Ride, Boxes and AssertState are shared by the
 * facts below.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on, each through the game's own scripts.</summary>
public class RuleTests : GameTest
{
	/// <summary>The catalogue as an earlier session saved it, with these coins and these flags set.</summary>
	static GlobalStuff HomeWith(int coins, params string[] flags)
	{
		// A fixed seed makes UnityEngine.Random repeat the same sequence, so each test starts from
		// the same state.
		UnityEngine.Random.seed = 7;
		GameDataLoader.ResetItemsData();
		PlayerPrefs.SetInt("coins", coins);
		// Flags are stored as the integer 1, and the tests read them back with GetInt against 0 or
		// 1.
		foreach (string f in flags) PlayerPrefs.SetInt(f, 1);
		return Home();
	}

	/// <summary>
	/// Clicks Play from a fresh home with zero coins and lets the run go on for the given seconds,
	/// so the skier is already moving when the test starts.
	/// </summary>
	static GlobalStuff RunWith(float seconds, params string[] flags)
	{
		GlobalStuff g = HomeWith(0, flags);
		Click("Play");
		Run(seconds);
		return g;
	}

	/// <summary>A pooled element placed as the generators place one.</summary>
	static GameObject Spawn(string pool, Vector3 at)
	{
		GameObject go = SmartPool.Spawn(pool);
		go.transform.position = at;
		// Calls Init on every script of the object and its children; DontRequireReceiver lets
		// objects without Init pass silently.
		go.BroadcastMessage("Init", SendMessageOptions.DontRequireReceiver);
		return go;
	}

	/// <summary>
	/// The offset is taken from the skier's position at the moment of the call; y is never shifted.
	/// </summary>
	static Vector3 Skier(float x = 0, float z = 0) { return GlobalStuff.instance.skierTransform.position + new Vector3(x, 0, z); }

	/// <summary>Runs frames while the riders keep their places around the moving skier.</summary>
	static void Ride(float seconds, params GameObject[] riders)
	{
		// Steps of 0.02 s; the 1e-4 margin absorbs float drift, so 0.1 s gives exactly 5 frames (t
		// = 0 to 0.08) and not a sixth at t ≈ 0.1.
		for (float t = 0; t < seconds - 1e-4f; t += 0.02f)
		{
			Vector3 from = Skier();
			Host.Frame(0.02f);
			// Adds the skier's movement during this frame, so each rider keeps its offset from the
			// skier.
			foreach (GameObject r in riders) r.transform.position += Skier() - from;
		}
	}

	static List<string> Boxes()
	{
		List<string> titles = new List<string>();
		Transform t = Find("Messageboxes").transform;
		// One title per child of Messageboxes, in child order, so a repeated announcement would
		// show up as a second entry.
		for (int i = 0; i < t.childCount; i++) titles.Add(t.GetChild(i).Find("Title").GetComponent<UILabel>().text);
		return titles;
	}

	static void AssertState(string item, ButtonItem.ItemStatus status)
	{
		ButtonItem b = Find<ButtonItem>(item);
		Assert.Equal(status, b.itemStatus);
		GameObject[] shown = { b.disabledPrice, b.disabledNotPrice, b.enabledUsing, b.enabledNotUsing };
		// Index i must equal the enum value, so this relies on the statuses being 0 to 3 in the
		// array's order; exactly one of the four objects may be active.
		for (int i = 0; i < 4; i++) Assert.Equal(i == (int)status, shown[i].activeSelf);
	}

	[Fact]
	public void StoreItemTakesOneOfFourStates()
	{
		// 499 coins is one short of upgrade-0's price of 500.
		HomeWith(499, "weapon-0-bought", "weapon-0-selected", "weapon-1-bought", "upgrade-3-selected");
		Click("Store");
		AssertState("upgrade-0", ButtonItem.ItemStatus.DisabledNotPrice);
		// Leaving and reopening the store makes it read the new balance of 500.
		Click("Back");
		PlayerPrefs.SetInt("coins", 500);
		Click("Store");
		AssertState("weapon-0", ButtonItem.ItemStatus.EnabledUsing);
		AssertState("weapon-1", ButtonItem.ItemStatus.EnabledNotUsing);
		// Price 500 with 500 coins: affordable.
		AssertState("upgrade-0", ButtonItem.ItemStatus.DisabledPrice);
		AssertState("weapon-2", ButtonItem.ItemStatus.DisabledNotPrice);
		// Selected but never bought is not in use.
		AssertState("upgrade-3", ButtonItem.ItemStatus.DisabledNotPrice);
		// The price label uses a thousands separator.
		Assert.Equal("3,000", Find<ButtonItem>("weapon-2").price2.text);
	}

	[Fact]
	public void ClicksBuyOnlyAffordableItemsAndUpgradesAreNotExclusive()
	{
		HomeWith(500, "weapon-0-bought", "weapon-0-selected", "upgrade-1-bought", "upgrade-1-selected", "upgrade-2-bought");
		Click("Store");
		List<string> events = Find<GoogleAnalyticsV3>("GoogleAnalytics").loggedEvents;
		// weapon-2 is too dear, and weapon-0 and upgrade-1 are already in use; none of the three
		// clicks changes coins, flags or the event log.
		foreach (string refused in new[] { "weapon-2", "weapon-0", "upgrade-1" }) Click(refused);
		Assert.Equal(500, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("weapon-2-bought"));
		Assert.Empty(events);
		AssertState("weapon-2", ButtonItem.ItemStatus.DisabledNotPrice);
		AssertState("upgrade-1", ButtonItem.ItemStatus.EnabledUsing);

		// upgrade-0 spends all 500 coins, while the already bought upgrade-2 is only selected, so
		// the balance ends at 0 and the log holds one event.
		Click("upgrade-0");
		Click("upgrade-2");
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		// All three upgrades are in use at once next to the weapon.
		foreach (string u in new[] { "upgrade-0", "upgrade-1", "upgrade-2" }) AssertState(u, ButtonItem.ItemStatus.EnabledUsing);
		AssertState("weapon-0", ButtonItem.ItemStatus.EnabledUsing);
		Assert.Single(events);
	}

	[Fact]
	public void StoreUnlocksAtTenForGoodAndBadgeCountsOnlyUnboughtAffordable()
	{
		// Ten coins unlock the store; the badge counts one affordable unbought item.
		HomeWith(10);
		UIButton store = Find<UIButton>("Store");
		Assert.True(store.isEnabled);
		Assert.Equal(1, PlayerPrefs.GetInt("store-unlocked"));
		Assert.Equal("1", Find<UILabel>("BadgeLabel").text);
		Click("Store");
		Click("weapon-0");
		// After the purchase the store stays enabled, since the saved unlock flag holds it open
		// whatever the balance is.
		Assert.True(store.isEnabled);
		Assert.Equal(0, Find<UISprite>("Badge").alpha);

		// Next session with 500 coins: the bought slingshot is not counted, the 500 dynamite is.
		PlayerPrefs.SetInt("coins", 500);
		Home();
		Assert.Equal(1, Find<UISprite>("Badge").alpha);
		Assert.Equal("1", Find<UILabel>("BadgeLabel").text);
	}

	[Fact]
	public void SecondChanceSavesOnceAndBlowsUpEveryFollower()
	{
		// Only upgrade-1 is owned, which the message box names the bomb vest.
		GlobalStuff g = RunWith(4, "upgrade-1-bought");
		GameObject near = Spawn("Paco", Skier(3));
		// This follower is 120 behind, so only the near one reaches the skier, yet both explode.
		GameObject far = Spawn("Paco", Skier(0, 120));
		Run(0.1f);
		Assert.False(g.busted);
		Assert.True(near.GetComponent<ExplodePaco>().exploding);
		Assert.True(far.GetComponent<ExplodePaco>().exploding);
		Assert.Equal(new[] { "bomb vest used" }, Boxes());
		// With the vest used up, a second catch busts the skier and adds no box.
		Spawn("Paco", Skier(3));
		Run(0.1f);
		Assert.True(g.busted);
		Assert.Single(Boxes());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HitCounterAnnouncesOnlyAtItsCount()
	{
		GlobalStuff g = HomeWith(0);
		// Starting at 13, the loop's three crossings raise the counter to 14, 15 and 16; only
		// reaching 15 adds a box, and 16 adds none.
		g.iceCounter = 13;
		GameObject lake = Spawn("Lake", Skier(0, -60));
		for (int n = 14; n <= 16; n++)
		{
			lake.transform.position = Skier();
			Run(0.1f);
			lake.transform.position = Skier(0, -60);
			Run(0.1f);
			Assert.Equal(n, g.iceCounter);
			Assert.Equal(n < 15 ? 0 : 1, Boxes().Count);
		}
		Assert.Equal("Ice Ballet", Boxes()[0]);
		Assert.Equal(1, PlayerPrefs.GetInt("achievement-11-unlocked"));
	}

	[Fact]
	public void IceStopsPushAndCatchUntilEveryIceIsLeft()
	{
		GlobalStuff g = RunWith(4);
		SkierPhysicsProperties skier = g.skierPhysicsProperties;
		AudioSource iceSound = g.skier.GetComponent<AudioSource>();
		// The touch is held through the whole test and released at its end.
		Host.Press(0, new Vector2(240, 400));
		// Two overlapping lakes, so the skier is on two ice areas at once.
		GameObject a = Spawn("Lake", Skier()), b = Spawn("Lake", Skier(0, -5));
		GameObject paco = Spawn("Paco", Skier(8));
		Ride(0.1f, a, b, paco);
		Assert.Equal(2, skier.onIce);
		// At 3 away this follower catches a skier off ice, as in the bomb vest test; here the ice
		// stops both the catch and any push, so z speed is kept to 3 decimals.
		paco.transform.position = Skier(3);
		Vector3 v = g.skier.rigidbody.velocity;
		Ride(0.3f, a, b, paco);
		Assert.False(g.busted);
		Assert.True(iceSound.isPlaying);
		Assert.Equal(v.z, g.skier.rigidbody.velocity.z, 3);

		// Moving one lake aside leaves the count at 1, which still protects the skier.
		a.transform.position += Vector3.right * 100;
		Ride(0.1f, b, paco);
		Assert.Equal(1, skier.onIce);
		Assert.True(iceSound.isPlaying);
		Assert.False(g.busted);

		// With no ice left the push resumes and the follower catches the skier.
		b.transform.position += Vector3.right * 100;
		Ride(0.1f, paco);
		Assert.Equal(0, skier.onIce);
		Assert.False(iceSound.isPlaying);
		Assert.NotEqual(v.z, g.skier.rigidbody.velocity.z, 1);
		Assert.True(g.busted);
		Host.Release(0);
	}

	[Fact]
	public void FollowerReusedFromThePoolOnIceLeavesItAtZero()
	{
		HomeWith(0);
		// Both are placed 25 aside and 60 from the skier, so the follower stands on the ice
		// without meeting the skier.
		GameObject lake = Spawn("Lake", Skier(25, -60));
		GameObject paco = Spawn("Paco", Skier(25, -60));
		Run(0.1f);
		Assert.Equal(1, paco.GetComponent<SkierPhysicsProperties>().onIce);
		// Back in the pool while still standing on the ice, it gets no exit; the next spawn takes it again.
		SmartPool.Despawn(paco);
		// The pool hands back the same object, and its ice count restarts at 0.
		Assert.Same(paco, Spawn("Paco", Skier(-30, -100)));
		Assert.Equal(0, paco.GetComponent<SkierPhysicsProperties>().onIce);
		Run(0.1f);
		// A further frame leaves the count at 0 and does not make it negative.
		Assert.Equal(0, paco.GetComponent<SkierPhysicsProperties>().onIce);
		Assert.True(lake.activeSelf);
	}

	[Fact]
	public void UnlockedDistanceGoalsAreNotAnnouncedAgain()
	{
		GlobalStuff g = RunWith(1, "achievement-0-unlocked");
		// Far down the slope, the camera with the skier.
		Vector3 jump = new Vector3(0, 0, -5200 - g.skierTransform.position.z);
		g.skierTransform.position += jump;
		g.mainCamera.transform.position += jump;
		Run(1.1f);
		Assert.Equal(new[] { "Frank Morris" }, Boxes());
		Run(1.1f);
		Assert.Single(Boxes());
		// achievement-0 was already unlocked and is not announced again, and achievement-2 is not
		// unlocked either.
		Assert.Equal(0, PlayerPrefs.GetInt("achievement-2-unlocked"));
	}

	[Fact]
	public void RunEndsOnceWithTheCoinsForItsDistance()
	{
		GlobalStuff g = RunWith(4);
		// Set after the run has started, so the final balance is 50 plus the 229 earned, that is
		// 279.
		PlayerPrefs.SetInt("coins", 50);
		// 999 m: 79.92 + 149.70 = 229.62, truncated to 229.
		g.skierTransform.position = new Vector3(0, g.skierTransform.position.y, -4995);
		g.busted = true;
		Run(0.1f);
		Assert.Equal("ended", g.gameStatus);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(279, PlayerPrefs.GetInt("coins"));
		// Zero life after the end must not end the run again; the balance stays 279.
		g.skierProperties.life = 0;
		// Time is stopped, yet the count-up waits in real time: ten steps of 0.05 s.
		Run(0.6f);
		Assert.Equal("999 mts", Find<UILabel>("TotalMeters").text);
		Assert.Equal("+ 229", Find<UILabel>("Money").text);
		Assert.Equal(279, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void HitsOnDamagingObjectsEndTheRunOnceLifeIsGone()
	{
		GlobalStuff g = RunWith(4);
		SkierProperties skier = g.skierProperties;
		// A tent hit is counted but takes no life.
		skier.life = 12;
		Spawn("Tent", Skier(0, -8));
		Run(0.6f);
		Assert.Equal(1, g.tentCounter);
		Assert.Equal(12, skier.life);
		float speed = g.skier.rigidbody.velocity.magnitude;
		Spawn("House", Skier(0, -8));
		Run(0.6f);
		Assert.Equal(1, g.houseCounter);
		// Half the impact speed.
		Assert.InRange(skier.life, 11.5f - speed / 2, 12.5f - speed / 2);
		// Life below zero means the impact speed was above about 23, since half of it was taken
		// from 12.
		Assert.True(skier.life < 0);
		// The run ends through lost life while busted stays false.
		Assert.False(g.busted);
		Assert.Equal("ended", g.gameStatus);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ElementsStayUntilTheSkierHasLeftOrPassedThem()
	{
		RunWith(1, "weapon-0-bought", "weapon-0-selected", "upgrade-0-bought");
		// The first pickup of a dynamite launch and a casual ramp, both beyond the view.
		GameObject ammo = GameObject.FindGameObjectWithTag("Ammo"), ramp = Spawn("Ramp", Skier(0, -510));
		Ride(1, ramp);
		Assert.True(ammo.activeSelf && ramp.activeSelf);
		// Put 310 up the slope, behind the skier, the ramp is despawned within half a second.
		ramp.transform.position = Skier(0, 310);
		Run(0.5f);
		Assert.False(ramp.activeSelf);
		// The skier at a corner of a lake, far from its middle.
		GlobalStuff g = RunWith(4);
		// The lake's middle is 14 to each side of the skier, yet the lake is kept and counts the
		// skier on ice.
		GameObject lake = Spawn("Lake", Skier(-14, 14));
		Ride(1, lake);
		Assert.True(lake.activeSelf);
		Assert.Equal(1, g.skierPhysicsProperties.onIce);
	}

	[Fact]
	public void FollowerGoesBackToThePoolOnlyFarFromTheSkier()
	{
		GlobalStuff g = HomeWith(0);
		// 490 away stays active and 510 away goes back to the pool, so the limit lies between
		// them.
		GameObject kept = Spawn("Paco", Skier(0, 490)), gone = Spawn("Paco", Skier(0, 510));
		Run(0.1f);
		Assert.True(kept.activeSelf);
		Assert.False(gone.activeSelf);
		Assert.False(g.busted);
	}

	[Fact]
	public void PoolPastItsSizeFollowsItsMode()
	{
		Host.RegisterScene("Pools", () =>
		{
			// One size-2 pool per mode, each named after its mode.
			foreach (PoolExceededMode mode in Enum.GetValues(typeof(PoolExceededMode)))
			{
				SmartPool p = new GameObject("Pool " + mode).AddComponent<SmartPool>();
				p.poolName = mode.ToString(); p.prefab = Host.Prefab(new GameObject("Crate")); p.size = 2; p.exceededMode = mode;
			}
		});
		Host.LoadScene("Pools");
		Dictionary<PoolExceededMode, GameObject[]> got = new Dictionary<PoolExceededMode, GameObject[]>();
		foreach (PoolExceededMode mode in Enum.GetValues(typeof(PoolExceededMode)))
			got[mode] = new[] { SmartPool.Spawn(mode.ToString()), SmartPool.Spawn(mode.ToString()), SmartPool.Spawn(mode.ToString()) };

		// The third spawn in Ignore mode adds a third distinct active copy.
		GameObject[] grown = got[PoolExceededMode.Ignore];
		Assert.Equal(3, new HashSet<GameObject>(grown).Count);
		Assert.All(grown, c => Assert.True(c.activeSelf));
		Assert.Null(got[PoolExceededMode.StopSpawning][2]);
		GameObject[] reused = got[PoolExceededMode.ReUse];
		// In ReUse mode the third spawn takes back the oldest copy in use.
		Assert.Same(reused[0], reused[2]);
		Assert.True(reused[0].activeSelf);
		// Now the second is the oldest in use; a freed copy comes before any take-back.
		Assert.Same(reused[1], SmartPool.Spawn("ReUse"));
		SmartPool.Despawn(reused[0]);
		Assert.False(reused[0].activeSelf);
		Assert.Same(reused[0], SmartPool.Spawn("ReUse"));
		// Two children means the ReUse pool never grew.
		Assert.Equal(2, Find("Pool ReUse").transform.childCount);

		Assert.Null(SmartPool.Spawn("NoSuchPool"));
		GameObject loose = new GameObject("Loose");
		SmartPool.Despawn(loose);
		Run(0.02f);
		// Unity's == on a destroyed object is true; an object from no pool is destroyed on Despawn
		// without an error.
		Assert.True(loose == null);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FrustumHoldsOnlyPointsInView()
	{
		GlobalStuff g = Home();
		Transform cam = g.mainCamera.transform;
		Func<float, float, float, Vector3> at = (right, up, ahead) => cam.position + cam.right * right + cam.up * up + cam.forward * ahead;
		PointInFrustumPlanes inner = g.pointInFrustrumPlanesIn, outer = g.pointInFrustrumPlanesOut;
		Assert.True(inner.PointInCamera(at(0, 0, 20)));
		Assert.False(inner.PointInCamera(at(0, 0, -20)));
		// A point 0.1 ahead lies before the near plane.
		Assert.False(inner.PointInCamera(at(0, 0, 0.1f)));
		// Portrait screen: at 20 ahead the view is 11.5 high each way but 6.9 wide.
		Assert.True(inner.PointInCamera(at(0, 10, 20)));
		Assert.True(inner.PointInCamera(at(6, 0, 20)));
		Assert.False(inner.PointInCamera(at(10, 0, 20)));
		// The outer ring reaches past the inner camera's far plane.
		Assert.False(inner.PointInCamera(at(0, 0, 350)));
		Assert.True(outer.PointInCamera(at(0, 0, 350)));
		Assert.False(outer.PointInCamera(at(0, 0, 450)));
	}

	[Fact]
	public void ChunkCoordinatesAreRefusedWhileRecent()
	{
		GlobalStuff g = Home();
		GameObject chunks = Find("Pool Chunk");
		// An idle second at home adds no chunk.
		int spawned = chunks.GetComponentsInChildren<DespawnChunk>().Length;
		Run(1);
		Assert.Equal(spawned, chunks.GetComponentsInChildren<DespawnChunk>().Length);

		Vector3 cell = new Vector3(2400, 0, -2400);
		Assert.True(g.AddChunkCoordinate(cell));
		// A coordinate is refused while it is among the chunkCoord.Length most recent ones.
		Assert.False(g.AddChunkCoordinate(cell));
		for (int i = 1; i < g.chunkCoord.Length; i++) Assert.True(g.AddChunkCoordinate(new Vector3(240 * i, 0, 9600)));
		// With N = chunkCoord.Length, the cell and N-1 others fill the record, and the cell is
		// still in it.
		Assert.False(g.AddChunkCoordinate(cell));
		// One more distinct coordinate pushes the cell out, so it is taken again.
		Assert.True(g.AddChunkCoordinate(new Vector3(0, 0, 9600)));
		Assert.True(g.AddChunkCoordinate(cell));
	}

	[Theory]
	[InlineData(5)]
	[InlineData(6)]
	public void SlowMotionNeedsSixFollowersAndLastsOneRealSecond(int followers)
	{
		HomeWith(0);
		List<GameObject> police = new List<GameObject>();
		// Followers alternate 8 to each side, 4 apart from z = 3, and are placed before Play.
		for (int i = 0; i < followers; i++) police.Add(Spawn("Paco", new Vector3(i % 2 == 0 ? 8 : -8, 0, 3 + 4 * i)));
		Click("Play");
		// Runs at most 50 frames, stopping as soon as the time scale changes.
		for (int i = 0; i < 50 && Time.timeScale == 1; i++) Run(0.02f);
		Assert.All(police, p => Assert.True(p.GetComponent<ExplodePaco>().exploding));
		if (followers < 6)
		{
			Assert.Equal(1, Time.timeScale);
			Assert.Empty(Boxes());
			return;
		}
		Assert.Equal(0.3f, Time.timeScale);
		Assert.Contains("Psycho Killer", Boxes());
		// The slow motion still holds after 0.96 s and is over by 1.02 s.
		Run(0.96f);
		Assert.Equal(0.3f, Time.timeScale);
		Run(0.06f);
		Assert.Equal(1, Time.timeScale);
	}
}
