/*
 * Maps zero-based slot indexes onto separately named, one-based numbered fields read and written
 * through cur, so callers can address devil boxes, devils, devil save slots, souls and stones by
 * number instead of by field name. Each accessor is a flat chain of equality tests with no shared
 * helper. Getters fall back to 0 and setters do nothing when no branch matches. The supported
 * ranges differ per family: fifty boxes with three effect values each, seventy-five save slots,
 * and three entries each for devils, souls and stones. The methods keep no state of their own, so
 * a getter returns whatever was last stored in the matching field, whether by its paired setter or
 * by any other code writing through cur.
 */
using UnityEngine;

public partial class DataManager : Singleton<DataManager>
{
    /// <summary>
    /// Returns one of three effect values for a devil box: i picks the box (0 to 49) and num picks
    /// the effect value (0 to 2). The field name uses i + 1 and num + 1, so i = 3, num = 2 reads
    /// devilBox4EffectData3. Any i outside 0..49 or num outside 0..2, including negatives, matches
    /// no branch and yields 0, which callers cannot tell apart from a stored 0.
    /// </summary>
    public static int getDevilBoxEffectData(int i, int num)
    {
        // The branches are grouped by effect number rather than by box: all fifty num == 0 tests
        // come first, then num == 1, then num == 2. A lookup such as i = 49, num = 2 therefore
        // runs through all 150 comparisons before matching. Each (i, num) pair matches exactly one
        // branch, so the order of the tests does not change the result.
        if (i == 0 && num == 0) return cur.devilBox1EffectData1;
        else if (i == 1 && num == 0) return cur.devilBox2EffectData1;
        else if (i == 2 && num == 0) return cur.devilBox3EffectData1;
        else if (i == 3 && num == 0) return cur.devilBox4EffectData1;
        else if (i == 4 && num == 0) return cur.devilBox5EffectData1;
        else if (i == 5 && num == 0) return cur.devilBox6EffectData1;
        else if (i == 6 && num == 0) return cur.devilBox7EffectData1;
        else if (i == 7 && num == 0) return cur.devilBox8EffectData1;
        else if (i == 8 && num == 0) return cur.devilBox9EffectData1;
        else if (i == 9 && num == 0) return cur.devilBox10EffectData1;
        else if (i == 10 && num == 0) return cur.devilBox11EffectData1;
        else if (i == 11 && num == 0) return cur.devilBox12EffectData1;
        else if (i == 12 && num == 0) return cur.devilBox13EffectData1;
        else if (i == 13 && num == 0) return cur.devilBox14EffectData1;
        else if (i == 14 && num == 0) return cur.devilBox15EffectData1;
        else if (i == 15 && num == 0) return cur.devilBox16EffectData1;
        else if (i == 16 && num == 0) return cur.devilBox17EffectData1;
        else if (i == 17 && num == 0) return cur.devilBox18EffectData1;
        else if (i == 18 && num == 0) return cur.devilBox19EffectData1;
        else if (i == 19 && num == 0) return cur.devilBox20EffectData1;
        else if (i == 20 && num == 0) return cur.devilBox21EffectData1;
        else if (i == 21 && num == 0) return cur.devilBox22EffectData1;
        else if (i == 22 && num == 0) return cur.devilBox23EffectData1;
        else if (i == 23 && num == 0) return cur.devilBox24EffectData1;
        else if (i == 24 && num == 0) return cur.devilBox25EffectData1;
        else if (i == 25 && num == 0) return cur.devilBox26EffectData1;
        else if (i == 26 && num == 0) return cur.devilBox27EffectData1;
        else if (i == 27 && num == 0) return cur.devilBox28EffectData1;
        else if (i == 28 && num == 0) return cur.devilBox29EffectData1;
        else if (i == 29 && num == 0) return cur.devilBox30EffectData1;
        else if (i == 30 && num == 0) return cur.devilBox31EffectData1;
        else if (i == 31 && num == 0) return cur.devilBox32EffectData1;
        else if (i == 32 && num == 0) return cur.devilBox33EffectData1;
        else if (i == 33 && num == 0) return cur.devilBox34EffectData1;
        else if (i == 34 && num == 0) return cur.devilBox35EffectData1;
        else if (i == 35 && num == 0) return cur.devilBox36EffectData1;
        else if (i == 36 && num == 0) return cur.devilBox37EffectData1;
        else if (i == 37 && num == 0) return cur.devilBox38EffectData1;
        else if (i == 38 && num == 0) return cur.devilBox39EffectData1;
        else if (i == 39 && num == 0) return cur.devilBox40EffectData1;
        else if (i == 40 && num == 0) return cur.devilBox41EffectData1;
        else if (i == 41 && num == 0) return cur.devilBox42EffectData1;
        else if (i == 42 && num == 0) return cur.devilBox43EffectData1;
        else if (i == 43 && num == 0) return cur.devilBox44EffectData1;
        else if (i == 44 && num == 0) return cur.devilBox45EffectData1;
        else if (i == 45 && num == 0) return cur.devilBox46EffectData1;
        else if (i == 46 && num == 0) return cur.devilBox47EffectData1;
        else if (i == 47 && num == 0) return cur.devilBox48EffectData1;
        else if (i == 48 && num == 0) return cur.devilBox49EffectData1;
        else if (i == 49 && num == 0) return cur.devilBox50EffectData1;
        else if (i == 0 && num == 1) return cur.devilBox1EffectData2;
        else if (i == 1 && num == 1) return cur.devilBox2EffectData2;
        else if (i == 2 && num == 1) return cur.devilBox3EffectData2;
        else if (i == 3 && num == 1) return cur.devilBox4EffectData2;
        else if (i == 4 && num == 1) return cur.devilBox5EffectData2;
        else if (i == 5 && num == 1) return cur.devilBox6EffectData2;
        else if (i == 6 && num == 1) return cur.devilBox7EffectData2;
        else if (i == 7 && num == 1) return cur.devilBox8EffectData2;
        else if (i == 8 && num == 1) return cur.devilBox9EffectData2;
        else if (i == 9 && num == 1) return cur.devilBox10EffectData2;
        else if (i == 10 && num == 1) return cur.devilBox11EffectData2;
        else if (i == 11 && num == 1) return cur.devilBox12EffectData2;
        else if (i == 12 && num == 1) return cur.devilBox13EffectData2;
        else if (i == 13 && num == 1) return cur.devilBox14EffectData2;
        else if (i == 14 && num == 1) return cur.devilBox15EffectData2;
        else if (i == 15 && num == 1) return cur.devilBox16EffectData2;
        else if (i == 16 && num == 1) return cur.devilBox17EffectData2;
        else if (i == 17 && num == 1) return cur.devilBox18EffectData2;
        else if (i == 18 && num == 1) return cur.devilBox19EffectData2;
        else if (i == 19 && num == 1) return cur.devilBox20EffectData2;
        else if (i == 20 && num == 1) return cur.devilBox21EffectData2;
        else if (i == 21 && num == 1) return cur.devilBox22EffectData2;
        else if (i == 22 && num == 1) return cur.devilBox23EffectData2;
        else if (i == 23 && num == 1) return cur.devilBox24EffectData2;
        else if (i == 24 && num == 1) return cur.devilBox25EffectData2;
        else if (i == 25 && num == 1) return cur.devilBox26EffectData2;
        else if (i == 26 && num == 1) return cur.devilBox27EffectData2;
        else if (i == 27 && num == 1) return cur.devilBox28EffectData2;
        else if (i == 28 && num == 1) return cur.devilBox29EffectData2;
        else if (i == 29 && num == 1) return cur.devilBox30EffectData2;
        else if (i == 30 && num == 1) return cur.devilBox31EffectData2;
        else if (i == 31 && num == 1) return cur.devilBox32EffectData2;
        else if (i == 32 && num == 1) return cur.devilBox33EffectData2;
        else if (i == 33 && num == 1) return cur.devilBox34EffectData2;
        else if (i == 34 && num == 1) return cur.devilBox35EffectData2;
        else if (i == 35 && num == 1) return cur.devilBox36EffectData2;
        else if (i == 36 && num == 1) return cur.devilBox37EffectData2;
        else if (i == 37 && num == 1) return cur.devilBox38EffectData2;
        else if (i == 38 && num == 1) return cur.devilBox39EffectData2;
        else if (i == 39 && num == 1) return cur.devilBox40EffectData2;
        else if (i == 40 && num == 1) return cur.devilBox41EffectData2;
        else if (i == 41 && num == 1) return cur.devilBox42EffectData2;
        else if (i == 42 && num == 1) return cur.devilBox43EffectData2;
        else if (i == 43 && num == 1) return cur.devilBox44EffectData2;
        else if (i == 44 && num == 1) return cur.devilBox45EffectData2;
        else if (i == 45 && num == 1) return cur.devilBox46EffectData2;
        else if (i == 46 && num == 1) return cur.devilBox47EffectData2;
        else if (i == 47 && num == 1) return cur.devilBox48EffectData2;
        else if (i == 48 && num == 1) return cur.devilBox49EffectData2;
        else if (i == 49 && num == 1) return cur.devilBox50EffectData2;
        else if (i == 0 && num == 2) return cur.devilBox1EffectData3;
        else if (i == 1 && num == 2) return cur.devilBox2EffectData3;
        else if (i == 2 && num == 2) return cur.devilBox3EffectData3;
        else if (i == 3 && num == 2) return cur.devilBox4EffectData3;
        else if (i == 4 && num == 2) return cur.devilBox5EffectData3;
        else if (i == 5 && num == 2) return cur.devilBox6EffectData3;
        else if (i == 6 && num == 2) return cur.devilBox7EffectData3;
        else if (i == 7 && num == 2) return cur.devilBox8EffectData3;
        else if (i == 8 && num == 2) return cur.devilBox9EffectData3;
        else if (i == 9 && num == 2) return cur.devilBox10EffectData3;
        else if (i == 10 && num == 2) return cur.devilBox11EffectData3;
        else if (i == 11 && num == 2) return cur.devilBox12EffectData3;
        else if (i == 12 && num == 2) return cur.devilBox13EffectData3;
        else if (i == 13 && num == 2) return cur.devilBox14EffectData3;
        else if (i == 14 && num == 2) return cur.devilBox15EffectData3;
        else if (i == 15 && num == 2) return cur.devilBox16EffectData3;
        else if (i == 16 && num == 2) return cur.devilBox17EffectData3;
        else if (i == 17 && num == 2) return cur.devilBox18EffectData3;
        else if (i == 18 && num == 2) return cur.devilBox19EffectData3;
        else if (i == 19 && num == 2) return cur.devilBox20EffectData3;
        else if (i == 20 && num == 2) return cur.devilBox21EffectData3;
        else if (i == 21 && num == 2) return cur.devilBox22EffectData3;
        else if (i == 22 && num == 2) return cur.devilBox23EffectData3;
        else if (i == 23 && num == 2) return cur.devilBox24EffectData3;
        else if (i == 24 && num == 2) return cur.devilBox25EffectData3;
        else if (i == 25 && num == 2) return cur.devilBox26EffectData3;
        else if (i == 26 && num == 2) return cur.devilBox27EffectData3;
        else if (i == 27 && num == 2) return cur.devilBox28EffectData3;
        else if (i == 28 && num == 2) return cur.devilBox29EffectData3;
        else if (i == 29 && num == 2) return cur.devilBox30EffectData3;
        else if (i == 30 && num == 2) return cur.devilBox31EffectData3;
        else if (i == 31 && num == 2) return cur.devilBox32EffectData3;
        else if (i == 32 && num == 2) return cur.devilBox33EffectData3;
        else if (i == 33 && num == 2) return cur.devilBox34EffectData3;
        else if (i == 34 && num == 2) return cur.devilBox35EffectData3;
        else if (i == 35 && num == 2) return cur.devilBox36EffectData3;
        else if (i == 36 && num == 2) return cur.devilBox37EffectData3;
        else if (i == 37 && num == 2) return cur.devilBox38EffectData3;
        else if (i == 38 && num == 2) return cur.devilBox39EffectData3;
        else if (i == 39 && num == 2) return cur.devilBox40EffectData3;
        else if (i == 40 && num == 2) return cur.devilBox41EffectData3;
        else if (i == 41 && num == 2) return cur.devilBox42EffectData3;
        else if (i == 42 && num == 2) return cur.devilBox43EffectData3;
        else if (i == 43 && num == 2) return cur.devilBox44EffectData3;
        else if (i == 44 && num == 2) return cur.devilBox45EffectData3;
        else if (i == 45 && num == 2) return cur.devilBox46EffectData3;
        else if (i == 46 && num == 2) return cur.devilBox47EffectData3;
        else if (i == 47 && num == 2) return cur.devilBox48EffectData3;
        else if (i == 48 && num == 2) return cur.devilBox49EffectData3;
        else if (i == 49 && num == 2) return cur.devilBox50EffectData3;

        // Reached for any pair outside the 50 by 3 grid, for example i = 50 or num = 3; the 0 is a
        // plain fallback, not an error signal, and no exception is raised.
        return 0;

    }

