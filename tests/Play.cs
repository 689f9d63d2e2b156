using Host;
using UnityEngine;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

/// <summary>
/// Starts the game as the host does, with fresh PlayerPrefs, PlayFab and cloud folders, and keeps
/// what the host printed.
/// </summary>
public sealed class Play
{
	public readonly StringWriter Output = new();
	public readonly Session Session;
	public readonly string Dir;

	/// <summary>A new player; with tutorialDone the tutorial is marked cleared first.</summary>
	public Play(bool tutorialDone = true, string dir = null)
	{
		Dir = dir ?? Directory.CreateTempSubdirectory("game-test-").FullName;
		Environment.SetEnvironmentVariable("GAME_PREFS_DIR", Path.Combine(Dir, "prefs"));
		Environment.SetEnvironmentVariable("GAME_PLAYFAB_DIR", Path.Combine(Dir, "playfab"));
		Environment.SetEnvironmentVariable("GAME_CLOUD_DIR", Path.Combine(Dir, "cloud"));
		if (tutorialDone)
		{
			Engine.Reset();
			PlayerPrefs.SetInt("tutorialClear", 1);
		}
		Session = new Session(Output);
		Session.Start();
	}

	/// <summary>Quits and starts the game again on the same folders, as a player reopening it.</summary>
	public Play Restart() => new(false, Dir);

	public static DataManager.GameData Cur => DataManager.cur;

	public static T Get<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	public void Run(params string[] commands)
	{
		foreach (var c in commands)
			Session.Run(c);
	}

	public string Printed => Output.ToString();
}
