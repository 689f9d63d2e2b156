/*
 * Checks the game's data tables against its code: LevelManager reading its level table, decimals
 * read under a culture that uses a comma, the game-action handlers left after startup, and every
 * text key the source asks for. LevelManager's Awake is private, so it is called through
 * reflection on an object made inactive first. The key test reads every .cs file under src and
 * finds keys with regular expressions.
 */
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Tests;

public class DataTests
{
	// The numbered text families and the numbers the code builds for them.
	static readonly Dictionary<string, (int from, int to)> Families = new()
	{
		["ACHIEVEMENT_"] = (1, 9), ["BOSS_NICK"] = (0, 9), ["DEVILSTONE_GRADE_"] = (1, 9),
		["DEVIPSHOP_ITEM_DESC"] = (1, 5), ["DEVIPSHOP_ITEM_NAME"] = (1, 5),
		["DRAGON_ITEM_DESC"] = (1, 5), ["DRAGON_ITEM_NAME"] = (1, 5),
		["HERO_ITEM_DESC"] = (1, 6), ["HERO_ITEM_NAME"] = (1, 6), ["HERO_NAME_"] = (1, 8),
		["ITEM_DESC"] = (1, 10), ["ITEM_NAME"] = (1, 10), ["MAGICBOOK_DESC"] = (1, 5), ["MAGICBOOK_NAME"] = (1, 5),
		["OPEN_SPECIAL"] = (0, 2), ["SHOP_DESC_"] = (1, 12), ["SHOP_NAME_"] = (1, 12), ["SHOP_PRICE_"] = (1, 12),
		["SKILL_DESC_"] = (1, 10), ["SKILL_NAME_"] = (1, 10), ["TIPS_"] = (1, 5), ["TITLE_NAME_"] = (1, 5),
		["TUTORIAL_"] = (0, 27),
	};

	/// <summary>
	/// Keys whose English text is a format string, so each one must contain a slot for its
	/// argument.
	/// </summary>
	static readonly string[] Templates =
	{
		"FAIL_TO_CLEAR", "HERO_END", "LEVEL_LIMIT", "MANA_STONE_START_MIN", "OPTION_RESTART",
		"REBALANCE_SOUL", "SOUL_STONE_NEED", "SOUL_STONE_START_MIN", "TRASURE_AUTO_GET", "TRY_CNT",
	};

	static string SourceText()
	{
		// Walks up from the test output folder until Game.sln is found; the src folder next to it
		// holds the game code.
		var dir = new DirectoryInfo(AppContext.BaseDirectory);
		while (!File.Exists(Path.Combine(dir.FullName, "Game.sln")))
			dir = dir.Parent;
		return string.Join("\n", Directory.GetFiles(Path.Combine(dir.FullName, "src"), "*.cs").Select(File.ReadAllText));
	}

	[Fact]
	public void LevelManagerReadsEveryRowOfTheLevelTable()
	{
		Engine.Reset();
		var go = new GameObject("LevelManager");
		// Inactive before AddComponent, so Unity does not run Awake; the test calls it once
		// itself.
		go.SetActive(false);
		var level = go.AddComponent<LevelManager>();
		var awake = typeof(LevelManager).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic);

		awake.Invoke(level, null);

		Assert.True(level.BOSS_TIME_LIMIT >= 1 && level.ARENA_TIME_LIMIT >= 1);
		Assert.All(level.ACHIEVEMENT_DATA, d => Assert.True(d > 0));
	}

	[Fact]
	public void LevelTableDecimalsReadTheSameUnderACommaLocale()
	{
		Engine.Reset();
		// A clone of the invariant culture with a comma as the decimal separator and a dot as the
		// group separator, so 1.08 would be written 1,08.
		var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		(comma.NumberFormat.NumberDecimalSeparator, comma.NumberFormat.NumberGroupSeparator) = (",", ".");
		var before = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = comma;
		try
		{
			var go = new GameObject("LevelManager");
			go.SetActive(false);
			var level = go.AddComponent<LevelManager>();
			typeof(LevelManager).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(level, null);
			// Reading 1.08 shows that the table does not parse with the current culture, and the
			// culture must still be the comma one afterwards.
			Assert.Equal(1.08f, level.BOSS_LEVEL_ADD);
			Assert.Same(comma, CultureInfo.CurrentCulture);
		}
		finally { CultureInfo.CurrentCulture = before; }
	}

	[Fact]
	public void ManagersOfTheUnloadedLoadingSceneLeaveTheGameActions()
	{
		// Cleared so that only the handlers added by this startup are checked.
		ManagerSingleton.totalStartGameAction = ManagerSingleton.totalEndGameAction = null;

		new Play();

		var handlers = ManagerSingleton.totalStartGameAction.GetInvocationList().Concat(ManagerSingleton.totalEndGameAction.GetInvocationList());
		// The cast makes the comparison use UnityEngine.Object's own !=, so a handler whose target
		// has been destroyed fails, and the message names its type.
		Assert.All(handlers, h => Assert.True((UnityEngine.Object)h.Target != null, h.Target.GetType().Name));
	}

	[Fact]
	public void EveryTextKeyTheCodeAsksForIsInTheTextTable()
	{
		var rows = CSVReader.Read("Level/Local").ToDictionary(r => r["KEY"].ToString(), r => r["EN"].ToString());
		string code = SourceText();
		// Keys passed as a whole literal.
		var keys = Regex.Matches(code, @"I18NManager\.(?:Get|GetLocalI18N)\s*\(\s*""([A-Z0-9_]+)""\s*\)").Select(m => m.Groups[1].Value).ToList();
		// A literal followed by + is a prefix. It must be listed in Families, and every number in
		// its range is added as a key.
		foreach (Match m in Regex.Matches(code, @"I18NManager\.(?:Get|GetLocalI18N)\s*\(\s*""([A-Z0-9_]+)""\s*\+"))
		{
			Assert.True(Families.TryGetValue(m.Groups[1].Value, out var range), "unknown family " + m.Groups[1].Value);
			for (int n = range.from; n <= range.to; n++)
				keys.Add(m.Groups[1].Value + n);
		}

		// Distinct reports each missing key once, even when the code asks for it in several
		// places.
		Assert.Empty(keys.Where(k => !rows.ContainsKey(k)).Distinct());
		// After string.Format, the text contains <arg> only if the template has a slot for it.
		Assert.All(Templates, k => Assert.Contains("<arg>", string.Format(rows[k], "<arg>")));
		Assert.True(rows.ContainsKey("WARN1") && rows.ContainsKey("WARN2"));
	}
}
