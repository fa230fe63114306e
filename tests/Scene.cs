// The one scene helper: builds objects the way the scenes hold them, and plays the pointer and
// the frames on the engine stand-in. The engine's state is shared, so tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class S
{
	public static void New(int seed = 0)
	{
		EngineHost.Reset(seed);
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
	}

	/// <summary>A scene object with a sprite and a box, shown and clickable unless told.</summary>
	public static GameObject Obj(string name, float x = 0, float y = 0, bool shown = true, bool clickable = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<SpriteRenderer>().enabled = shown;
		go.AddComponent<Collider2D>().enabled = clickable;
		return go;
	}

	/// <summary>Scene objects in a row at height y, 1.5 apart from x = -9.</summary>
	public static void Row(float y, bool shown, bool clickable, params string[] names)
	{
		for (int i = 0; i < names.Length; i++) Obj(names[i], -9 + 1.5f * i, y, shown, clickable);
	}

	/// <summary>STEM1..STEMcount, shown and clickable, in a row at height y from x = -8, 2 apart, each
	/// with a hidden STEMNanim on it.</summary>
	public static void Spots(string stem, int count, float y, string tag = "Untagged")
	{
		for (int i = 1; i <= count; i++)
		{
			Obj(stem + i, 2 * i - 10, y, tag: tag);
			Obj(stem + i + "anim", 2 * i - 10, y, false, false);
		}
	}

	/// <summary>An object out of the scene.</summary>
	public static GameObject Prefab(string name, string tag = "Untagged") { return EngineHost.Prefab(Obj(name, tag: tag)); }

	/// <summary>An object out of the scene, carrying script T.</summary>
	public static T Prefab<T>(string name, string tag = "Untagged") where T : MonoBehaviour, new()
	{
		return Prefab(name, tag).AddComponent<T>();
	}

	/// <summary>A copy of the prefab in the scene, as the game makes it.</summary>
	public static GameObject Copy(Component prefab, float x = 0, float y = 0)
	{
		return (GameObject)UnityEngine.Object.Instantiate(prefab.gameObject, new Vector3(x, y, 0), Quaternion.identity);
	}

	/// <summary>A scene object that only carries script T.</summary>
	public static T Add<T>(string name = "scene", float x = 0, float y = 0) where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		return go.AddComponent<T>();
	}

	public static Sprite[] Sprites(int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = "sprite" + i };
		return sprites;
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static bool Shown(string name) { return Find(name).renderer.enabled; }
	public static bool Clickable(string name) { return Find(name).collider2D.enabled; }
	public static Vector3 At(string name) { return Find(name).transform.position; }
	public static string Level { get { return EngineHost.Level; } }

	public static void Point(float x, float y) { EngineHost.MovePointer(Camera.main.WorldToScreenPoint(new Vector3(x, y, 0))); }

	/// <summary>Moves the pointer there and runs frames for the given seconds.</summary>
	public static void Hold(float x, float y, float seconds = 0.5f)
	{
		Point(x, y);
		EngineHost.Run(seconds);
	}

	/// <summary>Brings the pointer onto the spot and 3 below it, again and again.</summary>
	public static void Rub(Vector3 spot, int times)
	{
		for (int i = 0; i < times; i++)
		{
			Hold(spot.x, spot.y, 0.2f);
			Hold(spot.x, spot.y - 3, 0.2f);
		}
	}

	public static void Remove(string name)
	{
		UnityEngine.Object.Destroy(Find(name));
		EngineHost.Run(0.04f);
	}

	public static void Tap(float x, float y)
	{
		Point(x, y);
		EngineHost.Press();
		EngineHost.Frame();
	}

	public static void Tap(string name) { Tap(At(name).x, At(name).y); }

	public static void Run(float seconds) { EngineHost.Run(seconds); }

	/// <summary>What the game printed while the action ran.</summary>
	public static string Printed(Action action)
	{
		TextWriter before = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(before); }
		return output.ToString();
	}
}
