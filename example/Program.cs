// The start: does the engine's part (loads the scenes, drives frames and the player's touches) and plays a session as a
// player would, printing what the player sees. Usage: dotnet run --project example [prefs-file]
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Last value recorded per watched key. Show prints only when a key's value differs from the
	/// one stored here, and a key's first appearance always prints because TryGetValue fails.
	/// </summary>
	static readonly Dictionary<string, string> seen = new Dictionary<string, string>();
	/// <summary>
	/// Messageboxes already announced; HashSet.Add returns false for one seen before, so each box
	/// is printed once however long it stays on screen.
	/// </summary>
	static readonly HashSet<GameObject> boxes = new HashSet<GameObject>();

	public static void Main(string[] args)
	{
		// Set before the first PlayerPrefs read on the next line, so the coins printed come from
		// this file. With no argument it is game.prefs.json in the working directory.
		Host.PrefsFile = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "game.prefs.json");
		Console.WriteLine("PlayerPrefs in " + Host.PrefsFile + "; coins saved before this start: " + PlayerPrefs.GetInt("coins"));
		// Builders must be registered before any LoadScene call names a scene.
		Scenes.Register();
		Host.LoadScene("Start");
		// One second is 50 frames of 0.02 s, enough for the Start scene to move on.
		Play(1);
		Console.WriteLine("movie played: " + Handheld.playedMovie);
		// Two runs. Only the second visits the store first, so coins saved during run one can be
		// spent there.
		for (int run = 1; run <= 2; run++)
		{
			Play(3);
			if (run == 2) Shop();
			Say("press play");
			Click("Play");
			Ski();
			// After the run ends, four seconds let the end screens and counters settle before
			// Replay is pressed.
			Play(4);
			Say("press replay");
			Click("Replay");
			Play(2);
		}
		Console.WriteLine("session over; coins " + PlayerPrefs.GetInt("coins"));
	}

	/// <summary>Clicks a widget as NGUI's event system does: a disabled button takes no click.</summary>
	public static void Click(string name)
	{
		// Unity's Find only returns active objects, so a widget must be active to be clicked.
		GameObject go = GameObject.Find(name);
		UIButton button = go.GetComponent<UIButton>();
		// A widget without a UIButton always takes the click. A UIButton whose isEnabled is false
		// gets no OnClick.
		if (button == null || button.isEnabled) go.SendMessage("OnClick");
		else Say(name + " is locked");
		// 0.1 s is five frames, so the click's effects show up before the next step.
		Play(0.1f);
	}

	static void Shop()
	{
		Say("open the store");
		Click("Store");
		Play(1);
		// Walks every ButtonItem under Grid in hierarchy order. Only items in the DisabledPrice or
		// EnabledNotUsing state are clicked; the others are only printed.
		foreach (ButtonItem item in GameObject.Find("Grid").GetComponentsInChildren<ButtonItem>())
		{
			Say("store: " + item.nameLabel.text + " (" + item.price1.text + ") " + item.itemStatus);
			if (item.itemStatus == ButtonItem.ItemStatus.DisabledPrice || item.itemStatus == ButtonItem.ItemStatus.EnabledNotUsing)
			{
				// Clicked by object name, which is "weapon-N" or "upgrade-N" as built in
				// Scenes.Item.
				Click(item.name);
				Say("  now " + item.itemStatus + ", coins " + PlayerPrefs.GetInt("coins"));
			}
		}
		Click("Back");
		Play(1);
	}

	/// <summary>Holds and steers left and right, taps to shoot when there is ammo, until the run ends.</summary>
	static void Ski()
	{
		GlobalStuff global = GlobalStuff.instance;
		GameObject graphic = global.skier.transform.Find("Graphic").gameObject;
		// Stops when the run ends or after 9000 frames, which is 180 s at 50 frames a second.
		for (int frame = 0; global.gameStatus != "ended" && frame < 50 * 180; frame++)
		{
			// One 100-frame (2 s) cycle: hold from frame 10 to 80, then a short tap from 85 to 87
			// if there is ammo.
			int f = frame % 100;
			// frame % 200 < 100 alternates the side each cycle: cycles 0, 2, 4 hold right and
			// cycles 1, 3 hold left, unless a pickup decides the x.
			if (f == 10) Host.Press(0, new Vector2(Steer(global.skierTransform.position, frame % 200 < 100), 400));
			if (f == 80) Host.Release(0);
			if (f == 85 && PlayerPrefs.GetInt("ammo") > 0) { Say("tap to shoot"); Host.Press(0, new Vector2(240, 150)); }
			if (f == 87) Host.Release(0);
			// The pole push of the skiing clip: its animation event.
			if (frame % 25 == 0 && graphic.activeInHierarchy && graphic.GetComponent<Animator>().GetBool("accelerating")) graphic.SendMessage("Brazeo");
			Play(0.02f);
		}
		// No touch stays held into the end screens or the next scene.
		Host.Release(0);
	}

	/// <summary>Where to hold: toward the next pickup ahead, else to one side or the other.</summary>
	static float Steer(Vector3 skier, bool right)
	{
		// Takes the first Ammo-tagged object more than 20 units lower in z than the skier. Its x
		// offset is scaled by 6 and clamped to ±80 around screen x 240. For example, a pickup 10
		// to the right gives 240 + 60 = 300, and one 20 to the right clamps to 320.
		foreach (GameObject ammo in GameObject.FindGameObjectsWithTag("Ammo"))
			if (ammo.transform.position.z < skier.z - 20)
				return 240 + Mathf.Clamp((ammo.transform.position.x - skier.x) * 6, -80, 80);
		return right ? 330 : 150;
	}

	/// <summary>Runs frames for seconds of real time, printing what changed on screen.</summary>
	public static void Play(float seconds)
	{
		// The 1e-4 slack keeps float rounding from adding a frame. Five steps of 0.02 can sum just
		// under 0.1f, which without the slack would run a sixth frame for Play(0.1f).
		for (float t = 0; t < seconds - 1e-4f; t += 0.02f)
		{
			Host.Frame(0.02f);
			Watch();
		}
	}

	/// <summary>
	/// Prefixes each line with real time in seconds to two decimals.
	/// </summary>
	static void Say(string text) { Console.WriteLine("[" + Time.realtimeSinceStartup.ToString("F2") + "s] " + text); }

	static void Show(string key, string value, string text)
	{
		string old;
		// An unchanged value prints nothing. A null text records the new value silently, so a
		// state change back to zero or false is not reported.
		if (seen.TryGetValue(key, out old) && old == value) return;
		seen[key] = value;
		if (text != null) Say(text);
	}

	static void Watch()
	{
		GlobalStuff g = GlobalStuff.instance;
		// Start and Intro have no GlobalStuff, so nothing is watched there.
		if (g == null) return;
		foreach (string screen in new[] { "Loader", "Container Home", "Container Store", "Container Gaming", "Container Busted", "SlideTutorial" })
		{
			GameObject go = GameObject.Find(screen);
			float alpha = go == null ? 0 : go.GetComponent<UISprite>().alpha;
			// Only fully shown (alpha ≥ 1) or fully hidden (≤ 0) states are reported, so a fade
			// prints once at its end. A screen that is not found counts as hidden.
			if (alpha >= 1 || alpha <= 0) Show(screen, alpha.ToString(), "screen " + screen + (alpha >= 1 ? " shown" : " hidden"));
		}
		Show("status", g.gameStatus + g.gameSubStatus, "status " + g.gameStatus + (g.gameSubStatus == "" ? "" : " (" + g.gameSubStatus + ")"));
		// The key is distance divided by 100 and truncated, so at most one line per 100 units
		// travelled.
		Show("distance", ((int)(g.skierPhysicsProperties.distance / 100)).ToString(), "distance " + GameObject.Find("Distance").GetComponent<UILabel>().text + ", life " + g.skierProperties.life.ToString("F0"));
		Show("hits", g.treeChoke + "/" + g.horseChoke + "/" + g.houseCounter + "/" + g.tentCounter + "/" + g.iceCounter + "/" + g.animalChoke + "/" + g.deerChoke,
			"hits: trees " + g.treeChoke + ", horses " + g.horseChoke + ", houses " + g.houseCounter + ", tents " + g.tentCounter + ", ice " + g.iceCounter + ", animals " + g.animalChoke + ", deer " + g.deerChoke);
		Show("life", g.skierProperties.life.ToString("F0"), "life " + g.skierProperties.life.ToString("F0"));
		Show("ammo", PlayerPrefs.GetInt("ammo").ToString(), "ammo " + PlayerPrefs.GetInt("ammo"));
		Show("coins", PlayerPrefs.GetInt("coins").ToString(), "coins " + GameObject.Find("Coins").GetComponent<UILabel>().text + " (saved " + PlayerPrefs.GetInt("coins") + ")");
		int trees = GameObject.FindGameObjectsWithTag("Tree").Length;
		// Reported in steps of 25. For example, 130 and 149 trees both give key 5.
		Show("trees", (trees / 25).ToString(), "world: " + trees + " trees around the chunks near the skier");
		GameObject[] police = GameObject.FindGameObjectsWithTag("PacoFollower");
		float nearest = float.MaxValue;
		// With no police, nearest stays at float.MaxValue; that message does not use it.
		foreach (GameObject p in police) nearest = Mathf.Min(nearest, Vector3.Distance(p.transform.position, g.skierTransform.position));
		int exploding = 0;
		foreach (GameObject p in police) if (p.GetComponent<ExplodePaco>().exploding) exploding++;
		Show("police", police.Length.ToString(), police.Length == 0 ? "no police around" : "police: " + police.Length + ", nearest " + nearest.ToString("F0") + " m");
		Show("blown", exploding.ToString(), exploding == 0 ? null : exploding + " police blown up");
		Show("busted", g.busted.ToString(), g.busted ? "BUSTED" : null);
		Show("tap", GameObject.Find("TapHint") != null ? "on" : "off", "tap hint " + (GameObject.Find("TapHint") != null ? "shown" : "hidden"));
		Transform messageboxes = GameObject.Find("Messageboxes").transform;
		// Only boxes not seen before are printed. Their Title and Text children are looked up by
		// the names Scenes.BuildGUI gives them.
		for (int i = 0; i < messageboxes.childCount; i++)
			if (boxes.Add(messageboxes.GetChild(i).gameObject))
				Say("messagebox: " + messageboxes.GetChild(i).Find("Title").GetComponent<UILabel>().text + " - " + messageboxes.GetChild(i).Find("Text").GetComponent<UILabel>().text);
		// The end screen's labels are read only once the run has ended.
		if (g.gameStatus == "ended")
			Show("result", GameObject.Find("TotalMeters").GetComponent<UILabel>().text + GameObject.Find("Money").GetComponent<UILabel>().text,
				"busted screen: " + GameObject.Find("TotalMeters").GetComponent<UILabel>().text + ", coins " + GameObject.Find("Money").GetComponent<UILabel>().text);
	}
}
