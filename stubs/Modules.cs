// Stand-in for the Unity engine's modules that the scripts call: physics (Collider, Rigidbody, Physics), rendering
// and sound kept as state and printed lines (Renderer, LineRenderer, Material, Animator, AudioSource, Camera),
// input, screen, time, PlayerPrefs, Resources, Application, Debug, SceneManager and the UI's Image and Text.
// Nothing is drawn or heard: what would be is printed, a line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A box of the transform's localScale around its position; rotation is ignored.</summary>
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		Vector3 half
		{
			get { var s = transform.localScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f; }
		}

		internal bool Overlaps(Collider o)
		{
			for (int i = 0; i < 3; i++)
				if (Math.Abs(transform.position[i] - o.transform.position[i]) >= half[i] + o.half[i]) return false;
			return true;
		}

		// Where the ray enters the box: its distance and the normal of that face. A ray that starts inside misses.
		internal bool Intersect(Ray ray, out float distance, out Vector3 normal)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			normal = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				float lo = transform.position[i] - half[i], hi = transform.position[i] + half[i];
				if (Math.Abs(d) < 1e-9f)
				{
					if (o < lo || o > hi) { distance = 0; return false; }
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2) (t1, t2) = (t2, t1);
				if (t1 > near)
				{
					near = t1;
					normal = Vector3.zero;
					normal[i] = d > 0 ? -1 : 1;
				}
				far = Math.Min(far, t2);
			}
			distance = near;
			return near >= 0 && near <= far;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool freezeRotation;
		public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime / mass;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			bool found = false;
			foreach (var c in Host.Active<Collider>())
				if (c.enabled && c.Intersect(ray, out var d, out var n) && d <= maxDistance && (!found || d < hitInfo.distance))
				{
					found = true;
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * d, normal = n, distance = d, collider = c };
				}
			return found;
		}

		// The frame's physics: bodies move by their velocity, then colliders that start to overlap are told.
		internal static void Step(float deltaTime)
		{
			foreach (var body in Host.Active<Rigidbody>()) body.transform.position += body.velocity * deltaTime;
			var colliders = Host.Active<Collider>().Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j]))
						now.Add((colliders[i], colliders[j]));
			Host.Trigger(now);
		}
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
	}

	public class Renderer : Component
	{
		Material own;
		public bool enabled { get; set; } = true;
		// Each renderer has its own material, so changing its colour changes no other object.
		public Material material { get => own ??= new Material(); set => own = value; }

		internal override Component CloneFor(GameObject copy)
		{
			var r = (Renderer)base.CloneFor(copy);
			r.own = own == null ? null : new Material { color = own.color };
			return r;
		}
	}

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[2];
		public float startWidth, endWidth;
		public int positionCount => positions.Length;
		public void SetVertexCount(int count) => positions = new Vector3[count];
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		public Vector3 GetPosition(int index) => positions[index];
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}

	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1f;
		/// <summary>The state that Play last set.</summary>
		public string state { get; private set; }
		public void Play(string stateName) => state = stateName;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Debug.Log($"{name} plays {(clip ? clip.name : "nothing")}");
		public void Stop() => Debug.Log($"{name} stops");
	}

	public class Camera : Behaviour
	{
		public static Camera main => Host.Active<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

		/// <summary>A ray from the camera through a screen point: 60 degrees of vertical view, origin at the bottom left.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(Math.PI / 6), aspect = (float)Screen.width / Screen.height;
			var local = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public enum KeyCode { None, Space }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool held, heldBefore;
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches => new Touch[0];
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetKeyDown(string name) => Enum.TryParse(name, true, out KeyCode key) && GetKeyDown(key);
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && held && !heldBefore;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 600;
	}

	public static class Time
	{
		public static float deltaTime => (float)Host.deltaTime;
		public static float time => (float)Host.time;
		public static float fixedDeltaTime => 0.02f;
	}

	/// <summary>Kept for the life of the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0f;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public class Sprite : Object { }

	public static class Resources
	{
		/// <summary>A Sprite named after the file of that name under Resources/ beside the program; null where none is.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			var folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			bool found = Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0;
			return found && systemTypeInstance == typeof(Sprite) ? new Sprite { name = Path.GetFileName(path) } : null;
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Host.LoadScene(name);
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
		public static void Quit() => Debug.Log("Quit");
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		public static void DrawLine(Vector3 start, Vector3 end, Color color) => Log($"DrawLine {start} {end} {color}");
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) => Log($"DrawRay {start} {dir} {color}");
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Host.LoadScene(sceneName);
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite { get; set; }
	}

	public class Text : MonoBehaviour
	{
		public string text { get; set; }
	}
}