    /// <summary>
    /// Returns effect value num (0 to 2) of devil i (0 to 2) from the nine fields devil1EffectData1
    /// through devil3EffectData3. Unlike getDevilBoxEffectData, the chain is grouped by devil,
    /// three values per devil, so i = 1, num = 2 is the sixth test and reads devil2EffectData3.
    /// </summary>
    public static int getDevilEffectData(int i, int num)
    {
        // Both indexes are zero-based while the field names are one-based, so each field number
        // equals its index plus one, for the devil and for the effect value alike.
        if (i == 0 && num == 0) return cur.devil1EffectData1;
        else if (i == 0 && num == 1) return cur.devil1EffectData2;
        else if (i == 0 && num == 2) return cur.devil1EffectData3;
        else if (i == 1 && num == 0) return cur.devil2EffectData1;
        else if (i == 1 && num == 1) return cur.devil2EffectData2;
        else if (i == 1 && num == 2) return cur.devil2EffectData3;
        else if (i == 2 && num == 0) return cur.devil3EffectData1;
        else if (i == 2 && num == 1) return cur.devil3EffectData2;
        else if (i == 2 && num == 2) return cur.devil3EffectData3;

        // Any i or num outside 0..2 falls through to 0, the same value a field holding 0 would
        // give.
        return 0;
    }

