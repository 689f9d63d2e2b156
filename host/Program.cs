// The game's start outside Unity: loads the loading scene, which loads sceneGame, then passes the
// player's typed commands (one a line on standard input) to the game and prints what it shows.
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host;

public static class Program
{
	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// GAME_COUPON_FILE: the coupon server stand-in answers from that file, and the game's coupon host is mapped to it.
		string coupons = Environment.GetEnvironmentVariable("GAME_COUPON_FILE");
		using var couponServer = string.IsNullOrEmpty(coupons) ? null : CouponServer.Start(coupons);
		if (couponServer != null)
			Environment.SetEnvironmentVariable("GAME_HOST_MAP", string.Join(",",
				new[] { Environment.GetEnvironmentVariable("GAME_HOST_MAP"), couponServer.HostMapEntry }.Where(e => !string.IsNullOrEmpty(e))));
		var session = new Session(Console.Out);
		session.Start();
		string line;
		while ((line = Console.ReadLine()) != null && session.Run(line))
		{
		}
	}
}

/// <summary>One run of the game: the scenes, the frame loop and the player's commands.</summary>
public class Session
{
	readonly TextWriter output;
	readonly Dictionary<string, string> shown = new();

	public Session(TextWriter output)
	{
		this.output = output;
	}

	/// <summary>Loads the loading scene and runs frames until the menu of sceneGame is up.</summary>
	public void Start()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.OnFrame -= Watch;
		Engine.OnFrame += Watch;
		Engine.LoadFirstScene();
		Engine.Frame();
		var loading = UnityEngine.Object.FindObjectOfType<LoadingManager>();
		output.WriteLine("[loading] " + loading.textWarn1.text);
		output.WriteLine("[loading] " + loading.textWarn2.text);
		for (int i = 0; i < 600 && UnityEngine.Object.FindObjectOfType<sceneMenu>() == null; i++)
			Engine.Frame();
		Engine.Frames(2);
		output.WriteLine("[scene] sceneGame");
	}

	/// <summary>Runs one command; false when the player quits.</summary>
	public bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return true;
		try
		{
			switch (words[0])
			{
				case "click": Click(words[1], words.Skip(2).ToArray()); break;
				case "type": Type(words[1], string.Join(" ", words.Skip(2))); break;
				case "toggle": Toggle(words[1]); break;
				case "tap": Hold(Point(words), 1); break;
				case "hold": Hold(Point(words), int.Parse(words[3])); break;
				case "frames": Engine.Frames(int.Parse(words[1])); break;
				case "wait": Engine.RunSeconds(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
				case "away":
					Engine.Away(float.Parse(words[1], CultureInfo.InvariantCulture));
					Engine.Frame();
					break;
				case "key" when words.Length > 1 && words[1] == "escape":
					Input.PressKey(KeyCode.Escape);
					Engine.Frame();
					break;
				case "show": Show(); break;
				case "quit": return false;
				default: output.WriteLine("error: unknown command: " + line.Trim()); break;
			}
		}
		catch (Exception e) when (e is not OutOfMemoryException)
		{
			var inner = e is TargetInvocationException { InnerException: not null } t ? t.InnerException : e;
			output.WriteLine("error: " + line.Trim() + ": " + inner.GetType().Name + ": " + inner.Message);
		}
		return true;
	}

	static Vector3 Point(string[] words) =>
		new(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0f);

	void Hold(Vector3 point, int frames)
	{
		Input.SetMouse(point, true);
		Engine.Frames(frames);
		Input.SetMouse(point, false);
		Engine.Frame();
	}

	/// <summary>The scene behaviour of that type name, as a button's target.</summary>
	public static MonoBehaviour Find(string typeName)
	{
		var type = typeof(GameDef).Assembly.GetType(typeName) ?? throw new ArgumentException("no such object " + typeName);
		return UnityEngine.Object.FindObjectOfType(type) as MonoBehaviour ?? throw new ArgumentException("no " + typeName + " in the scene");
	}

	/// <summary>A button press: the handler runs, then the frame goes on.</summary>
	public void Click(string target, params string[] args)
	{
		int dot = target.IndexOf('.');
		var behaviour = Find(target[..dot]);
		var method = behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
			.FirstOrDefault(m => m.Name == target[(dot + 1)..] && m.GetParameters().Length == args.Length)
			?? throw new ArgumentException("no handler " + target + " with " + args.Length + " argument(s)");
		var values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		method.Invoke(behaviour, values);
		Engine.Frame();
	}

	public void Type(string target, string text)
	{
		int dot = target.IndexOf('.');
		var behaviour = Find(target[..dot]);
		var field = behaviour.GetType().GetField(target[(dot + 1)..]) ?? throw new ArgumentException("no field " + target);
		var value = field.GetValue(behaviour);
		if (value is InputField input)
			input.text = text;
		else // a slider dragged to that value
			((value as Slider) ?? ((GameObject)value).GetComponent<Slider>()).value = float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>A tap on a Toggle (the field's object carries it): switches it on or off.</summary>
	public void Toggle(string target)
	{
		int dot = target.IndexOf('.');
		var behaviour = Find(target[..dot]);
		var field = behaviour.GetType().GetField(target[(dot + 1)..]) ?? throw new ArgumentException("no field " + target);
		var toggle = (field.GetValue(behaviour) as GameObject)?.GetComponent<Toggle>() ?? throw new ArgumentException("no Toggle on " + target);
		toggle.isOn = !toggle.isOn;
		output.WriteLine("[toggle] " + target + " " + (toggle.isOn ? "on" : "off"));
		Engine.Frame();
	}

	// The game's messages, notices and tips: each is printed once when it appears or changes.
	static readonly (string owner, string panel, string text, string label)[] Messages =
	{
		("sceneManager", "popupMsg", "textMsg", "msg"),
		("sceneManager", "popupNotice", "textNotice", "notice"),
		("sceneGame", "popupMsgSelectSkill", "textPopupMsgSelectSkill", "skill"),
		("TutorialManager", "objTutorial", "textMsg", "tutorial"),
	};

	void Watch()
	{
		foreach (var (owner, panel, text, label) in Messages)
		{
			var b = UnityEngine.Object.FindObjectOfType(typeof(GameDef).Assembly.GetType(owner)) as MonoBehaviour;
			if (b == null)
				continue;
			var go = b.GetType().GetField(panel).GetValue(b) as GameObject;
			string value = go != null && go.activeInHierarchy ? ((Text)b.GetType().GetField(text).GetValue(b)).text : null;
			if (value != null && shown.GetValueOrDefault(label) != value)
				output.WriteLine("[" + label + "] " + value.Replace("\n", " / "));
			shown[label] = value;
		}
	}

	// Popups whose rows are a list of item behaviours (TitleData, objAchievemnetItem) or texts named otherwise.
	static readonly Dictionary<string, string[]> Lists = new()
	{
		["menuTitle"] = ["titleDatas"], ["menuAchievement"] = ["objPopupAchievementItem"],
		["menuDevilStoneSave"] = ["textPopupHeroDevilStoneBox"], ["menuPowerOpen"] = ["textPopupOpenPowerInfo"], ["menuBoss"] = ["textPopupWeaponStone"],
		["menuSetup"] = ["popupSetup"], ["menuGameOption"] = ["popupSetup"],
	};

	static bool Inside(Transform t, Transform popup)
	{
		for (; t != null; t = t.parent)
			if (t == popup)
				return true;
		return false;
	}

	/// <summary>The player's values, then each open popup with its texts.</summary>
	public void Show()
	{
		var cur = DataManager.cur;
		output.WriteLine($"coin={cur.coin} ruby={cur.ruby} lv={cur.lv + 1} stage={cur.stageCur} mp={cur.mpCur:0.#}/{cur.mpMax:0.#} exp={cur.expCur:0.#}/{cur.expMax:0.#}");
		if (GameManager.timeScale != 1f)
			output.WriteLine($"speed x{GameManager.timeScale} (devil mode, {cur.timeDevilMode:0.#} s left)");
		if (cur.timeOpenPowerFire > 0)
			output.WriteLine($"open power on ({cur.timeOpenPowerFire:0.#} s left)");
		foreach (var name in new[] { "sceneManager", "sceneMenu", "sceneGame", "TutorialManager" })
		{
			var b = Find(name);
			var fields = Scenes.References(b.GetType()).ToList();
			foreach (var f in fields.Where(f => f.FieldType == typeof(GameObject) && Scenes.IsPopup(name, f.Name)))
			{
				// popupMsgButtonOk and the like are parts of the popup their name starts with.
				if (f.GetValue(b) is not GameObject go || !go.activeInHierarchy
					|| f.Name.StartsWith("popup") && fields.Any(o => o != f && f.Name.StartsWith(o.Name) && o.GetValue(b) is GameObject { activeInHierarchy: false }))
					continue;
				string part = f.Name.StartsWith("menu") ? f.Name[4..] : f.Name.StartsWith("popup") ? f.Name[5..] : f.Name[3..];
				output.WriteLine("[popup] " + name + "." + f.Name);
				string[] prefixes = ["textPopup" + part, "text" + part, "objPopup" + part, "popup" + part + "Text", "textPopupHero" + part, "imgPopupHero" + part, .. Lists.GetValueOrDefault(f.Name, [])];
				foreach (var t in fields.Where(t => prefixes.Any(p => t.Name.StartsWith(p, StringComparison.OrdinalIgnoreCase))
					|| t.GetValue(b) is Text inner && inner != null && Inside(inner.transform, go.transform)))
				{
					object v = t.GetValue(b);
					if (v is Text text && !string.IsNullOrEmpty(text.text))
						output.WriteLine("  " + t.Name + ": " + text.text.Replace("\n", " / "));
					else if (v is Image { sprite: not null } image)
						output.WriteLine("  " + t.Name + ": sprite " + image.sprite.name);
					else if (v is GameObject g && g.GetComponent<Slider>() is Slider slider)
						output.WriteLine("  " + t.Name + ": slider " + slider.value);
					else if (v is Array items) // a list's rows: the Text fields of each row's behaviour
						for (int i = 0; i < items.Length; i++)
						{
							if (items.GetValue(i) is GameObject { activeSelf: false })
								continue;
							object row = items.GetValue(i) is GameObject go2 ? go2.GetComponent<MonoBehaviour>() : items.GetValue(i);
							var texts = (row is Text ? [row] : row?.GetType().GetFields().Select(x => x.GetValue(row)))?.OfType<Text>().Where(x => !string.IsNullOrEmpty(x.text));
							if (texts != null && texts.Any())
								output.WriteLine("  " + t.Name + "[" + i + "]: " + string.Join(" | ", texts.Select(x => x.text)));
						}
				}
			}
		}
	}
}
