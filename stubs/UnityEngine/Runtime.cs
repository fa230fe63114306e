/*
 * Stand-in for the game engine (not the engine itself): input, time, screen, raycasts, levels,
 * stored preferences and the log, as the host sets them or reads them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Input
	{
		internal static bool down, up;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && down; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		internal static float time;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1000 by 500 here, unlike Unity, which gives the real screen size.
		/// </summary>
		public static int width { get { return 1000; } }
		public static int height { get { return 500; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public Transform transform { get { return collider ? collider.transform : null; } }

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction: the last-made enabled collider whose box holds the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			// The direction is ignored here, unlike Unity, which casts along it; only a collider
			// holding the origin counts.
			return new RaycastHit2D { collider = EngineHost.Colliders().LastOrDefault(c => EngineHost.Holds(c.gameObject, origin)) };
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return 0; } }

		public static void LoadLevel(string name) { EngineHost.Level = name; }
		public static void LoadLevel(int index) { EngineHost.Level = index.ToString(); }
		public static void OpenURL(string url) { EngineHost.Url = url; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