    /// <summary>
    /// Reads the grade of soul slot i; only 0, 1 and 2 are recognised, and they map to soul1Grade,
    /// soul2Grade and soul3Grade.
    /// </summary>
    public static int getSoulGrade(int i)
    {
        // For example, i = 2 returns soul3Grade; each index matches at most one branch.
        if (i == 0) return cur.soul1Grade;
        else if (i == 1) return cur.soul2Grade;
        else if (i == 2) return cur.soul3Grade;

        // Unknown slots, including negative i, report grade 0.
        return 0;
    }

    /// <summary>
    /// Stores data into the gold field of soul slot i (0 to 2). getSoulCoin reads back the same
    /// field, so setSoulCoin(1, x) followed by getSoulCoin(1) returns x unless other code writes
    /// soul2Gold in between.
    /// </summary>
    public static void setSoulCoin(int i, float data)
    {
        // An i outside 0..2 matches no branch, so the call writes nothing and callers get no
        // indication that the value was dropped.
        if (i == 0) cur.soul1Gold = data;
        else if (i == 1) cur.soul2Gold = data;
        else if (i == 2) cur.soul3Gold = data;
    }

    /// <summary>
    /// Counterpart of setSoulCoin: reads soul1Gold, soul2Gold or soul3Gold for i = 0, 1 or 2.
    /// </summary>
    public static float getSoulCoin(int i)
    {
        // Uses the same index-to-field mapping as setSoulCoin. Both methods must change together
        // if a slot is added; otherwise values written for the new slot will read back as 0.
        if (i == 0) return cur.soul1Gold;
        else if (i == 1) return cur.soul2Gold;
        else if (i == 2) return cur.soul3Gold;
        // Fallback for unknown slots. Because setSoulCoin ignores the same indexes, setSoulCoin(5,
        // x) followed by getSoulCoin(5) yields 0.
        return 0;
    }

