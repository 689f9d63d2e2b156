// The engine's part of the game's two scenes: builds the objects Unity's scene files would hold and
// fills each behaviour's inspector references, as the editor would have.
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host;

public static class Scenes
{
	public const string Loading = "sceneLoading";
	public const string Game = "sceneGame";

	// Array fields and their lengths in the scene.
	static readonly Dictionary<string, int> Lengths = new()
	{
		["sceneGame.objIconMagicBookList"] = GameDef.DEF_MAGIC_BOOK_SIZE,
		["sceneGame.selectSkill"] = GameDef.DEF_SKILL_SIZE, ["sceneGame.darkImgSkill"] = GameDef.DEF_SKILL_SIZE,
		["sceneMenu.selectSkill"] = GameDef.DEF_SKILL_SIZE, ["sceneMenu.darkSkill"] = GameDef.DEF_SKILL_SIZE,
		["sceneMenu.selectItem"] = GameDef.DEF_ITEM_SIZE, ["sceneMenu.darkItem"] = GameDef.DEF_ITEM_SIZE,
		["sceneMenu.selectMagicBook"] = GameDef.DEF_MAGIC_BOOK_SIZE, ["sceneMenu.darkMagicBook"] = GameDef.DEF_MAGIC_BOOK_SIZE,
		["sceneMenu.selectDragonShop"] = GameDef.DEF_DRAGON_STONE_MAX, ["sceneMenu.darkDragonShop"] = GameDef.DEF_DRAGON_STONE_MAX,
		["sceneMenu.selectHeroShop"] = GameDef.DEF_ARENA_SHOP_MAX, ["sceneMenu.darkHeroShop"] = GameDef.DEF_ARENA_SHOP_MAX,
		["sceneMenu.selectDevilShop"] = GameDef.DEF_DEVIL_SHOP_MAX, ["sceneMenu.darkDevilShop"] = GameDef.DEF_DEVIL_SHOP_MAX,
		["sceneMenu.objPopupAchievementItem"] = GameDef.DEF_ACHIEVEMNET_MAX,
		["sceneMenu.objPopupAchievementButtonReceive"] = GameDef.DEF_ACHIEVEMNET_MAX,
		["sceneMenu.objPopupShopList"] = 12,
		["sceneMenu.textPopupRanking"] = GameDef.DEF_RANKING_MAX,
		["sceneMenu.titleDatas"] = 5,
		["sceneMenu.textPopupBossInfoArange"] = 9, ["sceneMenu.textPopupBossInfoName"] = 9,
		["sceneMenu.textPopupOpenPowerInfoArange"] = 5, ["sceneMenu.textPopupOpenPowerInfoName"] = 5,
		["sceneMenu.popupDevilStoneSaveCollectionSelect"] = 12,
		["sceneMenu.popupDevilStoneSaveCollectionImg"] = 36,
		["sceneMenu.popupDevilStoneSaveSelect"] = 75, ["sceneMenu.popupDevilStoneSaveImg"] = 75,
		["sceneMenu.popupDevilStoneBoxSelect"] = 50, ["sceneMenu.popupDevilStoneBoxImg"] = 50,
	};

