using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs a screen as the start program does: built by Screens, stepped frame by frame.</summary>
public abstract class Play
{
	protected Play()
	{
		Screens.Start();
		AdBuddizBinding.adsAsked = 0;
		Application.hasQuit = false;
	}

	/// <summary>Builds the screen for the chosen fighter and runs its first frame.</summary>
	protected static void Load(string screen, int chosen = 1)
	{
		PlayerPrefs.SetInt("chsply", chosen);
		Engine.Load(screen);
		Screens.Step();
	}

	/// <summary>Builds the bout and runs it past the five seconds before the fight starts.</summary>
	protected static void Fight(string level = "Level1")
	{
		Load(level);
		Run(5.1f);
	}

	protected static void Run(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime); frame++) Screens.Step();
	}

	protected static T Find<T>(string tag) where T : Component
	{
		return GameObject.FindWithTag(tag).GetComponent<T>();
	}
}
