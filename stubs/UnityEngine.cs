// Stand-in for UnityEngine (Unity 4). The engine is not rebuilt: this is a plain stand-in
// with only the members the game and the player call, so that the scripts run outside Unity.
// Nothing is drawn or played: sounds print "[sound] <clip>", OpenURL prints "[url] <url>".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Unlike Unity, which clones the whole object with all its components, this copy keeps
		/// only the name with "(Clone)", the layer, the position and a GUIText's text, font size,
		/// colour and enabled flag. Anything but a GameObject fails the cast.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.layer = source.layer;
			clone.transform.position = position;
			if (source.guiText != null)
			{
				GUIText text = clone.AddComponent<GUIText>();
				text.text = source.guiText.text;
				text.fontSize = source.guiText.fontSize;
				text.color = source.guiText.color;
				text.enabled = source.guiText.enabled;
			}
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUIText guiText { get { return gameObject.guiText; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = new Color(1, 1, 1, 1);

		// No font is rendered: a character is taken as half the font size wide.
		public Rect GetScreenRect()
		{
			float width = text.Length * fontSize * 0.5f;
			return new Rect(transform.position.x * Screen.width - width / 2, transform.position.y * Screen.height, width, fontSize);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public void Play()
		{
			Console.WriteLine("[sound] " + clip.name);
		}
	}

	public class GameObject : Object
	{
		// The objects of the loaded scene, as Unity keeps them; LoadLevel starts a new list.
		public static List<GameObject> all = new List<GameObject>();

		public int layer;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return all.Find(o => o.name == name);
		}

		// Calls the named method, public or not, on every MonoBehaviour of the object, as Unity does.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				if (!(component is MonoBehaviour))
				{
					continue;
				}
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null)
				{
					continue;
				}
				object[] arguments = method.GetParameters().Length == 0 ? null : new object[] { value };
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, CultureInfo.InvariantCulture);
				received = true;
			}
			// Unity only logs an error when a message finds no receiver, but this stub throws, so
			// a missing method ends the run.
			if (!received)
			{
				throw new MissingMethodException("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 1136;
		public static int sleepTimeout;
		public static bool fullScreen;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName = "";
		public static bool isQuitting;

		public static void LoadLevel(string levelName)
		{
			loadedLevelName = levelName;
			GameObject.all = new List<GameObject>();
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[url] " + url);
		}

		/// <summary>
		/// Only sets isQuitting, which the caller has to check. Unlike Unity's Quit, this does not
		/// end the player.
		/// </summary>
		public static void Quit()
		{
			isQuitting = true;
		}
	}

	public static class Time
	{
		public static float deltaTime = 1f / 60f;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		// Set by whoever plays the part of the device (the player).
		public static Touch[] touches = new Touch[0];
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed
		{
			set { generator = new System.Random(value); }
		}

		public static float Range(float min, float max)
		{
			return min + (float)(generator.Next() / (double)(int.MaxValue - 1)) * (max - min);
		}

		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static float Abs(float value)
		{
			return Math.Abs(value);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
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
	}

	public struct Quaternion
	{
		/// <summary>
		/// Left at the all-zero default, unlike Unity's identity, whose w is 1.
		/// </summary>
		public static Quaternion identity = new Quaternion();
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float xMin { get { return x; } }
		public float xMax { get { return x + width; } }
		public float yMin { get { return y; } }
		public float yMax { get { return y + height; } }
	}

	// Kept in a file: the first read loads it, Save writes it (the player saves when it quits).
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		public static string path
		{
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, object> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, object>();
				if (File.Exists(file))
				{
					foreach (string line in File.ReadAllLines(file))
					{
						string[] parts = line.Split('\t');
						string key = Uri.UnescapeDataString(parts[1]);
						string value = Uri.UnescapeDataString(parts[2]);
						switch (parts[0])
						{
						case "int":
							values[key] = int.Parse(value, CultureInfo.InvariantCulture);
							break;
						case "float":
							values[key] = float.Parse(value, CultureInfo.InvariantCulture);
							break;
						default:
							values[key] = value;
							break;
						}
					}
				}
			}
			return values;
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values().TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Values()[key] = value; }
		public static void SetFloat(string key, float value) { Values()[key] = value; }
		public static void SetString(string key, string value) { Values()[key] = value; }
		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static void DeleteAll() { Values().Clear(); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values())
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				lines.Add(type + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(value));
			}
			File.WriteAllLines(file, lines);
		}
	}
}