	// Components that the code gets from a GameObject field.
	static readonly Dictionary<string, Type[]> Extra = new()
	{
		["sceneGame.imageEXP"] = [typeof(Slider)], ["sceneGame.imageMP"] = [typeof(Slider)],
		["sceneGame.imageOpenPower"] = [typeof(Slider)],
		["sceneGame.objBackground"] = [typeof(SpriteRenderer)],
		["sceneGame.objStaff"] = [typeof(SpriteRenderer), typeof(staff)],
		["sceneGame.objStaffTeacher"] = [typeof(SpriteRenderer), typeof(staff)],
		["sceneGame.objDevilCharacter"] = [typeof(Image)],
		["sceneGame.objIconMagicBookList"] = [typeof(objMagicBook)],
		["staff.m_pEffect"] = [typeof(ParticleSystem)],
		["FadeManager.imgObj"] = [typeof(Image)],
		["TutorialManager.objDragon"] = [typeof(Image)], ["TutorialManager.objDragonBack"] = [typeof(Image)],
		["sceneMenu.imgReward"] = [typeof(Image)],
		["sceneMenu.objPopupHeroHellMode"] = [typeof(Toggle)],
		["sceneMenu.popupSetupMusic"] = [typeof(Slider)], ["sceneMenu.popupSetupSound"] = [typeof(Slider)],
		["sceneMenu.popupSetupShakeScreen"] = [typeof(Slider)], ["sceneMenu.popupSetupDamageEffect"] = [typeof(Slider)],
		["sceneMenu.popupSetupRestart"] = [typeof(Slider)], ["sceneMenu.popupSetupArenAutoRestart"] = [typeof(Slider)],
		["sceneMenu.popupSetupReduceEffect"] = [typeof(Slider)],
		["sceneMenu.objPopupShopList"] = [typeof(shopList)],
		["sceneMenu.objPopupAchievementItem"] = [typeof(objAchievemnetItem)],
		["sceneMenu.textPopupRanking"] = [typeof(objAchievemnetItem)],
		["sceneMenu.popupDevilStoneSaveImg"] = [typeof(Image)],
		["sceneMenu.popupDevilStoneSaveCollectionImg"] = [typeof(Image)],
		["sceneMenu.popupDevilStoneBoxImg"] = [typeof(Image)],
	};

	// Objects the scene holds shown although their names start like a popup's.
	static readonly HashSet<string> ShownAtStart = ["sceneManager.panelMenu"];

	/// <summary>GameObject fields that start hidden: the popups, menus and the tutorial panel.</summary>
	public static bool IsPopup(string owner, string field) =>
		!ShownAtStart.Contains(owner + "." + field) &&
		(field.StartsWith("menu") || field.StartsWith("popup") || field == "objTutorial" || field == "panelGame");

	public static void Register()
	{
		Engine.RegisterScene(Loading, 0, BuildLoading);
		Engine.RegisterScene(Game, 1, BuildGame);
	}

	static void BuildLoading()
	{
		Wire(Make<LoadingManager>("LoadingManager"), []);
	}

	static void BuildGame()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		new GameObject("EventSystem").AddComponent<EventSystem>();
		new GameObject("CanvasHPBar");
		new GameObject("CanvasDamage");
		Wall("WallLeft", -2.9f, 0f, 0.2f, 12f);
		Wall("WallRight", 2.9f, 0f, 0.2f, 12f);
		Wall("WallTop", 0f, 5.1f, 6f, 0.2f);
		Wall("WallBottom", 0f, -5.1f, 6f, 0.2f);

		// LevelManager reads the level table in its Awake, which DataManager's catch-up needs.
		var scene = new List<MonoBehaviour>
		{
			Make<LevelManager>("LevelManager"), Make<DataManager>("DataManager"), Make<GameManager>("GameManager"),
			Make<UnitManager>("UnitManager"), Make<ResourceManager>("ResourceManager"), Make<MoneyManager>("MoneyManager"),
			Make<SoundManager>("SoundManager"), Make<FadeManager>("FadeManager"), Make<UnityAdManager>("UnityAdManager"),
			Make<CarmeraShake>("CarmeraShake"), Make<PlayCloudDataManager>("PlayCloudDataManager"),
			Make<sceneManager>("sceneManager"), Make<sceneMenu>("sceneMenu"), Make<sceneGame>("sceneGame"),
			Make<TutorialManager>("TutorialManager"), Make<InputManager>("InputManager"), Make<InAppManager>("InAppManager"),
		};
		var byType = scene.ToDictionary(b => b.GetType(), b => b);
		foreach (var b in scene)
			Wire(b, byType);

