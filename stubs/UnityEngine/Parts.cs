// Stand-in for the plain parts of UnityEngine that the game touches (no screen, sound device or
// disk of Unity's): Camera, Input, Animator, Sprite, AudioClip, AudioSource, UI.Image, UI.Text,
// HideInInspector, PlayerPrefs (kept in PlayerPrefs.txt beside the assembly; deleting the file
// starts afresh), TextAsset and Resources (Resources/<name>.json beside the assembly), Debug,
// EventSystems and SceneManagement.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public class Camera : Behaviour
	{
		static Camera mainCamera;

		public static Camera main => mainCamera ??= new Camera();

		/// <summary>There is no screen: a screen point is the world point.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public static class Input
	{
		/// <summary>Set by the host, where a touch is.</summary>
		public static Vector3 mousePosition { get; set; }
	}

	/// <summary>Records the last trigger set; there are no animations.</summary>
	public class Animator : Behaviour
	{
		public string lastTrigger;

		public void SetTrigger(string name) => lastTrigger = name;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Records the last clip played; there is no sound device.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip lastPlayed;

		public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
	}

	/// <summary>Keeps its ints as key=value lines in PlayerPrefs.txt beside the assembly, as Unity
	/// keeps them on the device between runs: read on first use, written on each change.</summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> ints;

		static Dictionary<string, int> Ints
		{
			get
			{
				if (ints == null)
				{
					ints = new Dictionary<string, int>();
					foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
					{
						int at = line.LastIndexOf('=');
						if (at > 0 && int.TryParse(line.Substring(at + 1), out int value))
							ints[line.Substring(0, at)] = value;
					}
				}
				return ints;
			}
		}

		static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Ints)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		public static int GetInt(string key, int defaultValue = 0) => Ints.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value)
		{
			Ints[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Ints.Clear();
			Save();
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }

		public string text { get; }
	}

	public static class Resources
	{
		/// <summary>Reads Resources/&lt;path&gt;.json beside the assembly; null when missing.</summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (typeof(T) != typeof(TextAsset) || !File.Exists(file))
				return null;
			return (T)(Object)new TextAsset(File.ReadAllText(file)) { name = path };
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;

		public RectTransform rectTransform => gameObject.transform;

		public void SetNativeSize()
		{
		}
	}

	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene is replaced at the end of the frame, by Host.sceneBuilder.</summary>
		public static void LoadScene(int sceneBuildIndex) => Host.pendingScene = sceneBuildIndex;
	}
}
