using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example host does, from a fresh process's state.
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		File.Delete(PlayerPrefs.File);
		StoreKit.AnswersPaid = false;
		firstFood.returngame = false;
	}

	public void Dispose() => Console.SetOut(console);

	protected string Output => output.ToString();

	// A returning launch in the given stage, hungry, the next day not yet due; later lines override.
	protected static void Launch(int stage, params string[] keys)
	{
		File.WriteAllLines(PlayerPrefs.File, new[] { "startgame=1", "foodtimer=0", "gamedaytime=0", "gamedatetime=" + long.MaxValue, "gametrueage=0", "gametotaltime=" + stage }.Concat(keys));
		Engine.Start(Scenes.Levels);
	}

	protected static void Tap(params string[] methods)
	{
		foreach (var method in methods) Engine.Tap(method);
	}

	// The object of that name that the scene shows, or null.
	protected static GameObject Shown(string name) => Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	protected static string Words(string name) => Engine.Objects.First(g => g.name == name).GetComponentInChildren<Text>().text;
	protected static string Sprite(string name) => Shown(name).GetComponent<SpriteRenderer>().sprite.name;
	protected static string Scale(string name) => Shown(name).transform.localScale.ToString();
	protected static float Fill(string name) => Shown(name).GetComponent<Image>().fillAmount;
	protected static string Saved(string key) => File.ReadAllLines(PlayerPrefs.File).Last(l => l.StartsWith(key + "=")).Substring(key.Length + 1);
}
