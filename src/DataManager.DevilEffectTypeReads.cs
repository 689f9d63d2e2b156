/*
 * Two static lookups turn a pair of integers into one of the individually named int fields on cur,
 * so callers can loop over indices instead of naming each field. The first argument picks a
 * zero-based slot and the second picks which of three numbered fields to read.
 * getDevilBoxEffectType covers fifty box slots and getDevilEffectType covers three devil slots.
 * Both only read and change no state. Any pair without a matching branch returns 0.
 */
using UnityEngine;

public partial class DataManager : Singleton<DataManager>
{
    #region Methods

    /// <summary>
    /// Returns cur.devilBox{i+1}EffectType{num+1} for i in 0..49 and num in 0..2. Every branch
    /// tests a distinct (i, num) pair, so at most one can match and the branch order affects only
    /// how many comparisons run, never the result. For example, i = 12 and num = 1 skips all fifty
    /// num == 0 tests and the first twelve num == 1 tests, then returns devilBox13EffectType2.
    /// </summary>
    public static int getDevilBoxEffectType (int i, int num)
	{
        // The field numbers are one higher than i. i == 0 reads devilBox1, so a caller passing a
        // one-based box number would read the next box, and box 50 would fall through to 0.
        if (i == 0 && num == 0) return cur.devilBox1EffectType1;
        if (i == 1 && num == 0) return cur.devilBox2EffectType1;
        if (i == 2 && num == 0) return cur.devilBox3EffectType1;
        if (i == 3 && num == 0) return cur.devilBox4EffectType1;
        if (i == 4 && num == 0) return cur.devilBox5EffectType1;
        if (i == 5 && num == 0) return cur.devilBox6EffectType1;
        if (i == 6 && num == 0) return cur.devilBox7EffectType1;
        if (i == 7 && num == 0) return cur.devilBox8EffectType1;
        if (i == 8 && num == 0) return cur.devilBox9EffectType1;
        if (i == 9 && num == 0) return cur.devilBox10EffectType1;

        // Each block of ten keeps the same offset. i == 10 maps to devilBox11, so a field for a
        // new slot needs its own line with i one less than the field number.
        if (i == 10 && num == 0) return cur.devilBox11EffectType1;
        if (i == 11 && num == 0) return cur.devilBox12EffectType1;
        if (i == 12 && num == 0) return cur.devilBox13EffectType1;
        if (i == 13 && num == 0) return cur.devilBox14EffectType1;
        if (i == 14 && num == 0) return cur.devilBox15EffectType1;
        if (i == 15 && num == 0) return cur.devilBox16EffectType1;
        if (i == 16 && num == 0) return cur.devilBox17EffectType1;
        if (i == 17 && num == 0) return cur.devilBox18EffectType1;
        if (i == 18 && num == 0) return cur.devilBox19EffectType1;
        if (i == 19 && num == 0) return cur.devilBox20EffectType1;

        // Blocks are only visual groups. Execution runs straight through all fifty num == 0 lines,
        // and each one fails fast when num is not 0.
        if (i == 20 && num == 0) return cur.devilBox21EffectType1;
        if (i == 21 && num == 0) return cur.devilBox22EffectType1;
        if (i == 22 && num == 0) return cur.devilBox23EffectType1;
        if (i == 23 && num == 0) return cur.devilBox24EffectType1;
        if (i == 24 && num == 0) return cur.devilBox25EffectType1;
        if (i == 25 && num == 0) return cur.devilBox26EffectType1;
        if (i == 26 && num == 0) return cur.devilBox27EffectType1;
        if (i == 27 && num == 0) return cur.devilBox28EffectType1;
        if (i == 28 && num == 0) return cur.devilBox29EffectType1;
        if (i == 29 && num == 0) return cur.devilBox30EffectType1;

        // The range 30..39 maps to devilBox31..devilBox40 and still selects the first of the three
        // fields.
        if (i == 30 && num == 0) return cur.devilBox31EffectType1;
        if (i == 31 && num == 0) return cur.devilBox32EffectType1;
        if (i == 32 && num == 0) return cur.devilBox33EffectType1;
        if (i == 33 && num == 0) return cur.devilBox34EffectType1;
        if (i == 34 && num == 0) return cur.devilBox35EffectType1;
        if (i == 35 && num == 0) return cur.devilBox36EffectType1;
        if (i == 36 && num == 0) return cur.devilBox37EffectType1;
        if (i == 37 && num == 0) return cur.devilBox38EffectType1;
        if (i == 38 && num == 0) return cur.devilBox39EffectType1;
        if (i == 39 && num == 0) return cur.devilBox40EffectType1;

        // The final block of the first group stops at i == 49. With the current lines, no index of
        // 50 or more matches in any group.
        if (i == 40 && num == 0) return cur.devilBox41EffectType1;
        if (i == 41 && num == 0) return cur.devilBox42EffectType1;
        if (i == 42 && num == 0) return cur.devilBox43EffectType1;
        if (i == 43 && num == 0) return cur.devilBox44EffectType1;
        if (i == 44 && num == 0) return cur.devilBox45EffectType1;
        if (i == 45 && num == 0) return cur.devilBox46EffectType1;
        if (i == 46 && num == 0) return cur.devilBox47EffectType1;
        if (i == 47 && num == 0) return cur.devilBox48EffectType1;
        if (i == 48 && num == 0) return cur.devilBox49EffectType1;
        // devilBox50EffectType1 is the last first-field case. A call with num == 0 and an i
        // outside 0..49 passes every remaining line and reaches the return 0 at the end.
        if (i == 49 && num == 0) return cur.devilBox50EffectType1;

        // type2
        if (i == 0 && num == 1) return cur.devilBox1EffectType2;
        // The second group repeats the same i-to-field mapping with num == 1. For example, i == 1
        // reads devilBox2EffectType2.
        if (i == 1 && num == 1) return cur.devilBox2EffectType2;
        if (i == 2 && num == 1) return cur.devilBox3EffectType2;
        if (i == 3 && num == 1) return cur.devilBox4EffectType2;
        if (i == 4 && num == 1) return cur.devilBox5EffectType2;
        if (i == 5 && num == 1) return cur.devilBox6EffectType2;
        if (i == 6 && num == 1) return cur.devilBox7EffectType2;
        if (i == 7 && num == 1) return cur.devilBox8EffectType2;
        if (i == 8 && num == 1) return cur.devilBox9EffectType2;
        if (i == 9 && num == 1) return cur.devilBox10EffectType2;

        // The mapping is the same as in the first group, so i == 10 here reads
        // devilBox11EffectType2. Only num selects which of the three fields on that box is
        // returned.
        if (i == 10 && num == 1) return cur.devilBox11EffectType2;
        if (i == 11 && num == 1) return cur.devilBox12EffectType2;
        if (i == 12 && num == 1) return cur.devilBox13EffectType2;
        if (i == 13 && num == 1) return cur.devilBox14EffectType2;
        if (i == 14 && num == 1) return cur.devilBox15EffectType2;
        if (i == 15 && num == 1) return cur.devilBox16EffectType2;
        if (i == 16 && num == 1) return cur.devilBox17EffectType2;
        if (i == 17 && num == 1) return cur.devilBox18EffectType2;
        if (i == 18 && num == 1) return cur.devilBox19EffectType2;
        if (i == 19 && num == 1) return cur.devilBox20EffectType2;

        if (i == 20 && num == 1) return cur.devilBox21EffectType2;
        if (i == 21 && num == 1) return cur.devilBox22EffectType2;
        if (i == 22 && num == 1) return cur.devilBox23EffectType2;
        if (i == 23 && num == 1) return cur.devilBox24EffectType2;
        if (i == 24 && num == 1) return cur.devilBox25EffectType2;
        if (i == 25 && num == 1) return cur.devilBox26EffectType2;
        if (i == 26 && num == 1) return cur.devilBox27EffectType2;
        if (i == 27 && num == 1) return cur.devilBox28EffectType2;
        if (i == 28 && num == 1) return cur.devilBox29EffectType2;
        if (i == 29 && num == 1) return cur.devilBox30EffectType2;

        if (i == 30 && num == 1) return cur.devilBox31EffectType2;
        if (i == 31 && num == 1) return cur.devilBox32EffectType2;
        if (i == 32 && num == 1) return cur.devilBox33EffectType2;
        if (i == 33 && num == 1) return cur.devilBox34EffectType2;
        if (i == 34 && num == 1) return cur.devilBox35EffectType2;
        if (i == 35 && num == 1) return cur.devilBox36EffectType2;
        if (i == 36 && num == 1) return cur.devilBox37EffectType2;
        if (i == 37 && num == 1) return cur.devilBox38EffectType2;
        if (i == 38 && num == 1) return cur.devilBox39EffectType2;
        if (i == 39 && num == 1) return cur.devilBox40EffectType2;

        if (i == 40 && num == 1) return cur.devilBox41EffectType2;
        if (i == 41 && num == 1) return cur.devilBox42EffectType2;
        if (i == 42 && num == 1) return cur.devilBox43EffectType2;
        if (i == 43 && num == 1) return cur.devilBox44EffectType2;
        if (i == 44 && num == 1) return cur.devilBox45EffectType2;
        if (i == 45 && num == 1) return cur.devilBox46EffectType2;
        if (i == 46 && num == 1) return cur.devilBox47EffectType2;
        if (i == 47 && num == 1) return cur.devilBox48EffectType2;
        if (i == 48 && num == 1) return cur.devilBox49EffectType2;
        // The second group ends at devilBox50 like the first, so both groups cover the same fifty
        // slots.
        if (i == 49 && num == 1) return cur.devilBox50EffectType2;

        // type3
        if (i == 0 && num == 2) return cur.devilBox1EffectType3;
        // The third group uses num == 2 for the third field. Calls with num == 2 are the slowest,
        // because they first fail all one hundred checks above. For example, i = 49 and num = 2
        // matches only on the 150th comparison.
        if (i == 1 && num == 2) return cur.devilBox2EffectType3;
        if (i == 2 && num == 2) return cur.devilBox3EffectType3;
        if (i == 3 && num == 2) return cur.devilBox4EffectType3;
        if (i == 4 && num == 2) return cur.devilBox5EffectType3;
        if (i == 5 && num == 2) return cur.devilBox6EffectType3;
        if (i == 6 && num == 2) return cur.devilBox7EffectType3;
        if (i == 7 && num == 2) return cur.devilBox8EffectType3;
        if (i == 8 && num == 2) return cur.devilBox9EffectType3;
        if (i == 9 && num == 2) return cur.devilBox10EffectType3;

        if (i == 10 && num == 2) return cur.devilBox11EffectType3;
        if (i == 11 && num == 2) return cur.devilBox12EffectType3;
        if (i == 12 && num == 2) return cur.devilBox13EffectType3;
        if (i == 13 && num == 2) return cur.devilBox14EffectType3;
        if (i == 14 && num == 2) return cur.devilBox15EffectType3;
        if (i == 15 && num == 2) return cur.devilBox16EffectType3;
        if (i == 16 && num == 2) return cur.devilBox17EffectType3;
        if (i == 17 && num == 2) return cur.devilBox18EffectType3;
        if (i == 18 && num == 2) return cur.devilBox19EffectType3;
        if (i == 19 && num == 2) return cur.devilBox20EffectType3;

        // The mapping is the same as in the two earlier groups, so i == 20 reads
        // devilBox21EffectType3.
        if (i == 20 && num == 2) return cur.devilBox21EffectType3;
        if (i == 21 && num == 2) return cur.devilBox22EffectType3;
        if (i == 22 && num == 2) return cur.devilBox23EffectType3;
        if (i == 23 && num == 2) return cur.devilBox24EffectType3;
        if (i == 24 && num == 2) return cur.devilBox25EffectType3;
        if (i == 25 && num == 2) return cur.devilBox26EffectType3;
        if (i == 26 && num == 2) return cur.devilBox27EffectType3;
        if (i == 27 && num == 2) return cur.devilBox28EffectType3;
        if (i == 28 && num == 2) return cur.devilBox29EffectType3;
        if (i == 29 && num == 2) return cur.devilBox30EffectType3;

        if (i == 30 && num == 2) return cur.devilBox31EffectType3;
        if (i == 31 && num == 2) return cur.devilBox32EffectType3;
        if (i == 32 && num == 2) return cur.devilBox33EffectType3;
        if (i == 33 && num == 2) return cur.devilBox34EffectType3;
        if (i == 34 && num == 2) return cur.devilBox35EffectType3;
        if (i == 35 && num == 2) return cur.devilBox36EffectType3;
        if (i == 36 && num == 2) return cur.devilBox37EffectType3;
        if (i == 37 && num == 2) return cur.devilBox38EffectType3;
        if (i == 38 && num == 2) return cur.devilBox39EffectType3;
        if (i == 39 && num == 2) return cur.devilBox40EffectType3;

        if (i == 40 && num == 2) return cur.devilBox41EffectType3;
        if (i == 41 && num == 2) return cur.devilBox42EffectType3;
        if (i == 42 && num == 2) return cur.devilBox43EffectType3;
        if (i == 43 && num == 2) return cur.devilBox44EffectType3;
        if (i == 44 && num == 2) return cur.devilBox45EffectType3;
        if (i == 45 && num == 2) return cur.devilBox46EffectType3;
        if (i == 46 && num == 2) return cur.devilBox47EffectType3;
        if (i == 47 && num == 2) return cur.devilBox48EffectType3;
        if (i == 48 && num == 2) return cur.devilBox49EffectType3;
        // This is the last mapped pair. Any num other than 0, 1 or 2, including negative values,
        // matches no line in any group.
        if (i == 49 && num == 2) return cur.devilBox50EffectType3;

        // 0 doubles as the result for every unmapped pair, so a caller cannot tell a bad index
        // from a field that actually holds 0.
        return 0;
	}
    /// <summary>
    /// Same (slot, field) scheme as getDevilBoxEffectType but for only three slots. Its lines are
    /// grouped by slot instead of by field, and the result is the same either way because each pair
    /// is tested once. For example, i = 2 and num = 0 returns devil3EffectType1.
    /// </summary>
    public static int getDevilEffectType (int i,int num)
	{
        // As in the box lookup, the field number is i + 1 and num + 1. Here the one-based devil1
        // fields correspond to i == 0.
        if (i == 0 && num == 0) return cur.devil1EffectType1;
        if (i == 0 && num == 1) return cur.devil1EffectType2;
        if (i == 0 && num == 2) return cur.devil1EffectType3;

        // i == 1 selects the devil2 fields, with num 0, 1 and 2 picking EffectType1, EffectType2
        // and EffectType3 in that order.
        if (i == 1 && num == 0) return cur.devil2EffectType1;
        if (i == 1 && num == 1) return cur.devil2EffectType2;
        if (i == 1 && num == 2) return cur.devil2EffectType3;

        // i == 2 is the highest mapped slot, so i == 3 or any larger or negative index falls
        // through to the final return.
        if (i == 2 && num == 0) return cur.devil3EffectType1;
        if (i == 2 && num == 1) return cur.devil3EffectType2;
        if (i == 2 && num == 2) return cur.devil3EffectType3;
		// As in the box lookup, 0 is returned for every unmapped slot or field index, so it is
		// indistinguishable from a stored 0.
		return 0;
	}
	#endregion
}
