// Stand-in for the Unity player loop, which the engine runs and scripts never see: the host's part (the example,
// or a test) builds a scene with new GameObject(...), sets input and plays it with Frame or Play. Unity has no
// such class; it is the few members a host needs to drive the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int lastFrame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Host
	{
		const double Epsilon = 1e-5;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static bool unload;
		internal static double time, deltaTime;
		static int frame;

		/// <summary>The last scene that SceneManager.LoadScene or Application.LoadLevel asked for.</summary>
		public static string loadedScene { get; private set; }

		/// <summary>Empties the scene and the input, and sets the clock back to 0. PlayerPrefs stay.</summary>
		public static void Reset()
		{
			foreach (var o in objects.ToList()) Kill(o);
			coroutines.Clear(); doomed.Clear(); touching.Clear();
			time = deltaTime = frame = 0;
			unload = false;
			loadedScene = null;
			Input.keysDown.Clear();
			Input.held = Input.heldBefore = false;
			Input.mousePosition = Vector3.zero;
		}

		/// <summary>Holds the key down for the next frame.</summary>
		public static void Press(KeyCode key) => Input.keysDown.Add(key);

		/// <summary>Puts the pointer (the mouse, or one finger) at a screen point, held down or not, from the next frame on.</summary>
		public static void Pointer(Vector3 position, bool held)
		{
			Input.mousePosition = position;
			Input.held = held;
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>Plays frames of deltaTime each until the given seconds of game time have passed.</summary>
		public static void Play(float seconds, float deltaTime = 0.02f)
		{
			for (double end = time + seconds - Epsilon; time < end;) Frame(deltaTime);
		}

		/// <summary>One frame: Start, physics and triggers, Update, coroutines, LateUpdate, then what is due to go.</summary>
		public static void Frame(float deltaTime)
		{
			frame++;
			Host.deltaTime = deltaTime;
			time += deltaTime;
			for (MonoBehaviour b; (b = Behaviours().FirstOrDefault(x => !x.started)) != null;)
			{
				b.started = true;
				Send(b, "Start", null);
			}
			Physics.Step(deltaTime);
			foreach (var b in Behaviours().Where(x => x.started && Live(x))) Send(b, "Update", null);
			foreach (var c in coroutines.ToList())
				if (c.owner.destroyed) coroutines.Remove(c);
				else if (c.lastFrame < frame && time >= c.resumeAt - Epsilon) Step(c);
			foreach (var b in Behaviours().Where(x => x.started && Live(x))) Send(b, "LateUpdate", null);
			foreach (var d in doomed.ToList())
				if (time >= d.due - Epsilon) { doomed.Remove(d); Kill(d.obj); }
			if (unload)
			{
				unload = false;
				foreach (var o in objects.ToList()) Kill(o);
			}
			Input.keysDown.Clear();
			Input.heldBefore = Input.held;
		}

		internal static IEnumerable<T> Active<T>() =>
			objects.Where(o => o.activeSelf).SelectMany(o => o.components.ToList()).OfType<T>().ToList();

		// Checked again as each is called, so one turned off earlier in the frame is skipped.
		static bool Live(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeSelf;
		static List<MonoBehaviour> Behaviours() => Active<MonoBehaviour>().Where(Live).ToList();

		internal static void LoadScene(string name)
		{
			Debug.Log("LoadScene " + name);
			loadedScene = name;
			unload = true;
		}

		internal static void DestroyLater(Object obj, float t) => doomed.Add((obj, time + t));

		static void Kill(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				objects.Remove(go);
				foreach (var c in go.components) c.destroyed = true;
			}
			else if (obj is Component c) c.gameObject.components.Remove(c);
		}

		/// <summary>Calls the method of that name on each MonoBehaviour of an active object; false where none has it.</summary>
		internal static bool Broadcast(GameObject go, string method, object value)
		{
			bool any = false;
			if (go && go.activeSelf)
				foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) any |= Send(b, method, value);
			return any;
		}

		// Messages are found by name whatever their access; one that returns IEnumerator runs as a coroutine.
		// An exception is logged and the frame goes on, as in the engine.
		internal static bool Send(MonoBehaviour b, string method, object value)
		{
			var m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(x => x.Name == method && x.GetParameters().Length <= 1)
				.OrderBy(x => x.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
			if (m == null) return false;
			try
			{
				var result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine) StartCoroutine(b, routine);
			}
			catch (Exception e) { Debug.LogError((e as TargetInvocationException)?.InnerException ?? e); }
			return true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.lastFrame = frame;
			coroutines.Remove(c);
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); more = false; }
			if (!more) return;
			c.resumeAt = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
			coroutines.Add(c);
		}

		internal static void Trigger(HashSet<(Collider, Collider)> now)
		{
			var entered = now.Where(p => !touching.Contains(p)).ToList();
			touching = now;
			foreach (var (a, b) in entered)
			{
				Broadcast(a.gameObject, "OnTriggerEnter", b);
				Broadcast(b.gameObject, "OnTriggerEnter", a);
			}
		}
	}
}
