// Stand-in for the game engine's runtime (namespaces UnityEngine and UnityEngine.SceneManagement):
// not the engine, only the types and members the scripts in src/ call, with the behaviour they rely
// on, and Host, the few calls through which example/ and the tests build scenes and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	/// <summary>
	/// Unity overrides == so that a destroyed object compares equal to null; this stub keeps
	/// reference equality, so a destroyed object still tests non-null here.
	/// </summary>
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Components are copied field by field, so a field pointing at another object still points
		/// at the original's. Unity repoints references inside the copied hierarchy at the copies.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Object.Copy(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Wake(copy);
			return copy;
		}

		private static GameObject Copy(GameObject original)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			foreach (Component component in original.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script)
				{
					script.awoken = false;
					script.started = false;
				}
				copy.components.Add(clone);
			}
			foreach (Transform child in original.transform.children)
			{
				Object.Copy(child.gameObject).transform.SetParent(copy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Only a GameObject is removed, and at once. Unity also destroys components and waits
		/// until the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject == null)
			{
				return;
			}
			if (gameObject.transform.parent != null)
			{
				gameObject.transform.parent.children.Remove(gameObject.transform);
			}
			Host.roots.Remove(gameObject);
			Host.Forget(gameObject);
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when a tag is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";

		private bool active = true;

		internal bool destroyed;

		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			this.transform = this.AddComponent<Transform>();
			Host.roots.Add(this);
		}

		public bool activeSelf => this.active;

		public bool activeInHierarchy => this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			this.active = value;
			if (value)
			{
				Host.Wake(this);
			}
		}

		public T GetComponent<T>()
		{
			return this.components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Host.All().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Host.All().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => this.gameObject.transform;

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation = Quaternion.identity;

		internal Transform parent;

		internal readonly List<Transform> children = new List<Transform>();

		public int childCount => this.children.Count;

		public Transform GetChild(int index)
		{
			return this.children[index];
		}

		/// <summary>
		/// A null parent throws here, unlike Unity, which moves the object back to the scene root.
		/// The old parent also keeps the child in its list, where Unity moves it.
		/// </summary>
		public void SetParent(Transform parent)
		{
			Host.roots.Remove(this.gameObject);
			this.parent = parent;
			parent.children.Add(this);
		}

		public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			Vector3 move = new Vector3(x, y, z);
			this.position += relativeTo == Space.Self ? this.rotation * move : move;
		}

		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			Quaternion turn = Quaternion.Euler(x, y, z);
			this.rotation = relativeTo == Space.Self ? this.rotation * turn : turn * this.rotation;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Time.now + time, repeat = -1f });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Time.now + time, repeat = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Host.timers.RemoveAll(t => t.owner == this && t.method == methodName);
		}

		public void StartCoroutine(string methodName)
		{
			Host.Resume(this, (IEnumerator)Host.Call(this, methodName));
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		// Scaled time since the run began, which Invoke and WaitForSeconds count in.
		internal static double now;

		// Unscaled time since the run began, which WaitForSecondsRealtime counts in.
		internal static double realtime;

		/// <summary>
		/// Host.Frame sets this to timeScale / 60 each frame, where Unity measures the real time of
		/// the last frame.
		/// </summary>
		public static float deltaTime { get; internal set; }

		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keysDown.Contains(key);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and Host.Reset clears them, unlike Unity, which keeps them on
		/// disk between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return PlayerPrefs.values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.values[key] = value;
		}
	}

	public static class Application
	{
		/// <summary>
		/// Prints the address instead of opening it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("url " + url);
		}

		/// <summary>
		/// Prints and raises Host.quit, which ends Program's loop, instead of closing the
		/// application.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("quit");
			Host.quit = true;
		}

		public static void LoadLevel(string name)
		{
			SceneManagement.SceneManager.LoadScene(name);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			Host.loading = new AsyncOperation { scene = name };
			return Host.loading;
		}
	}

	public class AsyncOperation
	{
		internal string scene;

		public float progress { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForSecondsRealtime
	{
		internal readonly float seconds;

		public WaitForSecondsRealtime(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			// Halves go to the even number, as the engine rounds.
			return (int)Math.Round(f, MidpointRounding.ToEven);
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return Random.random.Next(min, max);
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Any index other than 0 or 1 reads and writes z here, unlike Unity, which throws for an
		/// index outside 0 to 2.
		/// </summary>
		public float this[int axis]
		{
			get { return axis == 0 ? this.x : axis == 1 ? this.y : this.z; }
			set
			{
				if (axis == 0) this.x = value;
				else if (axis == 1) this.y = value;
				else this.z = value;
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public struct Quaternion
	{
		public float x;

		public float y;

		public float z;

		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		// Turns about z, then x, then y, in degrees.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Quaternion.Axis(0f, 1f, 0f, y) * Quaternion.Axis(1f, 0f, 0f, x) * Quaternion.Axis(0f, 0f, 1f, z);
		}

		private static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360.0;
			float sin = (float)Math.Sin(half);
			return new Quaternion(ax * sin, ay * sin, az * sin, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x, a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0f) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public void Play()
		{
			if (this.enabled)
			{
				Console.WriteLine("sound " + this.gameObject.name);
			}
		}
	}

	public class Animator : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
	}

	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	/// <summary>
	/// The host's side: scenes registered by name and built in code, frames of 1/60 s, key presses
	/// and calls that take effect in the next frame.
	/// </summary>
	public static class Host
	{
		internal class Timer
		{
			public MonoBehaviour owner;

			public string method;

			public IEnumerator routine;

			public double due;

			public bool realtime;

			public float repeat;
		}

		private const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		internal static readonly List<GameObject> roots = new List<GameObject>();

		internal static readonly List<Timer> timers = new List<Timer>();

		private static readonly List<Action> calls = new List<Action>();

		private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		internal static AsyncOperation loading;

		internal static string pending;

		public static bool quit;

		public static string scene { get; private set; }

		public static IEnumerable<GameObject> Roots => Host.roots.ToArray();

		public static void Register(string name, Action build)
		{
			Host.scenes[name] = build;
		}

		/// <summary>
		/// Removes the scene's objects and builds the named scene at once.
		/// </summary>
		public static void Open(string name)
		{
			foreach (GameObject root in Host.roots.ToArray())
			{
				Object.Destroy(root);
			}
			Host.timers.Clear();
			Host.calls.Clear();
			Host.loading = null;
			Host.scene = name;
			Host.scenes[name]();
			foreach (GameObject root in Host.roots.ToArray())
			{
				Host.Wake(root);
			}
		}

		/// <summary>
		/// Starts a run afresh: no saved values, time running, no key or scene load pending.
		/// </summary>
		public static void Reset()
		{
			PlayerPrefs.values.Clear();
			Time.timeScale = 1f;
			Host.pressed.Clear();
			Host.pending = null;
			Host.quit = false;
		}

		/// <summary>
		/// Takes an object out of the scene, as a prefab that Instantiate copies.
		/// </summary>
		public static GameObject Prefab(GameObject gameObject)
		{
			Host.roots.Remove(gameObject);
			return gameObject;
		}

		/// <summary>
		/// The scene's object of that name, active or not.
		/// </summary>
		public static GameObject Named(string name)
		{
			return Host.All(true).FirstOrDefault(g => g.name == name);
		}

		public static void PressKey(KeyCode key)
		{
			Host.pressed.Add(key);
		}

		/// <summary>
		/// Calls method on each script of target that has it, in the next frame, as a button's click
		/// or a trigger contact does; a word is turned into the parameter's type. False when no
		/// script has it.
		/// </summary>
		public static bool Send(GameObject target, string method, object arg)
		{
			MonoBehaviour[] scripts = target.components.OfType<MonoBehaviour>().Where(s => s.GetType().GetMethod(method, Host.Methods) != null).ToArray();
			foreach (MonoBehaviour script in scripts)
			{
				ParameterInfo[] parameters = script.GetType().GetMethod(method, Host.Methods).GetParameters();
				Host.calls.Add(delegate
				{
					try
					{
						object value = arg is string word && parameters.Length > 0 && parameters[0].ParameterType != typeof(string) ? Convert.ChangeType(word, parameters[0].ParameterType, CultureInfo.InvariantCulture) : arg;
						Host.Call(script, method, parameters.Length > 0 ? new[] { value } : null);
					}
					catch (FormatException e)
					{
						Console.WriteLine("error in " + method + ": " + e.Message);
					}
				});
			}
			return scripts.Length > 0;
		}

		public static void Frame()
		{
			Time.frameCount++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.now += Time.deltaTime;
			Time.realtime += 1f / 60f;
			Host.keysDown.UnionWith(Host.pressed);
			Host.pressed.Clear();
			List<MonoBehaviour> scripts = Host.All().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started && Host.Runs(s)))
			{
				script.started = true;
				Host.Call(script, "Start");
			}
			foreach (Action call in Host.calls.ToArray())
			{
				Host.calls.Remove(call);
				call();
			}
			foreach (MonoBehaviour script in scripts)
			{
				if (script.started && Host.Runs(script))
				{
					Host.Call(script, "Update");
				}
			}
			foreach (Timer timer in Host.timers.ToArray())
			{
				if (!Host.timers.Contains(timer) || timer.due > (timer.realtime ? Time.realtime : Time.now) + 1e-6)
				{
					continue;
				}
				Host.timers.Remove(timer);
				if (timer.routine != null)
				{
					Host.Resume(timer.owner, timer.routine);
					continue;
				}
				if (timer.repeat >= 0f)
				{
					timer.due += timer.repeat;
					Host.timers.Add(timer);
				}
				Host.Call(timer.owner, timer.method);
			}
			if (Host.loading != null)
			{
				// The load climbs a quarter a frame, then the scene opens.
				Host.loading.progress = Math.Min(1f, Host.loading.progress + 0.25f);
				if (Host.loading.progress >= 1f)
				{
					Host.pending = Host.loading.scene;
				}
			}
			Host.keysDown.Clear();
			if (Host.pending != null)
			{
				string name = Host.pending;
				Host.pending = null;
				Host.Open(name);
			}
		}

		private static bool Runs(MonoBehaviour script)
		{
			return !script.gameObject.destroyed && script.enabled && script.gameObject.activeInHierarchy;
		}

		internal static IEnumerable<GameObject> All(bool inactive = false)
		{
			Stack<GameObject> left = new Stack<GameObject>(Host.roots.AsEnumerable().Reverse());
			while (left.Count > 0)
			{
				GameObject gameObject = left.Pop();
				if (!inactive && !gameObject.activeSelf)
				{
					continue;
				}
				yield return gameObject;
				for (int i = gameObject.transform.childCount - 1; i >= 0; i--)
				{
					left.Push(gameObject.transform.GetChild(i).gameObject);
				}
			}
		}

		internal static void Wake(GameObject gameObject)
		{
			if (!gameObject.activeInHierarchy || gameObject.destroyed)
			{
				return;
			}
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToArray())
			{
				script.awoken = true;
				Host.Call(script, "Awake");
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				Host.Wake(child.gameObject);
			}
		}

		internal static void Forget(GameObject gameObject)
		{
			gameObject.destroyed = true;
			Host.timers.RemoveAll(t => t.owner.gameObject == gameObject);
			foreach (Transform child in gameObject.transform.children)
			{
				Host.Forget(child.gameObject);
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine != null && routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				WaitForSecondsRealtime real = routine.Current as WaitForSecondsRealtime;
				Host.timers.Add(new Timer { owner = owner, routine = routine, realtime = real != null, due = real != null ? Time.realtime + real.seconds : Time.now + (wait != null ? wait.seconds : 0f) });
			}
		}

		/// <summary>
		/// Calls a script's method by name, private ones too; as the engine does, an error in it is
		/// reported and the frame goes on.
		/// </summary>
		internal static object Call(MonoBehaviour script, string method, object[] args = null)
		{
			MethodInfo info = script.GetType().GetMethod(method, Host.Methods);
			try
			{
				return info?.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("error in " + script.GetType().Name + "." + method + ": " + e.InnerException.Message);
				return null;
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name)
		{
			Host.pending = name;
		}
	}
}