    /// <summary>
    /// Stores data into the ruby field of soul slot i (0 to 2), paired with getSoulRuby, which
    /// reads the same three fields.
    /// </summary>
    public static void setSoulRuby(int i, float data)
    {
        // As with the gold setter, indexes outside 0..2 write nothing.
        if (i == 0) cur.soul1Ruby = data;
        else if (i == 1) cur.soul2Ruby = data;
        else if (i == 2) cur.soul3Ruby= data;
    }

    /// <summary>
    /// Returns the ruby field for soul slot i; for example, i = 0 reads soul1Ruby.
    /// </summary>
    public static float getSoulRuby(int i)
    {
        // This mapping must stay in step with setSoulRuby for stored values to round-trip.
        if (i == 0) return cur.soul1Ruby;
        else if (i == 1) return cur.soul2Ruby;
        else if (i == 2) return cur.soul3Ruby;
        // Returns 0 for any slot that setSoulRuby would ignore.
        return 0;
    }

    /// <summary>
    /// Stores data into the soulNLvUp field for soul slot i (0 to 2); getSoulLv reads the same
    /// field back as a float.
    /// </summary>
    public static void setSoulLv(int i, float data)
    {
        // Indexes outside 0..2 are ignored and no field changes.
        if (i == 0) cur.soul1LvUp = data;
        else if (i == 1) cur.soul2LvUp = data;
        else if (i == 2) cur.soul3LvUp= data;
    }

