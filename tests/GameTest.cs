using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the engine stand-in afresh, with empty PlayerPrefs and the example's scenes.</summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Host.Reset();
		Host.Log = s => { };
		Scenes.Register();
	}

	public void Dispose() { Host.Reset(); }

	protected static void Run(float seconds) { Host.Run(seconds); }

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>A click as NGUI's event system gives it: none on a disabled button.</summary>
	protected static void Click(string name)
	{
		GameObject go = GameObject.Find(name);
		UIButton button = go.GetComponent<UIButton>();
		if (button == null || button.isEnabled) go.SendMessage("OnClick");
		Run(0.1f);
	}

	/// <summary>The Game scene loaded, its loader faded and the home screen up.</summary>
	protected static GlobalStuff Home()
	{
		Host.LoadScene("Game");
		Run(2);
		return GlobalStuff.instance;
	}

	/// <summary>A run started from the home screen's play button and left going for seconds.</summary>
	protected static GlobalStuff StartRun(float seconds)
	{
		GlobalStuff g = Home();
		Click("Play");
		Run(seconds);
		return g;
	}
}
