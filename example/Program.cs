// The start of the game here: plays the host's part through the stand-ins in stubs/. It builds
// each screen the scripts load, runs the frames at a fixed step, and turns typed lines into
// button presses: "NAME" or "NAME SECONDS" presses the on-screen button NAME, "wait SECONDS" lets
// the game run, "escape" presses Escape for one frame.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
	static string shown;

	static void Main(string[] args)
	{
		Screens.Start();
		Engine.Load(args.Length > 0 ? args[0] : "mainmenu");
		Step();
		Report();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			float seconds = words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 0;
			int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
			if (words[0] == "escape")
			{
				Engine.PressKey(KeyCode.Escape);
				Step();
			}
			else if (words[0] == "wait")
				for (int i = 0; i < frames && !Application.hasQuit; i++) Step();
			else if (!Screens.Press(words[0]))
				Console.WriteLine("no button " + words[0] + " is on here");
			else
				for (int i = 0; i < frames && !Application.hasQuit && (i == 0 || Screens.Press(words[0])); i++) Step();
			Report();
		}
	}

	static void Step()
	{
		Screens.Step();
		if (shown != Application.loadedLevelName) Console.WriteLine("screen: " + (shown = Application.loadedLevelName));
		if (Application.hasQuit) Console.WriteLine("the game quit");
	}

	static void Report()
	{
		string state = Application.loadedLevelName;
		var player = GameObject.FindWithTag("player");
		var enemy = GameObject.FindWithTag("enemy");
		if (state == "selectplayer")
			state += " | open: " + string.Join(", ", Screens.buttons.Where(b => b.Key.activeInHierarchy).Select(b => b.Key.name));
		else if (player != null && enemy != null)
		{
			var fighter = player.GetComponent<move>();
			state += string.Format(CultureInfo.InvariantCulture, " | player {0:0.#} {1} | enemy {2:0.#} {3} | clock {4:0.##} | distance {5:0.##}",
				fighter.health, Clip(GameObject.FindWithTag("playeranim")), enemy.GetComponent<rekoenemyscript2>().health,
				Clip(GameObject.FindWithTag("enemyanim")), fighter.timeleft, Vector3.Distance(player.transform.position, enemy.transform.position));
			foreach (var banner in new[] { "youwinbanner", "youlosebanner" })
				if (GameObject.Find(banner) != null) state += " | " + banner;
		}
		Console.WriteLine(state + " | ads asked: " + AdBuddizBinding.adsAsked);
	}

	static string Clip(GameObject anim)
	{
		var playing = anim.animation.Cast<AnimationState>().FirstOrDefault(s => s.enabled);
		return playing == null ? "(still)" : playing.name;
	}
}