		var menu = (sceneMenu)byType[typeof(sceneMenu)];
		var game = (sceneGame)byType[typeof(sceneGame)];
		var units = (UnitManager)byType[typeof(UnitManager)];
		// The setup popup is one object, opened from the menu and from the pause popup.
		game.popupGameSetup = menu.menuSetup;
		// The fire points are the tips of the two staffs.
		units.m_firePoint.transform.SetParent(game.objStaff.transform);
		units.m_fireTeacherPoint.transform.SetParent(game.objStaffTeacher.transform);
		game.objStaff.transform.position = new Vector3(0f, -3.6f, 0f);
		game.objStaffTeacher.transform.position = new Vector3(-1.5f, -3.6f, 0f);
		units.m_firePoint.transform.position = new Vector3(0f, -3.2f, 0f);
		units.m_fireTeacherPoint.transform.position = new Vector3(-1.5f, -3.2f, 0f);
		units.m_coinPoint.transform.position = new Vector3(-1.8f, 4.6f, 0f);
		units.m_rubyPoint.transform.position = new Vector3(0.6f, 4.6f, 0f);
		units.m_mpBarPoint.transform.position = new Vector3(0f, -4.6f, 0f);
		SetField(byType[typeof(MoneyManager)], "unitKr", Units(10000, "만", "억", "조", "경", "해"));
		SetField(byType[typeof(MoneyManager)], "unitEn", Units(1000, "K", "M", "B", "T", "aa", "ab", "ac", "ad"));
	}

	static List<CurrencyUnit> Units(double step, params string[] names) =>
		names.Select((n, i) => new CurrencyUnit { order = i, unit = step, unitName = n }).ToList();

	static void Wall(string tag, float x, float y, float w, float h)
	{
		var wall = new GameObject(tag) { tag = tag };
		wall.transform.position = new Vector3(x, y, 0f);
		var box = wall.AddComponent<BoxCollider2D>();
		box.size = new Vector2(w, h);
		box.isTrigger = true;
	}

	static T Make<T>(string name) where T : MonoBehaviour => new GameObject(name).AddComponent<T>();

	static void SetField(object target, string name, object value) =>
		target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!.SetValue(target, value);

	/// <summary>The behaviour's serialized reference fields, as the inspector lists them.</summary>
	public static IEnumerable<FieldInfo> References(Type type)
	{
		for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				var element = f.FieldType.IsArray ? f.FieldType.GetElementType()! : f.FieldType;
				if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && typeof(UnityEngine.Object).IsAssignableFrom(element))
					yield return f;
			}
	}

	/// <summary>
	/// Fills each empty reference: a scene behaviour of that type where there is one, else a child
	/// object named after the field carrying that component (arrays at their scene length).
	/// </summary>
	static void Wire(MonoBehaviour b, Dictionary<Type, MonoBehaviour> scene)
	{
		string owner = b.GetType().Name;
		foreach (var f in References(b.GetType()))
		{
			if (f.GetValue(b) is UnityEngine.Object o && o != null)
				continue;
			string key = owner + "." + f.Name;
			if (f.FieldType.IsArray)
			{
				if (!Lengths.TryGetValue(key, out int n))
					continue;
				var element = f.FieldType.GetElementType()!;
				var array = Array.CreateInstance(element, n);
				for (int i = 0; i < n; i++)
					array.SetValue(Child(b, f.Name + i, element, key, scene), i);
				f.SetValue(b, array);
			}
			else if (scene.TryGetValue(f.FieldType, out var existing))
				f.SetValue(b, existing);
			else if (f.FieldType != typeof(Sprite) && f.FieldType != typeof(AudioClip))
				f.SetValue(b, Child(b, f.Name, f.FieldType, key, scene));
		}
	}

	static object Child(MonoBehaviour owner, string name, Type type, string key, Dictionary<Type, MonoBehaviour> scene)
	{
		var go = new GameObject(name);
		go.transform.SetParent(owner.transform);
		foreach (var extra in Extra.GetValueOrDefault(key, []))
			Attach(go, extra, scene);
		if (IsPopup(owner.GetType().Name, name))
			go.SetActive(false);
		if (type == typeof(GameObject))
			return go;
		if (type == typeof(Transform))
			return go.transform;
		return go.GetComponent(type) ?? Attach(go, type, scene);
	}

	static Component Attach(GameObject go, Type type, Dictionary<Type, MonoBehaviour> scene)
	{
		var c = go.AddComponent(type);
		if (c is MonoBehaviour mb && type.Assembly == typeof(GameDef).Assembly)
			Wire(mb, scene);
		return c;
	}
}
