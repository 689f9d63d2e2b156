// Stand-in for the cloud save service (the platform's saved-games store): keeps one saved string in
// a file of the folder named by GAME_CLOUD_DIR (default ./cloud).
using System;
using System.IO;

public static class CloudSaveStore
{
	static string FilePath {
		get {
			string dir = Environment.GetEnvironmentVariable("GAME_CLOUD_DIR");
			if (string.IsNullOrEmpty(dir))
				dir = "cloud";
			Directory.CreateDirectory(dir);
			return Path.Combine(dir, "save.txt");
		}
	}

	public static void Save(string data)
	{
		File.WriteAllText(FilePath, data);
	}

	/// <summary>An empty string when nothing was saved.</summary>
	public static string Load()
	{
		return File.Exists(FilePath) ? File.ReadAllText(FilePath) : string.Empty;
	}
}