    /// <summary>
    /// Reads back the LvUp field written by setSoulLv; for example, i = 2 reads soul3LvUp.
    /// </summary>
    public static float getSoulLv(int i)
    {
        // The index mapping mirrors setSoulLv one to one.
        if (i == 0) return cur.soul1LvUp;
        else if (i == 1) return cur.soul2LvUp;
        else if (i == 2) return cur.soul3LvUp;
        // Unknown slots read as 0, the same as a slot holding 0.
        return 0;
    }

    /// <summary>
    /// Writes type into stone1Type, stone2Type or stone3Type for i = 0, 1 or 2; any other i leaves
    /// all three untouched.
    /// </summary>
    public static void setStoneType(int i, int type)
    {
        // For example, setStoneType(2, 7) stores 7 in stone3Type; the type value is stored as
        // given, with no range check on it.
        if (i == 0) cur.stone1Type = type;
        else if (i == 1) cur.stone2Type = type;
        else if (i == 2) cur.stone3Type = type;
    }

    /// <summary>
    /// Writes type into devil1Type through devil3Type for i = 0..2, the same three-slot range used
    /// by getDevilEffectData and setDevilEffectType.
    /// </summary>
    public static void setDevilType(int i, int type)
    {
        // Index i maps to field number i + 1; other indexes are ignored.
        if (i == 0) cur.devil1Type = type;
        else if (i == 1) cur.devil2Type = type;
        else if (i == 2) cur.devil3Type = type;
    }

