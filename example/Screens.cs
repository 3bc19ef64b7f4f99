// The host's part, as the engine and the scene files would play it: builds each screen that the
// scripts load with the objects, tags, components and field values that the scripts look up, and
// reports the contacts and clip events that physics and the clips would send.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Screens
{
	/// <summary>Each on-screen button of the current screen and the object its method is sent to.</summary>
	public static readonly List<KeyValuePair<GameObject, GameObject>> buttons = new List<KeyValuePair<GameObject, GameObject>>();
	static readonly string[] fighters = { "BlackShadow", "Blade", "BullHead", "MadamLucy", "Xamia", "Jacky", "Soilder", "Demon" };
	static readonly string[] playerButtons = { "rightkick", "leftkick", "rightpunch", "crouch", "leftmove", "rightmove", "jumpmove", "leftpunch", "doublepunch", "doublekick", "block" };
	/// <summary>How close the fighters must be for a punch or kick to reach the other body.</summary>
	public const float reach = 2.5f;
	static readonly HashSet<string> touching = new HashSet<string>();

	/// <summary>Starts the engine's hooks; the screen comes with the first Engine.Load.</summary>
	public static void Start()
	{
		Engine.BuildScreen = Build;
		Engine.ClipStarted = ClipStarted;
	}

	public static void Build(string name)
	{
		buttons.Clear();
		touching.Clear();
		if (name == "mainmenu")
			Button("ChooseMenu", null, new GameObject("mainmenu").AddComponent<mainmenu>().gameObject);
		else if (name == "selectplayer")
			Selection();
		else if (name.StartsWith("Level"))
			Bout(name == "Level6" ? "level6" : name);
	}

	/// <summary>Presses the named button if it is on; false when the screen has no such button on.</summary>
	public static bool Press(string name)
	{
		var button = buttons.FirstOrDefault(b => b.Key.name == name && b.Key.activeInHierarchy);
		if (button.Key == null) return false;
		button.Value.SendMessage(name);
		return true;
	}

	static GameObject Button(string name, GameObject parent, GameObject owner)
	{
		var button = Child(name, "Untagged", parent);
		buttons.Add(new KeyValuePair<GameObject, GameObject>(button, owner));
		return button;
	}

	static GameObject Child(string name, string tag, GameObject parent)
	{
		var child = new GameObject(name) { tag = tag };
		if (parent != null) child.transform.parent = parent.transform;
		return child;
	}

	static void Selection()
	{
		var menu = new GameObject("selectplayer").AddComponent<SelectMenu>();
		foreach (var fighter in fighters) Button(fighter, null, menu.gameObject);
		menu.JackyButton = buttons[5].Key;
		menu.SoilderButton = buttons[6].Key;
		menu.DemonButton = buttons[7].Key;
		menu.JackyClosed = new GameObject("JackyClosed");
		menu.SoilderClosed = new GameObject("SoilderClosed");
		menu.DemonClosed = new GameObject("DemonClosed");
	}

	static void Bout(string scriptName)
	{
		var type = typeof(move).Assembly.GetType(scriptName);
		var level = new GameObject(scriptName).AddComponent(type);
		var clock = new GameObject("clock").AddComponent<GUIText>();
		foreach (var side in new[] { "player", "enemy" })
			for (int number = 1; number <= 8; number++)
				type.GetField(side + number).SetValue(level, Fighter(side, number, clock));
		type.GetField("youwinbanner").SetValue(level, new GameObject("youwinbanner") { active = false });
		type.GetField("youlosebanner").SetValue(level, new GameObject("youlosebanner") { active = false });
		var view = new GameObject("camera") { tag = "MainCamera" };
		view.transform.position = new Vector3(0, 2, -12);
		view.AddComponent<Camera>();
		view.AddComponent<cameraFollowscript>();
		view.AddComponent<Resultcamera>();
		Child("middle", "middle", null);
		Child("playerposition", "playerposition", null).transform.position = new Vector3(-3, 0, 0);
		Child("enemyposition", "enemyposition", null).transform.position = new Vector3(3, 0, 0);
		Child("leftWall", "leftWall", null).AddComponent<Collider>().transform.position = new Vector3(-8, 0, 0);
		Child("rightWall", "rightWall", null).AddComponent<Collider>().transform.position = new Vector3(8, 0, 0);
		for (int corner = 1; corner <= 2; corner++) new GameObject("bord" + corner).AddComponent<bord>().type = corner;
	}

	static GameObject Fighter(string side, int number, GUIText clock)
	{
		var fighter = new GameObject(side + number) { tag = side, active = false };
		var anim = Child(side + "anim", side + "anim", fighter);
		anim.AddComponent<Animation>();
		fighter.AddComponent<CharacterController>();
		fighter.AddComponent<AudioSource>();
		var jack = fighter.AddComponent<audiojack>();
		jack.playeranim = anim;
		Sounds(jack);
		foreach (var limb in new[] { "hand", "leg" })
		{
			var hit = Child(side + limb, side + limb, fighter);
			hit.AddComponent<Collider>();
			hit.AddComponent<playercollision>().plyhit = Spark(fighter);
		}
		if (side == "player")
		{
			var player = fighter.AddComponent<move>();
			fighter.AddComponent<rekoplayertrigger>();
			Sounds(player);
			player.texttype = clock;
			var handed = playerButtons.Select(name => Button(name, fighter, fighter)).ToArray();
			player.rightkickbutton = handed[0];
			player.leftkickbutton = handed[1];
			player.rightpunchbutton = handed[2];
			player.DownButton = handed[3];
			player.LeftButton = handed[4];
			player.RightButton = handed[5];
			player.UpButton = handed[6];
		}
		else
		{
			fighter.transform.rotation = Quaternion.Euler(0, -90, 0);
			Sounds(fighter.AddComponent<rekoenemyscript2>());
			var trigger = fighter.AddComponent<rekoenemytriggerscript>();
			trigger.plyhit = Spark(fighter);
			trigger.plyhit2 = Spark(fighter);
			Child("enemychest", "enemychest", fighter).AddComponent<Collider>();
		}
		return fighter;
	}

	static ParticleEmitter Spark(GameObject fighter)
	{
		return Child("spark", "Untagged", fighter).AddComponent<ParticleEmitter>();
	}

	/// <summary>A blank placeholder for every sound the script is handed.</summary>
	static void Sounds(MonoBehaviour script)
	{
		foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(script, new AudioClip { name = field.Name });
	}

	/// <summary>One frame, then the contacts with the walls that it made or ended.</summary>
	public static void Step()
	{
		Engine.Frame();
		Contacts();
	}

	/// <summary>Walls: a fighter touches a wall once it reaches it, and leaves it when it steps back.</summary>
	static void Contacts()
	{
		foreach (var wall in new[] { GameObject.FindWithTag("leftWall"), GameObject.FindWithTag("rightWall") })
			foreach (var fighter in new[] { GameObject.FindWithTag("player"), GameObject.FindWithTag("enemy") })
			{
				if (wall == null || fighter == null) continue;
				float x = fighter.transform.position.x, edge = wall.transform.position.x;
				bool reached = wall.tag == "leftWall" ? x <= edge : x >= edge;
				string key = wall.tag + fighter.tag;
				if (reached == touching.Contains(key)) continue;
				if (reached) touching.Add(key); else touching.Remove(key);
				fighter.SendMessage(reached ? "OnTriggerEnter" : "OnTriggerExit", wall.GetComponent<Collider>());
			}
	}

	/// <summary>A clip's sound event, and for a punch or kick the limb entering the other body.</summary>
	static void ClipStarted(Animation clips, string clip)
	{
		var fighter = clips.transform.parent.gameObject;
		string limb = clip.Contains("punch") ? "hand" : clip.Contains("kick") ? "leg" : null;
		string sound = limb == "hand" ? "punchsnd" : limb == "leg" ? "kicksnd" : clip.Contains("beat") ? "beatsnd" : clip.StartsWith("rekodie") && !clip.Contains("pose") ? "deadsnd" : null;
		if (sound != null) fighter.SendMessage(sound);
		var other = GameObject.FindWithTag(fighter.tag == "player" ? "enemy" : "player");
		if (limb == null || other == null || Vector3.Distance(fighter.transform.position, other.transform.position) > reach) return;
		var hit = GameObject.FindWithTag(fighter.tag + limb);
		var point = (fighter.transform.position + other.transform.position) / 2 + Vector3.up;
		other.SendMessage("OnTriggerEnter", hit.GetComponent<Collider>());
		other.SendMessage("OnCollisionEnter", new Collision(hit, point));
		hit.SendMessage("OnCollisionEnter", new Collision(other.tag == "enemy" ? GameObject.FindWithTag("enemychest") : other, point));
	}
}
