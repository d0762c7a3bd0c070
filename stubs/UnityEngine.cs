// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): no real engine runs here.
// Scene plays the engine's loop: it holds every GameObject, loads a scene and steps frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Scene
	{
		internal static List<GameObject> objects = new();

		// Unloads the last scene but the retained objects, builds the next one, then wakes it.
		public static void Load(Action build)
		{
			foreach (var go in objects.Where(go => !go.retained).ToArray())
			{
				if (go.activeSelf)
					go.Call("OnDisable");
				objects.Remove(go);
			}
			int first = objects.Count;
			build();
			var loaded = objects.Skip(first).ToArray();
			foreach (var go in loaded)
			{
				if (go.activeSelf)
					go.Call("Awake");
				if (go.activeSelf)
					go.Call("OnEnable");
			}
			foreach (var go in loaded.Where(go => go.activeSelf))
				go.Call("Start");
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var go in objects.Where(go => go.activeSelf).ToArray())
				go.Call("Update");
			foreach (var script in objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray())
				script.RunDueInvokes();
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform = new();
		internal bool retained;
		internal List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			Scene.objects.Add(this);
		}

		/// <summary>
		/// Unlike Unity, which calls Awake and OnEnable as soon as a script is added to an active
		/// GameObject, this stub only attaches the script. Scene.Load calls them later, once the
		/// whole scene is built.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			if (activeSelf != value)
			{
				activeSelf = value;
				Call(value ? "OnEnable" : "OnDisable");
			}
		}

		public void SendMessage(string methodName)
		{
			if (!Call(methodName))
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		// Calls the method of that name, private or public, on each script that has it.
		internal bool Call(string methodName) => components.ToArray().Count(component => component.Call(methodName)) > 0;

		public static GameObject Find(string name) => Scene.objects.FirstOrDefault(go => go.activeSelf && go.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Scene.objects.FirstOrDefault(go => go.activeSelf && go.tag == tag);
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal bool Call(string methodName)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			method?.Invoke(this, null);
			return method != null;
		}
	}

	public class MonoBehaviour : Component
	{
		List<(string method, float due, float rate)> invokes = new();

		public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Time.time + time, repeatRate));

		internal void RunDueInvokes()
		{
			for (int i = 0; i < invokes.Count; i++)
				for (; invokes[i].due <= Time.time; invokes[i] = (invokes[i].method, invokes[i].due + invokes[i].rate, invokes[i].rate))
					Call(invokes[i].method);
		}
	}

	public class Transform
	{
		public Vector3 eulerAngles;

		/// <summary>
		/// Adds the angles to eulerAngles as they are, so they can go negative or past 360, and a
		/// turn of -20 reads -20. Unity rotates with quaternions and reports eulerAngles in 0 to
		/// 360, so it would read 340.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles.x += xAngle;
			eulerAngles.y += yAngle;
			eulerAngles.z += zAngle;
		}
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Renderer : Component
	{
		public Material material = new();
	}

	public class Material
	{
		Dictionary<string, Vector2> offsets = new();

		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
		public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
	}

	public class Animation : Component
	{
		public void Play(string clip) => Debug.Log("Animation " + clip + " plays on " + gameObject.name);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime, time;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		// No store app here: the address is printed.
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	// Kept in one file in the working folder, so that values outlast a run, as on a phone.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values = File.Exists(file) ? File.ReadLines(file).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		/// <summary>
		/// Rewrites the file on every set. Unity keeps changes in memory and writes them on
		/// PlayerPrefs.Save or when the application quits.
		/// </summary>
		public static void SetString(string key, string value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
		}

		public static void DeleteAll()
		{
			values.Clear();
			File.Delete(file);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	}

	public struct Vector3
	{
		public float x, y, z;
	}

	public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