    /// <summary>
    /// Writes type into one of seventy-five save slots, devilSave1Type through devilSave75Type, for
    /// i = 0..74. This is a wider range than the three devil slots handled by setDevilType.
    /// </summary>
    public static void setDevilSaveType(int i, int type)
    {
        // This is a linear chain: i = 74 performs 75 comparisons before writing devilSave75Type,
        // while i = 75 or any negative i performs all 75 and writes nothing. setDevilSaveGrade
        // uses the identical 0..74 mapping, so a save slot's type and grade are addressed by the
        // same index.
        if (i == 0) cur.devilSave1Type = type;
        else if (i == 1) cur.devilSave2Type = type;
        else if (i == 2) cur.devilSave3Type = type;
        else if (i == 3) cur.devilSave4Type = type;
        else if (i == 4) cur.devilSave5Type = type;
        else if (i == 5) cur.devilSave6Type = type;
        else if (i == 6) cur.devilSave7Type = type;
        else if (i == 7) cur.devilSave8Type = type;
        else if (i == 8) cur.devilSave9Type = type;
        else if (i == 9) cur.devilSave10Type = type;
        else if (i == 10) cur.devilSave11Type = type;
        else if (i == 11) cur.devilSave12Type = type;
        else if (i == 12) cur.devilSave13Type = type;
        else if (i == 13) cur.devilSave14Type = type;
        else if (i == 14) cur.devilSave15Type = type;
        else if (i == 15) cur.devilSave16Type = type;
        else if (i == 16) cur.devilSave17Type = type;
        else if (i == 17) cur.devilSave18Type = type;
        else if (i == 18) cur.devilSave19Type = type;
        else if (i == 19) cur.devilSave20Type = type;
        else if (i == 20) cur.devilSave21Type = type;
        else if (i == 21) cur.devilSave22Type = type;
        else if (i == 22) cur.devilSave23Type = type;
        else if (i == 23) cur.devilSave24Type = type;
        else if (i == 24) cur.devilSave25Type = type;
        else if (i == 25) cur.devilSave26Type = type;
        else if (i == 26) cur.devilSave27Type = type;
        else if (i == 27) cur.devilSave28Type = type;
        else if (i == 28) cur.devilSave29Type = type;
        else if (i == 29) cur.devilSave30Type = type;
        else if (i == 30) cur.devilSave31Type = type;
        else if (i == 31) cur.devilSave32Type = type;
        else if (i == 32) cur.devilSave33Type = type;
        else if (i == 33) cur.devilSave34Type = type;
        else if (i == 34) cur.devilSave35Type = type;
        else if (i == 35) cur.devilSave36Type = type;
        else if (i == 36) cur.devilSave37Type = type;
        else if (i == 37) cur.devilSave38Type = type;
        else if (i == 38) cur.devilSave39Type = type;
        else if (i == 39) cur.devilSave40Type = type;
        else if (i == 40) cur.devilSave41Type = type;
        else if (i == 41) cur.devilSave42Type = type;
        else if (i == 42) cur.devilSave43Type = type;
        else if (i == 43) cur.devilSave44Type = type;
        else if (i == 44) cur.devilSave45Type = type;
        else if (i == 45) cur.devilSave46Type = type;
        else if (i == 46) cur.devilSave47Type = type;
        else if (i == 47) cur.devilSave48Type = type;
        else if (i == 48) cur.devilSave49Type = type;
        else if (i == 49) cur.devilSave50Type = type;
        else if (i == 50) cur.devilSave51Type = type;
        else if (i == 51) cur.devilSave52Type = type;
        else if (i == 52) cur.devilSave53Type = type;
        else if (i == 53) cur.devilSave54Type = type;
        else if (i == 54) cur.devilSave55Type = type;
        else if (i == 55) cur.devilSave56Type = type;
        else if (i == 56) cur.devilSave57Type = type;
        else if (i == 57) cur.devilSave58Type = type;
        else if (i == 58) cur.devilSave59Type = type;
        else if (i == 59) cur.devilSave60Type = type;
        else if (i == 60) cur.devilSave61Type = type;
        else if (i == 61) cur.devilSave62Type = type;
        else if (i == 62) cur.devilSave63Type = type;
        else if (i == 63) cur.devilSave64Type = type;
        else if (i == 64) cur.devilSave65Type = type;
        else if (i == 65) cur.devilSave66Type = type;
        else if (i == 66) cur.devilSave67Type = type;
        else if (i == 67) cur.devilSave68Type = type;
        else if (i == 68) cur.devilSave69Type = type;
        else if (i == 69) cur.devilSave70Type = type;
        else if (i == 70) cur.devilSave71Type = type;
        else if (i == 71) cur.devilSave72Type = type;
        else if (i == 72) cur.devilSave73Type = type;
        else if (i == 73) cur.devilSave74Type = type;
        else if (i == 74) cur.devilSave75Type = type;
    }

