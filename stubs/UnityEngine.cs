// Stand-in for the Unity engine (assembly UnityEngine), written for this project from what its
// scripts call; it is not Unity. It has no renderer, physics, art or scene files: a host program
// builds each screen out of GameObjects and components, steps the frames with Engine.Frame, and
// reports contacts and button presses with SendMessage. Every clip is a blank one-second clip.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>The host's side of the stand-in: the current screen and its frame loop.</summary>
	public static class Engine
	{
		/// <summary>Asked to build the named screen once the old one is dropped.</summary>
		public static Action<string> BuildScreen;
		/// <summary>Told when a clip starts on an Animation, as the clips' events would.</summary>
		public static Action<Animation, string> ClipStarted;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		static KeyCode pressed = KeyCode.None;

		/// <summary>The current screen's objects, on or off.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		/// <summary>Presses the key for the next frame only.</summary>
		public static void PressKey(KeyCode key) { pressed = key; }

		/// <summary>Drops the screen's objects and coroutines and builds the named screen.</summary>
		public static void Load(string name)
		{
			objects.Clear();
			routines.Clear();
			Application.loadedLevelName = name;
			Application.pendingLevel = null;
			if (BuildScreen != null) BuildScreen(name);
			Awaken();
		}

		static bool Awaken()
		{
			var waking = Scripts().Where(s => !s.awoken).ToList();
			foreach (var script in waking) { script.awoken = true; Call(script, "Awake", null); }
			return waking.Count > 0;
		}

		/// <summary>One frame: Awake and Start, Update, coroutines, clips, then a pending screen change.</summary>
		public static void Frame()
		{
			Input.down = pressed;
			pressed = KeyCode.None;
			Time.time += Time.deltaTime;
			for (bool more = true; more; )
			{
				more = Awaken();
				foreach (var script in Scripts().Where(s => !s.started)) { script.started = more = true; Call(script, "Start", null); }
			}
			foreach (var script in Scripts().Where(s => s.started))
				if (script.gameObject.activeInHierarchy) Call(script, "Update", null);
			foreach (var routine in routines.ToArray())
				if (routine.resumeAt <= Time.time + 1e-4) routine.Step();
			foreach (var o in objects.Where(o => o.activeInHierarchy).ToArray())
				foreach (var clips in o.components.OfType<Animation>().ToArray()) clips.Advance(Time.deltaTime);
			Input.down = KeyCode.None;
			if (Application.pendingLevel != null) Load(Application.pendingLevel);
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.ToArray().Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<MonoBehaviour>().Where(s => s.enabled)).ToList();
		}

		/// <summary>Calls the script's method of that exact name, if it has one, as the engine does.</summary>
		internal static void Call(MonoBehaviour script, string name, object value)
		{
			int count = value == null ? 0 : 1;
			var method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
			if (method == null) return;
			try { method.Invoke(script, count == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}

	public class Object
	{
		public string name { get; set; }

		/// <summary>A copy of the original's object at that place; returns the copy's matching part.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
			foreach (var part in source.components.Where(c => !(c is Transform)))
			{
				var clone = (Component)part.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script) script.awoken = script.started = false;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		/// <summary>The object's own flag; it runs only while its parents are on too.</summary>
		public bool active = true;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var part = (Component)Activator.CreateInstance(type);
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (var child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		/// <summary>Calls the method of that name on each script of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(script, methodName, value);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		/// <summary>An object of the current screen with that name that is on, else null.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine to its first yield now; the rest follows in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var running = new Coroutine(routine);
			Engine.routines.Add(running);
			running.Step();
			return running;
		}
	}

	public class YieldInstruction { }

	public class Coroutine : YieldInstruction
	{
		readonly IEnumerator routine;
		internal double resumeAt;

		internal Coroutine(IEnumerator routine) { this.routine = routine; }

		internal void Step()
		{
			if (!routine.MoveNext()) { Engine.routines.Remove(this); return; }
			var wait = routine.Current as WaitForSeconds;
			resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>Moves in the object's own space.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Turns by z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return Turn(0, 1, 0, y) * Turn(1, 0, 0, x) * Turn(0, 0, 1, z);
		}

		static Quaternion Turn(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Time
	{
		/// <summary>The fixed step of one frame, set by the host.</summary>
		public static float deltaTime = 0.02f;
		/// <summary>Game time since the start, in seconds.</summary>
		public static double time;
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();
		/// <summary>From min up to but not including max.</summary>
		public static int Range(int min, int max) { return source.Next(min, max); }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode down = KeyCode.None;
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && down == key; }
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static bool hasQuit;
		internal static string pendingLevel;

		/// <summary>The screen changes at the end of this frame.</summary>
		public static void LoadLevel(string name) { loadedLevelName = pendingLevel = name; }
		public static void Quit() { hasQuit = true; }
	}

	/// <summary>Whole numbers by key, kept in a plain text file in the working folder.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = (File.Exists(file) ? File.ReadAllLines(file) : new string[0])
						.Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
				return values;
			}
		}

		public static int GetInt(string key) { int value; return Values.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value)); }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>The clip's state, made on first use.</summary>
		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state)) states[name] = state = new AnimationState { name = name };
				return state;
			}
		}

		public bool isPlaying { get { return states.Values.Any(s => s.enabled); } }
		public IEnumerator GetEnumerator() { return states.Values.ToList().GetEnumerator(); }

		public bool Play(string animation) { Switch(animation); return true; }
		public void CrossFade(string animation) { Switch(animation); }
		public void CrossFade(string animation, float fadeLength) { Switch(animation); }

		void Switch(string animation)
		{
			var state = this[animation];
			foreach (var other in states.Values.Where(s => s != state)) other.enabled = false;
			if (state.enabled) return;
			state.time = 0;
			state.enabled = true;
			if (Engine.ClipStarted != null) Engine.ClipStarted(this, animation);
		}

		internal void Advance(float deltaTime)
		{
			foreach (var state in states.Values.Where(s => s.enabled).ToArray())
			{
				state.time += deltaTime * state.speed;
				if (state.time >= state.length) state.enabled = false;
			}
		}
	}

	public class AnimationState
	{
		public string name;
		public bool enabled;
		public float speed = 1;
		public float time;
		public float length = 1;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>Every clip played, in order.</summary>
		public List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	public class Collider : Component { }

	public class CharacterController : Collider
	{
		public Vector3 velocity;
		public bool isGrounded { get { return transform.position.y <= 0; } }

		/// <summary>Moves the object, never below the ground at y = 0.</summary>
		public void Move(Vector3 motion)
		{
			var position = transform.position + motion;
			position.y = Math.Max(position.y, 0);
			transform.position = position;
			velocity = motion / Time.deltaTime;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>A screen point, z units in front of the camera, in world space.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfHeight = position.z * (float)Math.Tan(fieldOfView * Math.PI / 360);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			var local = new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;

		public Collision(GameObject other, Vector3 point)
		{
			gameObject = other;
			contacts = new[] { new ContactPoint { point = point } };
		}
	}

	public class ParticleEmitter : Component
	{
		public int particleCount;
		public void Emit() { particleCount++; }
	}

	public class GUIText : Behaviour
	{
		public string text;
	}
}
