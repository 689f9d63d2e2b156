/*
 * Declares the serializable state record nested in DataManager: a flat class of public numeric
 * fields with no methods, constructors or initializers, so a newly created instance has every
 * field at zero. The Serializable attribute, together with the fields being public, lets Unity's
 * serializer and similar field-based serializers read and write every member. Repeated things are
 * not arrays. Each is a family of numbered fields, and one logical slot is spread over several
 * parallel runs that share a number. Code that reads or writes a slot must therefore touch every
 * field carrying that slot's number, and no loop index reaches these fields without an explicit
 * mapping from number to field.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class DataManager : Singleton<DataManager>
{

	[System.Serializable]
	public partial class GameData
	{
		/// <summary>
		/// Each scalar here is a plain value type, so a stored zero cannot be told apart from a
		/// field that was never written. If the record goes through a name-keyed format such as
		/// Unity's JsonUtility, a key missing from the input leaves its field at zero, and renaming
		/// a field loses the value stored under the old name. Declaration order does not matter to
		/// such a format.
		/// </summary>
		public int lvWeapon;
		/// <summary>
		/// A 64-bit long, so any tick count or seconds count fits without overflow. It is zero on a
		/// fresh instance, like every other field.
		/// </summary>
		public long lastSaveTime;
		/// <summary>
		/// A double, not an integer. Whole amounts are exact only up to 2^53 =
		/// 9,007,199,254,740,992. Past that point, adding 1 to the value leaves it unchanged, so
		/// very large balances lose small gains.
		/// </summary>
		public double coin;
		/// <summary>
		/// Shares double rounding with coin. Fractional amounts do not compare exactly: 0.1 + 0.2
		/// in double is not equal to 0.3, so an equality test on a computed balance can fail even
		/// when the arithmetic looks even.
		/// </summary>
		public double ruby;
		/// <summary>
		/// A separate int beside the double currencies. Its range tops out at 2,147,483,647, unlike
		/// the doubles above it.
		/// </summary>
		public int tryDouble;

		public int lv;
		/// <summary>
		/// Ten skill levels numbered 1 to 10, with no field for 0 or 11. A caller holding an index
		/// has to map it to the right field itself, for example with a switch, because the class
		/// offers no indexer or array.
		/// </summary>
		public int lvSkill1;
		public int lvSkill2;
		public int lvSkill3;
		public int lvSkill4;
		public int lvSkill5;
		public int lvSkill6;
		public int lvSkill7;
		public int lvSkill8;
		public int lvSkill9;
		public int lvSkill10;

		/// <summary>
		/// Ten item levels, numbered 1 to 10 in the same way as the skill run above and with the
		/// same lack of an index-to-field mapping.
		/// </summary>
		public int lvItem1;
		public int lvItem2;
		public int lvItem3;
		public int lvItem4;
		public int lvItem5;
		public int lvItem6;
		public int lvItem7;
		public int lvItem8;
		public int lvItem9;
		public int lvItem10;

		/// <summary>
		/// Only five magic book levels, 1 to 5. Any code that shares loop bounds with the ten-field
		/// runs around it must use 5 here, or it will ask for fields that do not exist.
		/// </summary>
		public int lvMagicBook1;
		public int lvMagicBook2;
		public int lvMagicBook3;
		public int lvMagicBook4;
		public int lvMagicBook5;

		/// <summary>
		/// Ten levels numbered 1 to 10, using the same one-field-per-number layout as the item run.
		/// </summary>
		public int lvDragonItem1;
		public int lvDragonItem2;
		public int lvDragonItem3;
		public int lvDragonItem4;
		public int lvDragonItem5;
		public int lvDragonItem6;
		public int lvDragonItem7;
		public int lvDragonItem8;
		public int lvDragonItem9;
		public int lvDragonItem10;

		/// <summary>
		/// Ten more levels, 1 to 10, with the same layout as the two runs above.
		/// </summary>
		public int lvHeroItem1;
		public int lvHeroItem2;
		public int lvHeroItem3;
		public int lvHeroItem4;
		public int lvHeroItem5;
		public int lvHeroItem6;
		public int lvHeroItem7;
		public int lvHeroItem8;
		public int lvHeroItem9;
		public int lvHeroItem10;

		/// <summary>
		/// Five levels, 1 to 5, matching the magic book count rather than the ten-field runs.
		/// </summary>
		public int lvDevilItem1;
		public int lvDevilItem2;
		public int lvDevilItem3;
		public int lvDevilItem4;
		public int lvDevilItem5;

		/// <summary>
		/// Floats carry 24 bits of mantissa. Above 16,777,216, adding 1 has no effect, and near
		/// 100,000 the smallest step is 0.0078125. Small per-frame additions to a large value can
		/// therefore round away.
		/// </summary>
		public float timeOpenPowerCur;
		public float timeOpenPowerFire;
		/// <summary>
		/// Achievement accumulators are doubles. Near 1,000,000 the smallest step is about
		/// 1.16e-10, so repeated small additions keep their resolution far longer than a float
		/// would.
		/// </summary>
		public double achievementPlayTime;
		/// <summary>
		/// A count held in a double. Adding 1 stays exact up to 2^53, so whole-number increments do
		/// not drift in any realistic range. The field name is spelled as declared, and any rename
		/// would break name-keyed stored data.
		/// </summary>
		public double achievementKillEnermyCnt;
		public double achievementFireCnt;
		public double achievementCriticalCnt;
		public double achievementKillBossCnt;
		public double achievementAdCnt;

		/// <summary>
		/// The first of three stone slots. Each slot has five fields: float Power, Mana and
		/// Critical, plus int Type and Grade. Moving a stone between slots means copying all five
		/// fields, because they are separate members and not one object.
		/// </summary>
		public float stone1Power;
		public float stone1Mana;
		public float stone1Critical;
		public int stone1Type;
		public int stone1Grade;

		/// <summary>
		/// The second stone slot, with the same five-field shape as stone1.
		/// </summary>
		public float stone2Power;
		public float stone2Mana;
		public float stone2Critical;
		public int stone2Type;
		public int stone2Grade;

		/// <summary>
		/// The third stone slot, with the same five-field shape. It is the last stone slot, and no
		/// field carries the number 4.
		/// </summary>
		public float stone3Power;
		public float stone3Mana;
		public float stone3Critical;
		public int stone3Type;
		public int stone3Grade;

		/// <summary>
		/// Three soul slots follow the stone pattern with five fields each: float Gold, Ruby and
		/// LvUp, plus int Type and Grade. Each slot's fields sit together in the declaration.
		/// </summary>
		public float soul1Gold;
		public float soul1Ruby;
		public float soul1LvUp;
		public int soul1Type;
		public int soul1Grade;

		/// <summary>
		/// The second soul slot, with the same five fields as soul1.
		/// </summary>
		public float soul2Gold;
		public float soul2Ruby;
		public float soul2LvUp;
		public int soul2Type;
		public int soul2Grade;

		/// <summary>
		/// The third and final soul slot.
		/// </summary>
		public float soul3Gold;
		public float soul3Ruby;
		public float soul3LvUp;
		public int soul3Type;
		public int soul3Grade;

		/// <summary>
		/// Equipped devil slot 1 has eight int fields: Type, Grade and three EffectType/EffectData
		/// pairs. EffectTypeN belongs with EffectDataN of the same N. The devilSave and devilBox
		/// entries use this same eight-field shape, so an entry moves between these places by
		/// copying eight fields name for name.
		/// </summary>
		public int devil1Type;
		public int devil1Grade;
		public int devil1EffectType1;
		public int devil1EffectData1;
		public int devil1EffectType2;
		public int devil1EffectData2;
		public int devil1EffectType3;
		public int devil1EffectData3;

		/// <summary>
		/// Equipped slot 2, with the same eight fields. Unlike the devilSave and devilBox runs,
		/// each equipped slot keeps its fields next to each other.
		/// </summary>
		public int devil2Type;
		public int devil2Grade;
		public int devil2EffectType1;
		public int devil2EffectData1;
		public int devil2EffectType2;
		public int devil2EffectData2;
		public int devil2EffectType3;
		public int devil2EffectData3;

		/// <summary>
		/// Equipped slot 3, the last slot. The eight fields follow the same order as slots 1 and 2.
		/// </summary>
		public int devil3Type;
		public int devil3Grade;
		public int devil3EffectType1;
		public int devil3EffectData1;
		public int devil3EffectType2;
		public int devil3EffectData2;
		public int devil3EffectType3;
		public int devil3EffectData3;

		/// <summary>
		/// Plain ints. The class has 75 devilSave entries and 50 devilBox entries, but nothing here
		/// keeps these counts within those numbers. An entry number derived from a count above 75
		/// or 50 names no field.
		/// </summary>
		public int devilStoneSaveCnt;
		public int devilStoneBoxCnt;

		/// <summary>
		/// The devilSave family is laid out column by column. All 75 Type fields come first, then
		/// 75 Grade fields, then EffectType1, EffectData1, EffectType2, EffectData2, EffectType3
		/// and EffectData3, each as its own run of 75. Entry 12, for example, is devilSave12Type,
		/// devilSave12Grade, devilSave12EffectType1 and so on through devilSave12EffectData3,
		/// spread across eight runs.
		/// </summary>
		public int devilSave1Type;
		public int devilSave2Type;
		public int devilSave3Type;
		public int devilSave4Type;
		public int devilSave5Type;
		public int devilSave6Type;
		public int devilSave7Type;
		public int devilSave8Type;
		public int devilSave9Type;
		public int devilSave10Type;
		public int devilSave11Type;
		public int devilSave12Type;
		public int devilSave13Type;
		public int devilSave14Type;
		public int devilSave15Type;
		public int devilSave16Type;
		public int devilSave17Type;
		public int devilSave18Type;
		public int devilSave19Type;
		public int devilSave20Type;
		public int devilSave21Type;
		public int devilSave22Type;
		public int devilSave23Type;
		public int devilSave24Type;
		public int devilSave25Type;
		public int devilSave26Type;
		public int devilSave27Type;
		public int devilSave28Type;
		public int devilSave29Type;
		public int devilSave30Type;
		public int devilSave31Type;
		public int devilSave32Type;
		public int devilSave33Type;
		public int devilSave34Type;
		public int devilSave35Type;
		public int devilSave36Type;
		public int devilSave37Type;
		public int devilSave38Type;
		public int devilSave39Type;
		public int devilSave40Type;
		public int devilSave41Type;
		public int devilSave42Type;
		public int devilSave43Type;
		public int devilSave44Type;
		public int devilSave45Type;
		public int devilSave46Type;
		public int devilSave47Type;
		public int devilSave48Type;
		public int devilSave49Type;
		public int devilSave50Type;
		public int devilSave51Type;
		public int devilSave52Type;
		public int devilSave53Type;
		public int devilSave54Type;
		public int devilSave55Type;
		public int devilSave56Type;
		public int devilSave57Type;
		public int devilSave58Type;
		public int devilSave59Type;
		public int devilSave60Type;
		public int devilSave61Type;
		public int devilSave62Type;
		public int devilSave63Type;
		public int devilSave64Type;
		public int devilSave65Type;
		public int devilSave66Type;
		public int devilSave67Type;
		public int devilSave68Type;
		public int devilSave69Type;
		public int devilSave70Type;
		public int devilSave71Type;
		public int devilSave72Type;
		public int devilSave73Type;
		public int devilSave74Type;
		public int devilSave75Type;

		/// <summary>
		/// Grade for entry k belongs with devilSave{k}Type. Updating one without the other leaves a
		/// mismatched entry, because nothing ties them together except the shared number.
		/// </summary>
		public int devilSave1Grade;
		public int devilSave2Grade;
		public int devilSave3Grade;
		public int devilSave4Grade;
		public int devilSave5Grade;
		public int devilSave6Grade;
		public int devilSave7Grade;
		public int devilSave8Grade;
		public int devilSave9Grade;
		public int devilSave10Grade;
		public int devilSave11Grade;
		public int devilSave12Grade;
		public int devilSave13Grade;
		public int devilSave14Grade;
		public int devilSave15Grade;
		public int devilSave16Grade;
		public int devilSave17Grade;
		public int devilSave18Grade;
		public int devilSave19Grade;
		public int devilSave20Grade;
		public int devilSave21Grade;
		public int devilSave22Grade;
		public int devilSave23Grade;
		public int devilSave24Grade;
		public int devilSave25Grade;
		public int devilSave26Grade;
		public int devilSave27Grade;
		public int devilSave28Grade;
		public int devilSave29Grade;
		public int devilSave30Grade;
		public int devilSave31Grade;
		public int devilSave32Grade;
		public int devilSave33Grade;
		public int devilSave34Grade;
		public int devilSave35Grade;
		public int devilSave36Grade;
		public int devilSave37Grade;
		public int devilSave38Grade;
		public int devilSave39Grade;
		public int devilSave40Grade;
		public int devilSave41Grade;
		public int devilSave42Grade;
		public int devilSave43Grade;
		public int devilSave44Grade;
		public int devilSave45Grade;
		public int devilSave46Grade;
		public int devilSave47Grade;
		public int devilSave48Grade;
		public int devilSave49Grade;
		public int devilSave50Grade;
		public int devilSave51Grade;
		public int devilSave52Grade;
		public int devilSave53Grade;
		public int devilSave54Grade;
		public int devilSave55Grade;
		public int devilSave56Grade;
		public int devilSave57Grade;
		public int devilSave58Grade;
		public int devilSave59Grade;
		public int devilSave60Grade;
		public int devilSave61Grade;
		public int devilSave62Grade;
		public int devilSave63Grade;
		public int devilSave64Grade;
		public int devilSave65Grade;
		public int devilSave66Grade;
		public int devilSave67Grade;
		public int devilSave68Grade;
		public int devilSave69Grade;
		public int devilSave70Grade;
		public int devilSave71Grade;
		public int devilSave72Grade;
		public int devilSave73Grade;
		public int devilSave74Grade;
		public int devilSave75Grade;

		/// <summary>
		/// The first effect pair for each entry begins here. Its type and data sit in two separate
		/// 75-field runs, so a pair is matched by both the slot number and the trailing digit.
		/// </summary>
		public int devilSave1EffectType1;
		public int devilSave2EffectType1;
		public int devilSave3EffectType1;
		public int devilSave4EffectType1;
		public int devilSave5EffectType1;
		public int devilSave6EffectType1;
		public int devilSave7EffectType1;
		public int devilSave8EffectType1;
		public int devilSave9EffectType1;
		public int devilSave10EffectType1;
		public int devilSave11EffectType1;
		public int devilSave12EffectType1;
		public int devilSave13EffectType1;
		public int devilSave14EffectType1;
		public int devilSave15EffectType1;
		public int devilSave16EffectType1;
		public int devilSave17EffectType1;
		public int devilSave18EffectType1;
		public int devilSave19EffectType1;
		public int devilSave20EffectType1;
		public int devilSave21EffectType1;
		public int devilSave22EffectType1;
		public int devilSave23EffectType1;
		public int devilSave24EffectType1;
		public int devilSave25EffectType1;
		public int devilSave26EffectType1;
		public int devilSave27EffectType1;
		public int devilSave28EffectType1;
		public int devilSave29EffectType1;
		public int devilSave30EffectType1;
		public int devilSave31EffectType1;
		public int devilSave32EffectType1;
		public int devilSave33EffectType1;
		public int devilSave34EffectType1;
		public int devilSave35EffectType1;
		public int devilSave36EffectType1;
		public int devilSave37EffectType1;
		public int devilSave38EffectType1;
		public int devilSave39EffectType1;
		public int devilSave40EffectType1;
		public int devilSave41EffectType1;
		public int devilSave42EffectType1;
		public int devilSave43EffectType1;
		public int devilSave44EffectType1;
		public int devilSave45EffectType1;
		public int devilSave46EffectType1;
		public int devilSave47EffectType1;
		public int devilSave48EffectType1;
		public int devilSave49EffectType1;
		public int devilSave50EffectType1;
		public int devilSave51EffectType1;
		public int devilSave52EffectType1;
		public int devilSave53EffectType1;
		public int devilSave54EffectType1;
		public int devilSave55EffectType1;
		public int devilSave56EffectType1;
		public int devilSave57EffectType1;
		public int devilSave58EffectType1;
		public int devilSave59EffectType1;
		public int devilSave60EffectType1;
		public int devilSave61EffectType1;
		public int devilSave62EffectType1;
		public int devilSave63EffectType1;
		public int devilSave64EffectType1;
		public int devilSave65EffectType1;
		public int devilSave66EffectType1;
		public int devilSave67EffectType1;
		public int devilSave68EffectType1;
		public int devilSave69EffectType1;
		public int devilSave70EffectType1;
		public int devilSave71EffectType1;
		public int devilSave72EffectType1;
		public int devilSave73EffectType1;
		public int devilSave74EffectType1;
		public int devilSave75EffectType1;

		/// <summary>
		/// The value half of effect pair 1. It is an int, so only whole values can be stored. It
		/// goes with devilSave{k}EffectType1 of the same k.
		/// </summary>
		public int devilSave1EffectData1;
		public int devilSave2EffectData1;
		public int devilSave3EffectData1;
		public int devilSave4EffectData1;
		public int devilSave5EffectData1;
		public int devilSave6EffectData1;
		public int devilSave7EffectData1;
		public int devilSave8EffectData1;
		public int devilSave9EffectData1;
		public int devilSave10EffectData1;
		public int devilSave11EffectData1;
		public int devilSave12EffectData1;
		public int devilSave13EffectData1;
		public int devilSave14EffectData1;
		public int devilSave15EffectData1;
		public int devilSave16EffectData1;
		public int devilSave17EffectData1;
		public int devilSave18EffectData1;
		public int devilSave19EffectData1;
		public int devilSave20EffectData1;
		public int devilSave21EffectData1;
		public int devilSave22EffectData1;
		public int devilSave23EffectData1;
		public int devilSave24EffectData1;
		public int devilSave25EffectData1;
		public int devilSave26EffectData1;
		public int devilSave27EffectData1;
		public int devilSave28EffectData1;
		public int devilSave29EffectData1;
		public int devilSave30EffectData1;
		public int devilSave31EffectData1;
		public int devilSave32EffectData1;
		public int devilSave33EffectData1;
		public int devilSave34EffectData1;
		public int devilSave35EffectData1;
		public int devilSave36EffectData1;
		public int devilSave37EffectData1;
		public int devilSave38EffectData1;
		public int devilSave39EffectData1;
		public int devilSave40EffectData1;
		public int devilSave41EffectData1;
		public int devilSave42EffectData1;
		public int devilSave43EffectData1;
		public int devilSave44EffectData1;
		public int devilSave45EffectData1;
		public int devilSave46EffectData1;
		public int devilSave47EffectData1;
		public int devilSave48EffectData1;
		public int devilSave49EffectData1;
		public int devilSave50EffectData1;
		public int devilSave51EffectData1;
		public int devilSave52EffectData1;
		public int devilSave53EffectData1;
		public int devilSave54EffectData1;
		public int devilSave55EffectData1;
		public int devilSave56EffectData1;
		public int devilSave57EffectData1;
		public int devilSave58EffectData1;
		public int devilSave59EffectData1;
		public int devilSave60EffectData1;
		public int devilSave61EffectData1;
		public int devilSave62EffectData1;
		public int devilSave63EffectData1;
		public int devilSave64EffectData1;
		public int devilSave65EffectData1;
		public int devilSave66EffectData1;
		public int devilSave67EffectData1;
		public int devilSave68EffectData1;
		public int devilSave69EffectData1;
		public int devilSave70EffectData1;
		public int devilSave71EffectData1;
		public int devilSave72EffectData1;
		public int devilSave73EffectData1;
		public int devilSave74EffectData1;
		public int devilSave75EffectData1;

		/// <summary>
		/// The second effect pair's type run, 75 fields. Its data is in the next run.
		/// </summary>
		public int devilSave1EffectType2;
		public int devilSave2EffectType2;
		public int devilSave3EffectType2;
		public int devilSave4EffectType2;
		public int devilSave5EffectType2;
		public int devilSave6EffectType2;
		public int devilSave7EffectType2;
		public int devilSave8EffectType2;
		public int devilSave9EffectType2;
		public int devilSave10EffectType2;
		public int devilSave11EffectType2;
		public int devilSave12EffectType2;
		public int devilSave13EffectType2;
		public int devilSave14EffectType2;
		public int devilSave15EffectType2;
		public int devilSave16EffectType2;
		public int devilSave17EffectType2;
		public int devilSave18EffectType2;
		public int devilSave19EffectType2;
		public int devilSave20EffectType2;
		public int devilSave21EffectType2;
		public int devilSave22EffectType2;
		public int devilSave23EffectType2;
		public int devilSave24EffectType2;
		public int devilSave25EffectType2;
		public int devilSave26EffectType2;
		public int devilSave27EffectType2;
		public int devilSave28EffectType2;
		public int devilSave29EffectType2;
		public int devilSave30EffectType2;
		public int devilSave31EffectType2;
		public int devilSave32EffectType2;
		public int devilSave33EffectType2;
		public int devilSave34EffectType2;
		public int devilSave35EffectType2;
		public int devilSave36EffectType2;
		public int devilSave37EffectType2;
		public int devilSave38EffectType2;
		public int devilSave39EffectType2;
		public int devilSave40EffectType2;
		public int devilSave41EffectType2;
		public int devilSave42EffectType2;
		public int devilSave43EffectType2;
		public int devilSave44EffectType2;
		public int devilSave45EffectType2;
		public int devilSave46EffectType2;
		public int devilSave47EffectType2;
		public int devilSave48EffectType2;
		public int devilSave49EffectType2;
		public int devilSave50EffectType2;
		public int devilSave51EffectType2;
		public int devilSave52EffectType2;
		public int devilSave53EffectType2;
		public int devilSave54EffectType2;
		public int devilSave55EffectType2;
		public int devilSave56EffectType2;
		public int devilSave57EffectType2;
		public int devilSave58EffectType2;
		public int devilSave59EffectType2;
		public int devilSave60EffectType2;
		public int devilSave61EffectType2;
		public int devilSave62EffectType2;
		public int devilSave63EffectType2;
		public int devilSave64EffectType2;
		public int devilSave65EffectType2;
		public int devilSave66EffectType2;
		public int devilSave67EffectType2;
		public int devilSave68EffectType2;
		public int devilSave69EffectType2;
		public int devilSave70EffectType2;
		public int devilSave71EffectType2;
		public int devilSave72EffectType2;
		public int devilSave73EffectType2;
		public int devilSave74EffectType2;
		public int devilSave75EffectType2;

		/// <summary>
		/// Data for effect pair 2, matched to devilSave{k}EffectType2 by k.
		/// </summary>
		public int devilSave1EffectData2;
		public int devilSave2EffectData2;
		public int devilSave3EffectData2;
		public int devilSave4EffectData2;
		public int devilSave5EffectData2;
		public int devilSave6EffectData2;
		public int devilSave7EffectData2;
		public int devilSave8EffectData2;
		public int devilSave9EffectData2;
		public int devilSave10EffectData2;
		public int devilSave11EffectData2;
		public int devilSave12EffectData2;
		public int devilSave13EffectData2;
		public int devilSave14EffectData2;
		public int devilSave15EffectData2;
		public int devilSave16EffectData2;
		public int devilSave17EffectData2;
		public int devilSave18EffectData2;
		public int devilSave19EffectData2;
		public int devilSave20EffectData2;
		public int devilSave21EffectData2;
		public int devilSave22EffectData2;
		public int devilSave23EffectData2;
		public int devilSave24EffectData2;
		public int devilSave25EffectData2;
		public int devilSave26EffectData2;
		public int devilSave27EffectData2;
		public int devilSave28EffectData2;
		public int devilSave29EffectData2;
		public int devilSave30EffectData2;
		public int devilSave31EffectData2;
		public int devilSave32EffectData2;
		public int devilSave33EffectData2;
		public int devilSave34EffectData2;
		public int devilSave35EffectData2;
		public int devilSave36EffectData2;
		public int devilSave37EffectData2;
		public int devilSave38EffectData2;
		public int devilSave39EffectData2;
		public int devilSave40EffectData2;
		public int devilSave41EffectData2;
		public int devilSave42EffectData2;
		public int devilSave43EffectData2;
		public int devilSave44EffectData2;
		public int devilSave45EffectData2;
		public int devilSave46EffectData2;
		public int devilSave47EffectData2;
		public int devilSave48EffectData2;
		public int devilSave49EffectData2;
		public int devilSave50EffectData2;
		public int devilSave51EffectData2;
		public int devilSave52EffectData2;
		public int devilSave53EffectData2;
		public int devilSave54EffectData2;
		public int devilSave55EffectData2;
		public int devilSave56EffectData2;
		public int devilSave57EffectData2;
		public int devilSave58EffectData2;
		public int devilSave59EffectData2;
		public int devilSave60EffectData2;
		public int devilSave61EffectData2;
		public int devilSave62EffectData2;
		public int devilSave63EffectData2;
		public int devilSave64EffectData2;
		public int devilSave65EffectData2;
		public int devilSave66EffectData2;
		public int devilSave67EffectData2;
		public int devilSave68EffectData2;
		public int devilSave69EffectData2;
		public int devilSave70EffectData2;
		public int devilSave71EffectData2;
		public int devilSave72EffectData2;
		public int devilSave73EffectData2;
		public int devilSave74EffectData2;
		public int devilSave75EffectData2;

		/// <summary>
		/// The third and last effect pair's type run. No fourth pair exists in any devil family.
		/// </summary>
		public int devilSave1EffectType3;
		public int devilSave2EffectType3;
		public int devilSave3EffectType3;
		public int devilSave4EffectType3;
		public int devilSave5EffectType3;
		public int devilSave6EffectType3;
		public int devilSave7EffectType3;
		public int devilSave8EffectType3;
		public int devilSave9EffectType3;
		public int devilSave10EffectType3;
		public int devilSave11EffectType3;
		public int devilSave12EffectType3;
		public int devilSave13EffectType3;
		public int devilSave14EffectType3;
		public int devilSave15EffectType3;
		public int devilSave16EffectType3;
		public int devilSave17EffectType3;
		public int devilSave18EffectType3;
		public int devilSave19EffectType3;
		public int devilSave20EffectType3;
		public int devilSave21EffectType3;
		public int devilSave22EffectType3;
		public int devilSave23EffectType3;
		public int devilSave24EffectType3;
		public int devilSave25EffectType3;
		public int devilSave26EffectType3;
		public int devilSave27EffectType3;
		public int devilSave28EffectType3;
		public int devilSave29EffectType3;
		public int devilSave30EffectType3;
		public int devilSave31EffectType3;
		public int devilSave32EffectType3;
		public int devilSave33EffectType3;
		public int devilSave34EffectType3;
		public int devilSave35EffectType3;
		public int devilSave36EffectType3;
		public int devilSave37EffectType3;
		public int devilSave38EffectType3;
		public int devilSave39EffectType3;
		public int devilSave40EffectType3;
		public int devilSave41EffectType3;
		public int devilSave42EffectType3;
		public int devilSave43EffectType3;
		public int devilSave44EffectType3;
		public int devilSave45EffectType3;
		public int devilSave46EffectType3;
		public int devilSave47EffectType3;
		public int devilSave48EffectType3;
		public int devilSave49EffectType3;
		public int devilSave50EffectType3;
		public int devilSave51EffectType3;
		public int devilSave52EffectType3;
		public int devilSave53EffectType3;
		public int devilSave54EffectType3;
		public int devilSave55EffectType3;
		public int devilSave56EffectType3;
		public int devilSave57EffectType3;
		public int devilSave58EffectType3;
		public int devilSave59EffectType3;
		public int devilSave60EffectType3;
		public int devilSave61EffectType3;
		public int devilSave62EffectType3;
		public int devilSave63EffectType3;
		public int devilSave64EffectType3;
		public int devilSave65EffectType3;
		public int devilSave66EffectType3;
		public int devilSave67EffectType3;
		public int devilSave68EffectType3;
		public int devilSave69EffectType3;
		public int devilSave70EffectType3;
		public int devilSave71EffectType3;
		public int devilSave72EffectType3;
		public int devilSave73EffectType3;
		public int devilSave74EffectType3;
		public int devilSave75EffectType3;

		/// <summary>
		/// Data for effect pair 3. This run closes the eight columns of the devilSave family, so
		/// entry 75's last field is devilSave75EffectData3.
		/// </summary>
		public int devilSave1EffectData3;
		public int devilSave2EffectData3;
		public int devilSave3EffectData3;
		public int devilSave4EffectData3;
		public int devilSave5EffectData3;
		public int devilSave6EffectData3;
		public int devilSave7EffectData3;
		public int devilSave8EffectData3;
		public int devilSave9EffectData3;
		public int devilSave10EffectData3;
		public int devilSave11EffectData3;
		public int devilSave12EffectData3;
		public int devilSave13EffectData3;
		public int devilSave14EffectData3;
		public int devilSave15EffectData3;
		public int devilSave16EffectData3;
		public int devilSave17EffectData3;
		public int devilSave18EffectData3;
		public int devilSave19EffectData3;
		public int devilSave20EffectData3;
		public int devilSave21EffectData3;
		public int devilSave22EffectData3;
		public int devilSave23EffectData3;
		public int devilSave24EffectData3;
		public int devilSave25EffectData3;
		public int devilSave26EffectData3;
		public int devilSave27EffectData3;
		public int devilSave28EffectData3;
		public int devilSave29EffectData3;
		public int devilSave30EffectData3;
		public int devilSave31EffectData3;
		public int devilSave32EffectData3;
		public int devilSave33EffectData3;
		public int devilSave34EffectData3;
		public int devilSave35EffectData3;
		public int devilSave36EffectData3;
		public int devilSave37EffectData3;
		public int devilSave38EffectData3;
		public int devilSave39EffectData3;
		public int devilSave40EffectData3;
		public int devilSave41EffectData3;
		public int devilSave42EffectData3;
		public int devilSave43EffectData3;
		public int devilSave44EffectData3;
		public int devilSave45EffectData3;
		public int devilSave46EffectData3;
		public int devilSave47EffectData3;
		public int devilSave48EffectData3;
		public int devilSave49EffectData3;
		public int devilSave50EffectData3;
		public int devilSave51EffectData3;
		public int devilSave52EffectData3;
		public int devilSave53EffectData3;
		public int devilSave54EffectData3;
		public int devilSave55EffectData3;
		public int devilSave56EffectData3;
		public int devilSave57EffectData3;
		public int devilSave58EffectData3;
		public int devilSave59EffectData3;
		public int devilSave60EffectData3;
		public int devilSave61EffectData3;
		public int devilSave62EffectData3;
		public int devilSave63EffectData3;
		public int devilSave64EffectData3;
		public int devilSave65EffectData3;
		public int devilSave66EffectData3;
		public int devilSave67EffectData3;
		public int devilSave68EffectData3;
		public int devilSave69EffectData3;
		public int devilSave70EffectData3;
		public int devilSave71EffectData3;
		public int devilSave72EffectData3;
		public int devilSave73EffectData3;
		public int devilSave74EffectData3;
		public int devilSave75EffectData3;

		/// <summary>
		/// The devilBox family uses the same eight-column layout as devilSave, but only entries 1
		/// to 30 are declared in this first block. Entries 31 to 50 appear further down, with their
		/// own eight columns.
		/// </summary>
		public int devilBox1Type;
		public int devilBox2Type;
		public int devilBox3Type;
		public int devilBox4Type;
		public int devilBox5Type;
		public int devilBox6Type;
		public int devilBox7Type;
		public int devilBox8Type;
		public int devilBox9Type;
		public int devilBox10Type;
		public int devilBox11Type;
		public int devilBox12Type;
		public int devilBox13Type;
		public int devilBox14Type;
		public int devilBox15Type;
		public int devilBox16Type;
		public int devilBox17Type;
		public int devilBox18Type;
		public int devilBox19Type;
		public int devilBox20Type;
		public int devilBox21Type;
		public int devilBox22Type;
		public int devilBox23Type;
		public int devilBox24Type;
		public int devilBox25Type;
		public int devilBox26Type;
		public int devilBox27Type;
		public int devilBox28Type;
		public int devilBox29Type;
		public int devilBox30Type;

		/// <summary>
		/// Grades for box entries 1 to 30. Each is paired by number with devilBox{k}Type.
		/// </summary>
		public int devilBox1Grade;
		public int devilBox2Grade;
		public int devilBox3Grade;
		public int devilBox4Grade;
		public int devilBox5Grade;
		public int devilBox6Grade;
		public int devilBox7Grade;
		public int devilBox8Grade;
		public int devilBox9Grade;
		public int devilBox10Grade;
		public int devilBox11Grade;
		public int devilBox12Grade;
		public int devilBox13Grade;
		public int devilBox14Grade;
		public int devilBox15Grade;
		public int devilBox16Grade;
		public int devilBox17Grade;
		public int devilBox18Grade;
		public int devilBox19Grade;
		public int devilBox20Grade;
		public int devilBox21Grade;
		public int devilBox22Grade;
		public int devilBox23Grade;
		public int devilBox24Grade;
		public int devilBox25Grade;
		public int devilBox26Grade;
		public int devilBox27Grade;
		public int devilBox28Grade;
		public int devilBox29Grade;
		public int devilBox30Grade;

		/// <summary>
		/// The effect 1 type run for box entries 1 to 30.
		/// </summary>
		public int devilBox1EffectType1;
		public int devilBox2EffectType1;
		public int devilBox3EffectType1;
		public int devilBox4EffectType1;
		public int devilBox5EffectType1;
		public int devilBox6EffectType1;
		public int devilBox7EffectType1;
		public int devilBox8EffectType1;
		public int devilBox9EffectType1;
		public int devilBox10EffectType1;
		public int devilBox11EffectType1;
		public int devilBox12EffectType1;
		public int devilBox13EffectType1;
		public int devilBox14EffectType1;
		public int devilBox15EffectType1;
		public int devilBox16EffectType1;
		public int devilBox17EffectType1;
		public int devilBox18EffectType1;
		public int devilBox19EffectType1;
		public int devilBox20EffectType1;
		public int devilBox21EffectType1;
		public int devilBox22EffectType1;
		public int devilBox23EffectType1;
		public int devilBox24EffectType1;
		public int devilBox25EffectType1;
		public int devilBox26EffectType1;
		public int devilBox27EffectType1;
		public int devilBox28EffectType1;
		public int devilBox29EffectType1;
		public int devilBox30EffectType1;

		/// <summary>
		/// Effect 1 data for box entries 1 to 30, as whole ints.
		/// </summary>
		public int devilBox1EffectData1;
		public int devilBox2EffectData1;
		public int devilBox3EffectData1;
		public int devilBox4EffectData1;
		public int devilBox5EffectData1;
		public int devilBox6EffectData1;
		public int devilBox7EffectData1;
		public int devilBox8EffectData1;
		public int devilBox9EffectData1;
		public int devilBox10EffectData1;
		public int devilBox11EffectData1;
		public int devilBox12EffectData1;
		public int devilBox13EffectData1;
		public int devilBox14EffectData1;
		public int devilBox15EffectData1;
		public int devilBox16EffectData1;
		public int devilBox17EffectData1;
		public int devilBox18EffectData1;
		public int devilBox19EffectData1;
		public int devilBox20EffectData1;
		public int devilBox21EffectData1;
		public int devilBox22EffectData1;
		public int devilBox23EffectData1;
		public int devilBox24EffectData1;
		public int devilBox25EffectData1;
		public int devilBox26EffectData1;
		public int devilBox27EffectData1;
		public int devilBox28EffectData1;
		public int devilBox29EffectData1;
		public int devilBox30EffectData1;

		/// <summary>
		/// The effect 2 type run for box entries 1 to 30.
		/// </summary>
		public int devilBox1EffectType2;
		public int devilBox2EffectType2;
		public int devilBox3EffectType2;
		public int devilBox4EffectType2;
		public int devilBox5EffectType2;
		public int devilBox6EffectType2;
		public int devilBox7EffectType2;
		public int devilBox8EffectType2;
		public int devilBox9EffectType2;
		public int devilBox10EffectType2;
		public int devilBox11EffectType2;
		public int devilBox12EffectType2;
		public int devilBox13EffectType2;
		public int devilBox14EffectType2;
		public int devilBox15EffectType2;
		public int devilBox16EffectType2;
		public int devilBox17EffectType2;
		public int devilBox18EffectType2;
		public int devilBox19EffectType2;
		public int devilBox20EffectType2;
		public int devilBox21EffectType2;
		public int devilBox22EffectType2;
		public int devilBox23EffectType2;
		public int devilBox24EffectType2;
		public int devilBox25EffectType2;
		public int devilBox26EffectType2;
		public int devilBox27EffectType2;
		public int devilBox28EffectType2;
		public int devilBox29EffectType2;
		public int devilBox30EffectType2;

		/// <summary>
		/// Effect 2 data for box entries 1 to 30.
		/// </summary>
		public int devilBox1EffectData2;
		public int devilBox2EffectData2;
		public int devilBox3EffectData2;
		public int devilBox4EffectData2;
		public int devilBox5EffectData2;
		public int devilBox6EffectData2;
		public int devilBox7EffectData2;
		public int devilBox8EffectData2;
		public int devilBox9EffectData2;
		public int devilBox10EffectData2;
		public int devilBox11EffectData2;
		public int devilBox12EffectData2;
		public int devilBox13EffectData2;
		public int devilBox14EffectData2;
		public int devilBox15EffectData2;
		public int devilBox16EffectData2;
		public int devilBox17EffectData2;
		public int devilBox18EffectData2;
		public int devilBox19EffectData2;
		public int devilBox20EffectData2;
		public int devilBox21EffectData2;
		public int devilBox22EffectData2;
		public int devilBox23EffectData2;
		public int devilBox24EffectData2;
		public int devilBox25EffectData2;
		public int devilBox26EffectData2;
		public int devilBox27EffectData2;
		public int devilBox28EffectData2;
		public int devilBox29EffectData2;
		public int devilBox30EffectData2;

		/// <summary>
		/// The effect 3 type run for box entries 1 to 30.
		/// </summary>
		public int devilBox1EffectType3;
		public int devilBox2EffectType3;
		public int devilBox3EffectType3;
		public int devilBox4EffectType3;
		public int devilBox5EffectType3;
		public int devilBox6EffectType3;
		public int devilBox7EffectType3;
		public int devilBox8EffectType3;
		public int devilBox9EffectType3;
		public int devilBox10EffectType3;
		public int devilBox11EffectType3;
		public int devilBox12EffectType3;
		public int devilBox13EffectType3;
		public int devilBox14EffectType3;
		public int devilBox15EffectType3;
		public int devilBox16EffectType3;
		public int devilBox17EffectType3;
		public int devilBox18EffectType3;
		public int devilBox19EffectType3;
		public int devilBox20EffectType3;
		public int devilBox21EffectType3;
		public int devilBox22EffectType3;
		public int devilBox23EffectType3;
		public int devilBox24EffectType3;
		public int devilBox25EffectType3;
		public int devilBox26EffectType3;
		public int devilBox27EffectType3;
		public int devilBox28EffectType3;
		public int devilBox29EffectType3;
		public int devilBox30EffectType3;

		/// <summary>
		/// Effect 3 data for box entries 1 to 30. It is the last column of the first box block, so
		/// devilBox31EffectData3 is not next to devilBox30EffectData3.
		/// </summary>
		public int devilBox1EffectData3;
		public int devilBox2EffectData3;
		public int devilBox3EffectData3;
		public int devilBox4EffectData3;
		public int devilBox5EffectData3;
		public int devilBox6EffectData3;
		public int devilBox7EffectData3;
		public int devilBox8EffectData3;
		public int devilBox9EffectData3;
		public int devilBox10EffectData3;
		public int devilBox11EffectData3;
		public int devilBox12EffectData3;
		public int devilBox13EffectData3;
		public int devilBox14EffectData3;
		public int devilBox15EffectData3;
		public int devilBox16EffectData3;
		public int devilBox17EffectData3;
		public int devilBox18EffectData3;
		public int devilBox19EffectData3;
		public int devilBox20EffectData3;
		public int devilBox21EffectData3;
		public int devilBox22EffectData3;
		public int devilBox23EffectData3;
		public int devilBox24EffectData3;
		public int devilBox25EffectData3;
		public int devilBox26EffectData3;
		public int devilBox27EffectData3;
		public int devilBox28EffectData3;
		public int devilBox29EffectData3;
		public int devilBox30EffectData3;

		/// <summary>
		/// The second box block extends the family to entries 31 to 50, repeating the eight
		/// columns. Entry 31's fields therefore live here, far from entry 30's. For name-keyed
		/// formats only the names matter, so this split does not change how any entry is addressed.
		/// </summary>
		public int devilBox31Type;
		public int devilBox32Type;
		public int devilBox33Type;
		public int devilBox34Type;
		public int devilBox35Type;
		public int devilBox36Type;
		public int devilBox37Type;
		public int devilBox38Type;
		public int devilBox39Type;
		public int devilBox40Type;
		public int devilBox41Type;
		public int devilBox42Type;
		public int devilBox43Type;
		public int devilBox44Type;
		public int devilBox45Type;
		public int devilBox46Type;
		public int devilBox47Type;
		public int devilBox48Type;
		public int devilBox49Type;
		public int devilBox50Type;

		/// <summary>
		/// Grades for box entries 31 to 50, paired by number with the Type run above.
		/// </summary>
		public int devilBox31Grade;
		public int devilBox32Grade;
		public int devilBox33Grade;
		public int devilBox34Grade;
		public int devilBox35Grade;
		public int devilBox36Grade;
		public int devilBox37Grade;
		public int devilBox38Grade;
		public int devilBox39Grade;
		public int devilBox40Grade;
		public int devilBox41Grade;
		public int devilBox42Grade;
		public int devilBox43Grade;
		public int devilBox44Grade;
		public int devilBox45Grade;
		public int devilBox46Grade;
		public int devilBox47Grade;
		public int devilBox48Grade;
		public int devilBox49Grade;
		public int devilBox50Grade;

		/// <summary>
		/// The effect 1 type run for box entries 31 to 50.
		/// </summary>
		public int devilBox31EffectType1;
		public int devilBox32EffectType1;
		public int devilBox33EffectType1;
		public int devilBox34EffectType1;
		public int devilBox35EffectType1;
		public int devilBox36EffectType1;
		public int devilBox37EffectType1;
		public int devilBox38EffectType1;
		public int devilBox39EffectType1;
		public int devilBox40EffectType1;
		public int devilBox41EffectType1;
		public int devilBox42EffectType1;
		public int devilBox43EffectType1;
		public int devilBox44EffectType1;
		public int devilBox45EffectType1;
		public int devilBox46EffectType1;
		public int devilBox47EffectType1;
		public int devilBox48EffectType1;
		public int devilBox49EffectType1;
		public int devilBox50EffectType1;

		/// <summary>
		/// Effect 1 data for box entries 31 to 50.
		/// </summary>
		public int devilBox31EffectData1;
		public int devilBox32EffectData1;
		public int devilBox33EffectData1;
		public int devilBox34EffectData1;
		public int devilBox35EffectData1;
		public int devilBox36EffectData1;
		public int devilBox37EffectData1;
		public int devilBox38EffectData1;
		public int devilBox39EffectData1;
		public int devilBox40EffectData1;
		public int devilBox41EffectData1;
		public int devilBox42EffectData1;
		public int devilBox43EffectData1;
		public int devilBox44EffectData1;
		public int devilBox45EffectData1;
		public int devilBox46EffectData1;
		public int devilBox47EffectData1;
		public int devilBox48EffectData1;
		public int devilBox49EffectData1;
		public int devilBox50EffectData1;

		/// <summary>
		/// The effect 2 type run for box entries 31 to 50.
		/// </summary>
		public int devilBox31EffectType2;
		public int devilBox32EffectType2;
		public int devilBox33EffectType2;
		public int devilBox34EffectType2;
		public int devilBox35EffectType2;
		public int devilBox36EffectType2;
		public int devilBox37EffectType2;
		public int devilBox38EffectType2;
		public int devilBox39EffectType2;
		public int devilBox40EffectType2;
		public int devilBox41EffectType2;
		public int devilBox42EffectType2;
		public int devilBox43EffectType2;
		public int devilBox44EffectType2;
		public int devilBox45EffectType2;
		public int devilBox46EffectType2;
		public int devilBox47EffectType2;
		public int devilBox48EffectType2;
		public int devilBox49EffectType2;
		public int devilBox50EffectType2;

		/// <summary>
		/// Effect 2 data for box entries 31 to 50.
		/// </summary>
		public int devilBox31EffectData2;
		public int devilBox32EffectData2;
		public int devilBox33EffectData2;
		public int devilBox34EffectData2;
		public int devilBox35EffectData2;
		public int devilBox36EffectData2;
		public int devilBox37EffectData2;
		public int devilBox38EffectData2;
		public int devilBox39EffectData2;
		public int devilBox40EffectData2;
		public int devilBox41EffectData2;
		public int devilBox42EffectData2;
		public int devilBox43EffectData2;
		public int devilBox44EffectData2;
		public int devilBox45EffectData2;
		public int devilBox46EffectData2;
		public int devilBox47EffectData2;
		public int devilBox48EffectData2;
		public int devilBox49EffectData2;
		public int devilBox50EffectData2;

		/// <summary>
		/// The effect 3 type run for box entries 31 to 50.
		/// </summary>
		public int devilBox31EffectType3;
		public int devilBox32EffectType3;
		public int devilBox33EffectType3;
		public int devilBox34EffectType3;
		public int devilBox35EffectType3;
		public int devilBox36EffectType3;
		public int devilBox37EffectType3;
		public int devilBox38EffectType3;
		public int devilBox39EffectType3;
		public int devilBox40EffectType3;
		public int devilBox41EffectType3;
		public int devilBox42EffectType3;
		public int devilBox43EffectType3;
		public int devilBox44EffectType3;
		public int devilBox45EffectType3;
		public int devilBox46EffectType3;
		public int devilBox47EffectType3;
		public int devilBox48EffectType3;
		public int devilBox49EffectType3;
		public int devilBox50EffectType3;

		/// <summary>
		/// Effect 3 data for box entries 31 to 50. devilBox50EffectData3 is the highest-numbered
		/// box field, and no entry 51 exists.
		/// </summary>
		public int devilBox31EffectData3;
		public int devilBox32EffectData3;
		public int devilBox33EffectData3;
		public int devilBox34EffectData3;
		public int devilBox35EffectData3;
		public int devilBox36EffectData3;
		public int devilBox37EffectData3;
		public int devilBox38EffectData3;
		public int devilBox39EffectData3;
		public int devilBox40EffectData3;
		public int devilBox41EffectData3;
		public int devilBox42EffectData3;
		public int devilBox43EffectData3;
		public int devilBox44EffectData3;
		public int devilBox45EffectData3;
		public int devilBox46EffectData3;
		public int devilBox47EffectData3;
		public int devilBox48EffectData3;
		public int devilBox49EffectData3;
		public int devilBox50EffectData3;

		/// <summary>
		/// Nine achievement levels, 1 to 9, one fewer than the ten-field level runs. Bounds
		/// borrowed from those runs would overshoot by one here.
		/// </summary>
		public int achievementLv1;
		public int achievementLv2;
		public int achievementLv3;
		public int achievementLv4;
		public int achievementLv5;
		public int achievementLv6;
		public int achievementLv7;
		public int achievementLv8;
		public int achievementLv9;
		/// <summary>
		/// Experience is held in doubles. The class enforces no relation between expCur and expMax;
		/// both are independent fields that start at zero.
		/// </summary>
		public double expCur;
		public double expMax;
		/// <summary>
		/// Each Cur/Max pair here and below is two plain ints written separately. The class keeps
		/// no rule that Cur stays at or below Max.
		/// </summary>
		public int stageCur;
		public int stageMax;
		public int arenaCur;
		public int arenaMax;
		public int bossCur;
		public int bossMax;
		public int heroCur;
		public int heroMax;
		public int skillOpenCur;
		public int skillOpenMax;
		/// <summary>
		/// Win counters are ints. Under C#'s default unchecked arithmetic, adding 1 to
		/// 2,147,483,647 wraps to -2,147,483,648 instead of throwing.
		/// </summary>
		public int winCntArena;
		public int winCntBoss;
		/// <summary>
		/// Flags are stored as ints, not bools, so the field type does not limit them to two
		/// values.
		/// </summary>
		public int bossPointFlag;
		public int devilStoneFlag;
		public int bossPoint;
		public int arenaPoint;
		/// <summary>
		/// Settings and toggles are also ints with no declared range. A fresh instance has every
		/// one of them at 0.
		/// </summary>
		public int autoSpeed;
		public int passAd;
		public int bigHitCur;
		public int auto;
		public int restart;
		public int arenaAutoRestart;
		public int reduceEffect;
		public int restartNum;
		/// <summary>
		/// Timers are floats and share the precision limit noted for timeOpenPowerCur: a
		/// long-running value loses fractional steps as it grows.
		/// </summary>
		public float timeArena;
		public float timeBoss;
		public float timeHero;
		public float timeAdLimit;
		public float timeManaStone;
		/// <summary>
		/// Eight numbered timers, 1 to 8, kept separate from the single timeHero above. Index 0 and
		/// 9 have no field.
		/// </summary>
		public float timeHero1;
		public float timeHero2;
		public float timeHero3;
		public float timeHero4;
		public float timeHero5;
		public float timeHero6;
		public float timeHero7;
		public float timeHero8;
		/// <summary>
		/// Two mana slots, each with three fields: a float Mana plus int Type and Grade. Unlike the
		/// devilSave family, each slot's fields are declared together.
		/// </summary>
		public float mana1Mana;
		public int mana1Type;
		public int mana1Grade;
		public float mana2Mana;
		public int mana2Type;
		public int mana2Grade;
		/// <summary>
		/// Another two Cur/Max pairs, held as independent ints like the pairs above.
		/// </summary>
		public int arenaHellCur;
		public int arenaHellMax;
		public int bossHellCur;
		public int bossHellMax;
		/// <summary>
		/// A float timer with the same 24-bit mantissa limit as the other time fields.
		/// </summary>
		public float timeLoadLimit;
		/// <summary>
		/// Both are ints with no declared range, so any int value can be stored.
		/// </summary>
		public int soulHitType;
		public int nickFlag;
		/// <summary>
		/// Three fields of different types: an int type, a double point total whose whole values
		/// stay exact up to 2^53, and a float timer.
		/// </summary>
		public int magicBookType;
		public double magicBookPoint;
		public float magicBookTime;
		/// <summary>
		/// An int flag. Like the others, it is not limited to two values by its type.
		/// </summary>
		public int flagHeroPointReturn;
		/// <summary>
		/// A float timer, zero on a new instance.
		/// </summary>
		public float timeDevilMode;
		/// <summary>
		/// An int with no declared range or enum, so any int value can be stored.
		/// </summary>
		public int heroState;
		/// <summary>
		/// An int count. It wraps to negative past 2,147,483,647 under unchecked arithmetic, like
		/// the win counters.
		/// </summary>
		public int devilPowerOpenCnt;
	}
}