    /// <summary>
    /// Stores the value passed as type into the grade field of devil slot i (0 to 2); for example,
    /// i = 1 writes devil2Grade. Other indexes write nothing.
    /// </summary>
    public static void setDevilGrade(int i, int type)
    {
        // Despite the parameter name, only the Grade fields are written here, never the devilNType
        // fields set by setDevilType.
        if (i == 0) cur.devil1Grade = type;
        else if (i == 1) cur.devil2Grade = type;
        else if (i == 2) cur.devil3Grade = type;
    }

    /// <summary>
    /// Stores the value passed as type into the grade of save slot i, covering devilSave1Grade
    /// through devilSave75Grade for i = 0..74, the same range as setDevilSaveType.
    /// </summary>
    public static void setDevilSaveGrade(int i, int type)
    {
        // As in setDevilSaveType, the field number is i + 1, and out-of-range indexes, including
        // 75, fall through every test without writing.
        if (i == 0) cur.devilSave1Grade = type;
        else if (i == 1) cur.devilSave2Grade = type;
        else if (i == 2) cur.devilSave3Grade = type;
        else if (i == 3) cur.devilSave4Grade = type;
        else if (i == 4) cur.devilSave5Grade = type;
        else if (i == 5) cur.devilSave6Grade = type;
        else if (i == 6) cur.devilSave7Grade = type;
        else if (i == 7) cur.devilSave8Grade = type;
        else if (i == 8) cur.devilSave9Grade = type;
        else if (i == 9) cur.devilSave10Grade = type;
        else if (i == 10) cur.devilSave11Grade = type;
        else if (i == 11) cur.devilSave12Grade = type;
        else if (i == 12) cur.devilSave13Grade = type;
        else if (i == 13) cur.devilSave14Grade = type;
        else if (i == 14) cur.devilSave15Grade = type;
        else if (i == 15) cur.devilSave16Grade = type;
        else if (i == 16) cur.devilSave17Grade = type;
        else if (i == 17) cur.devilSave18Grade = type;
        else if (i == 18) cur.devilSave19Grade = type;
        else if (i == 19) cur.devilSave20Grade = type;
        else if (i == 20) cur.devilSave21Grade = type;
        else if (i == 21) cur.devilSave22Grade = type;
        else if (i == 22) cur.devilSave23Grade = type;
        else if (i == 23) cur.devilSave24Grade = type;
        else if (i == 24) cur.devilSave25Grade = type;
        else if (i == 25) cur.devilSave26Grade = type;
        else if (i == 26) cur.devilSave27Grade = type;
        else if (i == 27) cur.devilSave28Grade = type;
        else if (i == 28) cur.devilSave29Grade = type;
        else if (i == 29) cur.devilSave30Grade = type;
        else if (i == 30) cur.devilSave31Grade = type;
        else if (i == 31) cur.devilSave32Grade = type;
        else if (i == 32) cur.devilSave33Grade = type;
        else if (i == 33) cur.devilSave34Grade = type;
        else if (i == 34) cur.devilSave35Grade = type;
        else if (i == 35) cur.devilSave36Grade = type;
        else if (i == 36) cur.devilSave37Grade = type;
        else if (i == 37) cur.devilSave38Grade = type;
        else if (i == 38) cur.devilSave39Grade = type;
        else if (i == 39) cur.devilSave40Grade = type;
        else if (i == 40) cur.devilSave41Grade = type;
        else if (i == 41) cur.devilSave42Grade = type;
        else if (i == 42) cur.devilSave43Grade = type;
        else if (i == 43) cur.devilSave44Grade = type;
        else if (i == 44) cur.devilSave45Grade = type;
        else if (i == 45) cur.devilSave46Grade = type;
        else if (i == 46) cur.devilSave47Grade = type;
        else if (i == 47) cur.devilSave48Grade = type;
        else if (i == 48) cur.devilSave49Grade = type;
        else if (i == 49) cur.devilSave50Grade = type;
        else if (i == 50) cur.devilSave51Grade = type;
        else if (i == 51) cur.devilSave52Grade = type;
        else if (i == 52) cur.devilSave53Grade = type;
        else if (i == 53) cur.devilSave54Grade = type;
        else if (i == 54) cur.devilSave55Grade = type;
        else if (i == 55) cur.devilSave56Grade = type;
        else if (i == 56) cur.devilSave57Grade = type;
        else if (i == 57) cur.devilSave58Grade = type;
        else if (i == 58) cur.devilSave59Grade = type;
        else if (i == 59) cur.devilSave60Grade = type;
        else if (i == 60) cur.devilSave61Grade = type;
        else if (i == 61) cur.devilSave62Grade = type;
        else if (i == 62) cur.devilSave63Grade = type;
        else if (i == 63) cur.devilSave64Grade = type;
        else if (i == 64) cur.devilSave65Grade = type;
        else if (i == 65) cur.devilSave66Grade = type;
        else if (i == 66) cur.devilSave67Grade = type;
        else if (i == 67) cur.devilSave68Grade = type;
        else if (i == 68) cur.devilSave69Grade = type;
        else if (i == 69) cur.devilSave70Grade = type;
        else if (i == 70) cur.devilSave71Grade = type;
        else if (i == 71) cur.devilSave72Grade = type;
        else if (i == 72) cur.devilSave73Grade = type;
        else if (i == 73) cur.devilSave74Grade = type;
        else if (i == 74) cur.devilSave75Grade = type;
    }

    /// <summary>
    /// Stores type as effect kind num (0 to 2) of devil i (0 to 2) in the nine fields
    /// devil1EffectType1 through devil3EffectType3. It uses the same devil-major ordering and index
    /// pairs as getDevilEffectData, so a devil's effect type and effect data are addressed by the
    /// same (i, num).
    /// </summary>
    public static void setDevilEffectType(int i, int num, int type)
    {
        // For example, i = 2, num = 0 writes devil3EffectType1, while a pair outside the 3 by 3
        // grid, such as num = 3, writes nothing.
        if (i == 0 && num == 0) cur.devil1EffectType1 = type;
        else if (i == 0 && num == 1) cur.devil1EffectType2 = type;
        else if (i == 0 && num == 2) cur.devil1EffectType3 = type;
        else if (i == 1 && num == 0) cur.devil2EffectType1 = type;
        else if (i == 1 && num == 1) cur.devil2EffectType2 = type;
        else if (i == 1 && num == 2) cur.devil2EffectType3 = type;
        else if (i == 2 && num == 0) cur.devil3EffectType1 = type;
        else if (i == 2 && num == 1) cur.devil3EffectType2 = type;
        else if (i == 2 && num == 2) cur.devil3EffectType3 = type;
    }
}
