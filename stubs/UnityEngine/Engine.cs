// A plain stand-in for Unity's engine services, written for the scripts in src/; not Unity's own code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal const float fixedDeltaTime = Host.FrameSeconds;
		internal static double now;
		/// <summary>Scaled time since the host started.</summary>
		public static float time => (float)now;
		public static float timeScale { get; set; } = 1;
		public static float unscaledDeltaTime => Host.FrameSeconds;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;
		public static void SetFloat(string key, float value) => values[key] = value;

		/// <summary>Host side: every key, for showing.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All => values;
		/// <summary>Host side: forgets every key.</summary>
		public static void DeleteAll() => values.Clear();

		/// <summary>Host side: reads the keys a play left, one "key int|float value" a line.</summary>
		public static void Load(string path)
		{
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var part = line.Split('\t');
				if (part.Length != 3) continue;
				if (part[1] == "int") values[part[0]] = int.Parse(part[2], CultureInfo.InvariantCulture);
				else values[part[0]] = float.Parse(part[2], CultureInfo.InvariantCulture);
			}
		}

		/// <summary>Host side: writes every key back for the next play.</summary>
		public static void Save(string path)
		{
			var lines = new List<string>();
			foreach (var kv in values)
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(path, lines);
		}
	}

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		internal static bool clicked;
		internal static KeyCode key;
		/// <summary>Host side: where the mouse is held until it moves.</summary>
		public static Vector3 mousePosition { get; set; } = new Vector3(640, 360, 0);
		/// <summary>Host side: the touches of the next frame.</summary>
		public static Touch[] touches { get; set; } = new Touch[0];
		public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
		public static bool GetKeyDown(KeyCode k) => k == key;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		/// <summary>The host says which build this is.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static void LoadLevel(string name)
		{
			Host.Log("LoadLevel " + name);
			Host.pendingLevel = name;
		}
		public static void Quit()
		{
			Host.Log("Quit");
			Host.quit = true;
		}
		public static void OpenURL(string url) => Host.Log("OpenURL " + url);
	}

	public static class QualitySettings
	{
		/// <summary>Host side: the quality level, 0 to 5.</summary>
		public static int level { get; private set; } = 3;
		public static int antiAliasing { get; set; }
		public static void IncreaseLevel() => level = Math.Min(level + 1, 5);
		public static void DecreaseLevel() => level = Math.Max(level - 1, 0);
		public static void SetQualityLevel(int index) => level = Math.Max(0, Math.Min(index, 5));
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Log(Convert.ToString(message, CultureInfo.InvariantCulture));
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public class Camera : Behaviour
	{
		/// <summary>Host side: how many screen pixels one world unit covers.</summary>
		public float pixelsPerUnit = 10;

		public static Camera main
		{
			get
			{
				foreach (var go in Host.Objects())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c) return c;
				return null;
			}
		}

		/// <summary>Orthographic: the ray runs along the camera's forward through the whole scene.</summary>
		public Ray ScreenPointToRay(Vector3 pos)
		{
			Quaternion q = transform.rotation;
			Vector3 point = transform.position
				+ Quaternion.Mul(q, Vector3.right) * ((pos.x - Screen.width / 2f) / pixelsPerUnit)
				+ Quaternion.Mul(q, Vector3.up) * ((pos.y - Screen.height / 2f) / pixelsPerUnit);
			Vector3 forward = transform.forward;
			return new Ray(point - forward * 1000, forward);
		}

		/// <summary>Host side: the inverse of ScreenPointToRay.</summary>
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Quaternion q = transform.rotation;
			Vector3 d = world - transform.position;
			return new Vector3(Screen.width / 2f + Vector3.Dot(d, Quaternion.Mul(q, Vector3.right)) * pixelsPerUnit,
				Screen.height / 2f + Vector3.Dot(d, Quaternion.Mul(q, Vector3.up)) * pixelsPerUnit, 0);
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		/// <summary>Host side: the last trigger set and the last state played.</summary>
		public string lastTrigger, state;
		public void SetTrigger(string name) => lastTrigger = name;
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool b) && b;
		public void Play(string stateName) => state = stateName;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		/// <summary>Host side: how often it was played.</summary>
		public int plays;
		public void Play() => plays++;
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public class Mesh : Object
	{
		public Mesh(string name) { this.name = name; }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}

	public class ParticleSystem : Component
	{
		/// <summary>Host side: the seconds simulated so far.</summary>
		public float simulated;
		public void Simulate(float t, bool withChildren, bool restart) => simulated = restart ? t : simulated + t;
	}
}
