// Plays the engine host's part in the game's first scene, main: builds the scene's objects, taps
// btnPlay, runs a frame and prints the level that the game asked for.
using UnityEngine;

EngineHost.Reset();
new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
GameObject play = new GameObject("btnPlay");
play.AddComponent<SpriteRenderer>();
play.AddComponent<Collider2D>();
new GameObject("play-pressed").AddComponent<SpriteRenderer>().enabled = false;
GameObject main = new GameObject("main");
main.AddComponent<AudioSource>();
main.AddComponent<MainScreen>();

EngineHost.MovePointer(Camera.main.WorldToScreenPoint(play.transform.position));
EngineHost.Press();
EngineHost.Frame();
System.Console.WriteLine(EngineHost.Level);
