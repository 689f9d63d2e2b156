/*
 * Turns small integer slot indices into reads and writes of individually named fields on the
 * shared cur object, so callers can address devil boxes, stones, mana items and achievements by
 * number instead of by field name. Each method is an if/else chain where index 0 maps to the field
 * suffixed 1, index 1 to suffix 2, and so on. An index with no matching branch makes a setter do
 * nothing and a getter return zero. The devil-box setters take a second index that selects one of
 * three effect slots. The achievement getter mixes stored counters with values computed at call
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class DataManager : Singleton<DataManager>
{
	/// <summary>
	/// Stores an effect type into one of 150 fields. i picks the box, with 0 to 49 selecting
	/// devilBox1 to devilBox50, and num picks the effect slot, with 0 to 2 selecting EffectType1 to
	/// EffectType3. For example, i = 12 and num = 1 skips all fifty num == 0 branches and lands on
	/// devilBox13EffectType2. An i outside 0..49 or a num outside 0..2 falls through every branch
	/// and leaves cur unchanged with no signal, so a bad index is silently ignored.
	/// </summary>
	public static void setDevilBoxEffectType(int i, int num, int type)
	{
		// Branches are grouped by effect slot first, so every num == 0 case is tested before any
		// num == 1 case. A write to box 50, slot 3 walks all 150 comparisons. That costs only
		// time, because each i/num pair matches exactly one branch and the order cannot change
		// which field is written.
		if (i == 0 && num == 0) {
			// Index i is zero-based while the field names are one-based, so i = 0 writes
			// devilBox1.
			cur.devilBox1EffectType1 = type;
		} else if (i == 1 && num == 0) {
			cur.devilBox2EffectType1 = type;
		} else if (i == 2 && num == 0) {
			cur.devilBox3EffectType1 = type;
		} else if (i == 3 && num == 0) {
			cur.devilBox4EffectType1 = type;
		} else if (i == 4 && num == 0) {
			cur.devilBox5EffectType1 = type;
		} else if (i == 5 && num == 0) {
			cur.devilBox6EffectType1 = type;
		} else if (i == 6 && num == 0) {
			cur.devilBox7EffectType1 = type;
		} else if (i == 7 && num == 0) {
			cur.devilBox8EffectType1 = type;
		} else if (i == 8 && num == 0) {
			cur.devilBox9EffectType1 = type;
		} else if (i == 9 && num == 0) {
			cur.devilBox10EffectType1 = type;
		} else if (i == 10 && num == 0) {
			cur.devilBox11EffectType1 = type;
		} else if (i == 11 && num == 0) {
			cur.devilBox12EffectType1 = type;
		} else if (i == 12 && num == 0) {
			cur.devilBox13EffectType1 = type;
		} else if (i == 13 && num == 0) {
			cur.devilBox14EffectType1 = type;
		} else if (i == 14 && num == 0) {
			cur.devilBox15EffectType1 = type;
		} else if (i == 15 && num == 0) {
			cur.devilBox16EffectType1 = type;
		} else if (i == 16 && num == 0) {
			cur.devilBox17EffectType1 = type;
		} else if (i == 17 && num == 0) {
			cur.devilBox18EffectType1 = type;
		} else if (i == 18 && num == 0) {
			cur.devilBox19EffectType1 = type;
		} else if (i == 19 && num == 0) {
			cur.devilBox20EffectType1 = type;
		} else if (i == 20 && num == 0) {
			cur.devilBox21EffectType1 = type;
		} else if (i == 21 && num == 0) {
			cur.devilBox22EffectType1 = type;
		} else if (i == 22 && num == 0) {
			cur.devilBox23EffectType1 = type;
		} else if (i == 23 && num == 0) {
			cur.devilBox24EffectType1 = type;
		} else if (i == 24 && num == 0) {
			cur.devilBox25EffectType1 = type;
		} else if (i == 25 && num == 0) {
			cur.devilBox26EffectType1 = type;
		} else if (i == 26 && num == 0) {
			cur.devilBox27EffectType1 = type;
		} else if (i == 27 && num == 0) {
			cur.devilBox28EffectType1 = type;
		} else if (i == 28 && num == 0) {
			cur.devilBox29EffectType1 = type;
		} else if (i == 29 && num == 0) {
			cur.devilBox30EffectType1 = type;
		} else if (i == 30 && num == 0) {
			cur.devilBox31EffectType1 = type;
		} else if (i == 31 && num == 0) {
			cur.devilBox32EffectType1 = type;
		} else if (i == 32 && num == 0) {
			cur.devilBox33EffectType1 = type;
		} else if (i == 33 && num == 0) {
			cur.devilBox34EffectType1 = type;
		} else if (i == 34 && num == 0) {
			cur.devilBox35EffectType1 = type;
		} else if (i == 35 && num == 0) {
			cur.devilBox36EffectType1 = type;
		} else if (i == 36 && num == 0) {
			cur.devilBox37EffectType1 = type;
		} else if (i == 37 && num == 0) {
			cur.devilBox38EffectType1 = type;
		} else if (i == 38 && num == 0) {
			cur.devilBox39EffectType1 = type;
		} else if (i == 39 && num == 0) {
			cur.devilBox40EffectType1 = type;
		} else if (i == 40 && num == 0) {
			cur.devilBox41EffectType1 = type;
		} else if (i == 41 && num == 0) {
			cur.devilBox42EffectType1 = type;
		} else if (i == 42 && num == 0) {
			cur.devilBox43EffectType1 = type;
		} else if (i == 43 && num == 0) {
			cur.devilBox44EffectType1 = type;
		} else if (i == 44 && num == 0) {
			cur.devilBox45EffectType1 = type;
		} else if (i == 45 && num == 0) {
			cur.devilBox46EffectType1 = type;
		} else if (i == 46 && num == 0) {
			cur.devilBox47EffectType1 = type;
		} else if (i == 47 && num == 0) {
			cur.devilBox48EffectType1 = type;
		} else if (i == 48 && num == 0) {
			cur.devilBox49EffectType1 = type;
		} else if (i == 49 && num == 0) {
			// i = 49 is the highest box index; i = 50 matches none of the 150 branches.
			cur.devilBox50EffectType1 = type;
		} else if (i == 0 && num == 1) {
			cur.devilBox1EffectType2 = type;
		} else if (i == 1 && num == 1) {
			cur.devilBox2EffectType2 = type;
		} else if (i == 2 && num == 1) {
			cur.devilBox3EffectType2 = type;
		} else if (i == 3 && num == 1) {
			cur.devilBox4EffectType2 = type;
		} else if (i == 4 && num == 1) {
			cur.devilBox5EffectType2 = type;
		} else if (i == 5 && num == 1) {
			cur.devilBox6EffectType2 = type;
		} else if (i == 6 && num == 1) {
			cur.devilBox7EffectType2 = type;
		} else if (i == 7 && num == 1) {
			cur.devilBox8EffectType2 = type;
		} else if (i == 8 && num == 1) {
			cur.devilBox9EffectType2 = type;
		} else if (i == 9 && num == 1) {
			cur.devilBox10EffectType2 = type;
		} else if (i == 10 && num == 1) {
			cur.devilBox11EffectType2 = type;
		} else if (i == 11 && num == 1) {
			cur.devilBox12EffectType2 = type;
		} else if (i == 12 && num == 1) {
			cur.devilBox13EffectType2 = type;
		} else if (i == 13 && num == 1) {
			cur.devilBox14EffectType2 = type;
		} else if (i == 14 && num == 1) {
			cur.devilBox15EffectType2 = type;
		} else if (i == 15 && num == 1) {
			cur.devilBox16EffectType2 = type;
		} else if (i == 16 && num == 1) {
			cur.devilBox17EffectType2 = type;
		} else if (i == 17 && num == 1) {
			cur.devilBox18EffectType2 = type;
		} else if (i == 18 && num == 1) {
			cur.devilBox19EffectType2 = type;
		} else if (i == 19 && num == 1) {
			cur.devilBox20EffectType2 = type;
		} else if (i == 20 && num == 1) {
			cur.devilBox21EffectType2 = type;
		} else if (i == 21 && num == 1) {
			cur.devilBox22EffectType2 = type;
		} else if (i == 22 && num == 1) {
			cur.devilBox23EffectType2 = type;
		} else if (i == 23 && num == 1) {
			cur.devilBox24EffectType2 = type;
		} else if (i == 24 && num == 1) {
			cur.devilBox25EffectType2 = type;
		} else if (i == 25 && num == 1) {
			cur.devilBox26EffectType2 = type;
		} else if (i == 26 && num == 1) {
			cur.devilBox27EffectType2 = type;
		} else if (i == 27 && num == 1) {
			cur.devilBox28EffectType2 = type;
		} else if (i == 28 && num == 1) {
			cur.devilBox29EffectType2 = type;
		} else if (i == 29 && num == 1) {
			cur.devilBox30EffectType2 = type;
		} else if (i == 30 && num == 1) {
			cur.devilBox31EffectType2 = type;
		} else if (i == 31 && num == 1) {
			cur.devilBox32EffectType2 = type;
		} else if (i == 32 && num == 1) {
			cur.devilBox33EffectType2 = type;
		} else if (i == 33 && num == 1) {
			cur.devilBox34EffectType2 = type;
		} else if (i == 34 && num == 1) {
			cur.devilBox35EffectType2 = type;
		} else if (i == 35 && num == 1) {
			cur.devilBox36EffectType2 = type;
		} else if (i == 36 && num == 1) {
			cur.devilBox37EffectType2 = type;
		} else if (i == 37 && num == 1) {
			cur.devilBox38EffectType2 = type;
		} else if (i == 38 && num == 1) {
			cur.devilBox39EffectType2 = type;
		} else if (i == 39 && num == 1) {
			cur.devilBox40EffectType2 = type;
		} else if (i == 40 && num == 1) {
			cur.devilBox41EffectType2 = type;
		} else if (i == 41 && num == 1) {
			cur.devilBox42EffectType2 = type;
		} else if (i == 42 && num == 1) {
			cur.devilBox43EffectType2 = type;
		} else if (i == 43 && num == 1) {
			cur.devilBox44EffectType2 = type;
		} else if (i == 44 && num == 1) {
			cur.devilBox45EffectType2 = type;
		} else if (i == 45 && num == 1) {
			cur.devilBox46EffectType2 = type;
		} else if (i == 46 && num == 1) {
			cur.devilBox47EffectType2 = type;
		} else if (i == 47 && num == 1) {
			cur.devilBox48EffectType2 = type;
		} else if (i == 48 && num == 1) {
			cur.devilBox49EffectType2 = type;
		} else if (i == 49 && num == 1) {
			cur.devilBox50EffectType2 = type;
		} else if (i == 0 && num == 2) {
			cur.devilBox1EffectType3 = type;
		} else if (i == 1 && num == 2) {
			cur.devilBox2EffectType3 = type;
		} else if (i == 2 && num == 2) {
			cur.devilBox3EffectType3 = type;
		} else if (i == 3 && num == 2) {
			cur.devilBox4EffectType3 = type;
		} else if (i == 4 && num == 2) {
			cur.devilBox5EffectType3 = type;
		} else if (i == 5 && num == 2) {
			cur.devilBox6EffectType3 = type;
		} else if (i == 6 && num == 2) {
			cur.devilBox7EffectType3 = type;
		} else if (i == 7 && num == 2) {
			cur.devilBox8EffectType3 = type;
		} else if (i == 8 && num == 2) {
			cur.devilBox9EffectType3 = type;
		} else if (i == 9 && num == 2) {
			cur.devilBox10EffectType3 = type;
		} else if (i == 10 && num == 2) {
			cur.devilBox11EffectType3 = type;
		} else if (i == 11 && num == 2) {
			cur.devilBox12EffectType3 = type;
		} else if (i == 12 && num == 2) {
			cur.devilBox13EffectType3 = type;
		} else if (i == 13 && num == 2) {
			cur.devilBox14EffectType3 = type;
		} else if (i == 14 && num == 2) {
			cur.devilBox15EffectType3 = type;
		} else if (i == 15 && num == 2) {
			cur.devilBox16EffectType3 = type;
		} else if (i == 16 && num == 2) {
			cur.devilBox17EffectType3 = type;
		} else if (i == 17 && num == 2) {
			cur.devilBox18EffectType3 = type;
		} else if (i == 18 && num == 2) {
			cur.devilBox19EffectType3 = type;
		} else if (i == 19 && num == 2) {
			cur.devilBox20EffectType3 = type;
		} else if (i == 20 && num == 2) {
			cur.devilBox21EffectType3 = type;
		} else if (i == 21 && num == 2) {
			cur.devilBox22EffectType3 = type;
		} else if (i == 22 && num == 2) {
			cur.devilBox23EffectType3 = type;
		} else if (i == 23 && num == 2) {
			cur.devilBox24EffectType3 = type;
		} else if (i == 24 && num == 2) {
			cur.devilBox25EffectType3 = type;
		} else if (i == 25 && num == 2) {
			cur.devilBox26EffectType3 = type;
		} else if (i == 26 && num == 2) {
			cur.devilBox27EffectType3 = type;
		} else if (i == 27 && num == 2) {
			cur.devilBox28EffectType3 = type;
		} else if (i == 28 && num == 2) {
			cur.devilBox29EffectType3 = type;
		} else if (i == 29 && num == 2) {
			cur.devilBox30EffectType3 = type;
		} else if (i == 30 && num == 2) {
			cur.devilBox31EffectType3 = type;
		} else if (i == 31 && num == 2) {
			cur.devilBox32EffectType3 = type;
		} else if (i == 32 && num == 2) {
			cur.devilBox33EffectType3 = type;
		} else if (i == 33 && num == 2) {
			cur.devilBox34EffectType3 = type;
		} else if (i == 34 && num == 2) {
			cur.devilBox35EffectType3 = type;
		} else if (i == 35 && num == 2) {
			cur.devilBox36EffectType3 = type;
		} else if (i == 36 && num == 2) {
			cur.devilBox37EffectType3 = type;
		} else if (i == 37 && num == 2) {
			cur.devilBox38EffectType3 = type;
		} else if (i == 38 && num == 2) {
			cur.devilBox39EffectType3 = type;
		} else if (i == 39 && num == 2) {
			cur.devilBox40EffectType3 = type;
		} else if (i == 40 && num == 2) {
			cur.devilBox41EffectType3 = type;
		} else if (i == 41 && num == 2) {
			cur.devilBox42EffectType3 = type;
		} else if (i == 42 && num == 2) {
			cur.devilBox43EffectType3 = type;
		} else if (i == 43 && num == 2) {
			cur.devilBox44EffectType3 = type;
		} else if (i == 44 && num == 2) {
			cur.devilBox45EffectType3 = type;
		} else if (i == 45 && num == 2) {
			cur.devilBox46EffectType3 = type;
		} else if (i == 46 && num == 2) {
			cur.devilBox47EffectType3 = type;
		} else if (i == 47 && num == 2) {
			cur.devilBox48EffectType3 = type;
		} else if (i == 48 && num == 2) {
			cur.devilBox49EffectType3 = type;
		} else if (i == 49 && num == 2) {
			// Last branch of the chain; nothing follows it, so there is no error path for an index
			// pair that matched nothing.
			cur.devilBox50EffectType3 = type;
		}
	}

	/// <summary>
	/// Mirrors setDevilBoxEffectType with the same i and num mapping, but writes the EffectData
	/// fields; the argument is named type yet is stored as the data value. Keep the two branch
	/// tables aligned when adding boxes or slots, so that the same i and num address the same box
	/// and slot in both. Example: i = 0, num = 2 writes devilBox1EffectData3, the partner of
	/// devilBox1EffectType3.
	/// </summary>
	public static void setDevilBoxEffectData(int i, int num, int type)
	{
		// As in the type setter, slot 1 (num == 0) is checked for all fifty boxes before slot 2.
		// Out-of-range input again leaves cur untouched.
		if (i == 0 && num == 0) {
			// i = 0 with num = 0 writes box 1's first data field.
			cur.devilBox1EffectData1 = type;
		} else if (i == 1 && num == 0) {
			cur.devilBox2EffectData1 = type;
		} else if (i == 2 && num == 0) {
			cur.devilBox3EffectData1 = type;
		} else if (i == 3 && num == 0) {
			cur.devilBox4EffectData1 = type;
		} else if (i == 4 && num == 0) {
			cur.devilBox5EffectData1 = type;
		} else if (i == 5 && num == 0) {
			cur.devilBox6EffectData1 = type;
		} else if (i == 6 && num == 0) {
			cur.devilBox7EffectData1 = type;
		} else if (i == 7 && num == 0) {
			cur.devilBox8EffectData1 = type;
		} else if (i == 8 && num == 0) {
			cur.devilBox9EffectData1 = type;
		} else if (i == 9 && num == 0) {
			cur.devilBox10EffectData1 = type;
		} else if (i == 10 && num == 0) {
			cur.devilBox11EffectData1 = type;
		} else if (i == 11 && num == 0) {
			cur.devilBox12EffectData1 = type;
		} else if (i == 12 && num == 0) {
			cur.devilBox13EffectData1 = type;
		} else if (i == 13 && num == 0) {
			cur.devilBox14EffectData1 = type;
		} else if (i == 14 && num == 0) {
			cur.devilBox15EffectData1 = type;
		} else if (i == 15 && num == 0) {
			cur.devilBox16EffectData1 = type;
		} else if (i == 16 && num == 0) {
			cur.devilBox17EffectData1 = type;
		} else if (i == 17 && num == 0) {
			cur.devilBox18EffectData1 = type;
		} else if (i == 18 && num == 0) {
			cur.devilBox19EffectData1 = type;
		} else if (i == 19 && num == 0) {
			cur.devilBox20EffectData1 = type;
		} else if (i == 20 && num == 0) {
			cur.devilBox21EffectData1 = type;
		} else if (i == 21 && num == 0) {
			cur.devilBox22EffectData1 = type;
		} else if (i == 22 && num == 0) {
			cur.devilBox23EffectData1 = type;
		} else if (i == 23 && num == 0) {
			cur.devilBox24EffectData1 = type;
		} else if (i == 24 && num == 0) {
			cur.devilBox25EffectData1 = type;
		} else if (i == 25 && num == 0) {
			cur.devilBox26EffectData1 = type;
		} else if (i == 26 && num == 0) {
			cur.devilBox27EffectData1 = type;
		} else if (i == 27 && num == 0) {
			cur.devilBox28EffectData1 = type;
		} else if (i == 28 && num == 0) {
			cur.devilBox29EffectData1 = type;
		} else if (i == 29 && num == 0) {
			cur.devilBox30EffectData1 = type;
		} else if (i == 30 && num == 0) {
			cur.devilBox31EffectData1 = type;
		} else if (i == 31 && num == 0) {
			cur.devilBox32EffectData1 = type;
		} else if (i == 32 && num == 0) {
			cur.devilBox33EffectData1 = type;
		} else if (i == 33 && num == 0) {
			cur.devilBox34EffectData1 = type;
		} else if (i == 34 && num == 0) {
			cur.devilBox35EffectData1 = type;
		} else if (i == 35 && num == 0) {
			cur.devilBox36EffectData1 = type;
		} else if (i == 36 && num == 0) {
			cur.devilBox37EffectData1 = type;
		} else if (i == 37 && num == 0) {
			cur.devilBox38EffectData1 = type;
		} else if (i == 38 && num == 0) {
			cur.devilBox39EffectData1 = type;
		} else if (i == 39 && num == 0) {
			cur.devilBox40EffectData1 = type;
		} else if (i == 40 && num == 0) {
			cur.devilBox41EffectData1 = type;
		} else if (i == 41 && num == 0) {
			cur.devilBox42EffectData1 = type;
		} else if (i == 42 && num == 0) {
			cur.devilBox43EffectData1 = type;
		} else if (i == 43 && num == 0) {
			cur.devilBox44EffectData1 = type;
		} else if (i == 44 && num == 0) {
			cur.devilBox45EffectData1 = type;
		} else if (i == 45 && num == 0) {
			cur.devilBox46EffectData1 = type;
		} else if (i == 46 && num == 0) {
			cur.devilBox47EffectData1 = type;
		} else if (i == 47 && num == 0) {
			cur.devilBox48EffectData1 = type;
		} else if (i == 48 && num == 0) {
			cur.devilBox49EffectData1 = type;
		} else if (i == 49 && num == 0) {
			cur.devilBox50EffectData1 = type;
		} else if (i == 0 && num == 1) {
			cur.devilBox1EffectData2 = type;
		} else if (i == 1 && num == 1) {
			cur.devilBox2EffectData2 = type;
		} else if (i == 2 && num == 1) {
			cur.devilBox3EffectData2 = type;
		} else if (i == 3 && num == 1) {
			cur.devilBox4EffectData2 = type;
		} else if (i == 4 && num == 1) {
			cur.devilBox5EffectData2 = type;
		} else if (i == 5 && num == 1) {
			cur.devilBox6EffectData2 = type;
		} else if (i == 6 && num == 1) {
			cur.devilBox7EffectData2 = type;
		} else if (i == 7 && num == 1) {
			cur.devilBox8EffectData2 = type;
		} else if (i == 8 && num == 1) {
			cur.devilBox9EffectData2 = type;
		} else if (i == 9 && num == 1) {
			cur.devilBox10EffectData2 = type;
		} else if (i == 10 && num == 1) {
			cur.devilBox11EffectData2 = type;
		} else if (i == 11 && num == 1) {
			cur.devilBox12EffectData2 = type;
		} else if (i == 12 && num == 1) {
			cur.devilBox13EffectData2 = type;
		} else if (i == 13 && num == 1) {
			cur.devilBox14EffectData2 = type;
		} else if (i == 14 && num == 1) {
			cur.devilBox15EffectData2 = type;
		} else if (i == 15 && num == 1) {
			cur.devilBox16EffectData2 = type;
		} else if (i == 16 && num == 1) {
			cur.devilBox17EffectData2 = type;
		} else if (i == 17 && num == 1) {
			cur.devilBox18EffectData2 = type;
		} else if (i == 18 && num == 1) {
			cur.devilBox19EffectData2 = type;
		} else if (i == 19 && num == 1) {
			cur.devilBox20EffectData2 = type;
		} else if (i == 20 && num == 1) {
			cur.devilBox21EffectData2 = type;
		} else if (i == 21 && num == 1) {
			cur.devilBox22EffectData2 = type;
		} else if (i == 22 && num == 1) {
			cur.devilBox23EffectData2 = type;
		} else if (i == 23 && num == 1) {
			cur.devilBox24EffectData2 = type;
		} else if (i == 24 && num == 1) {
			cur.devilBox25EffectData2 = type;
		} else if (i == 25 && num == 1) {
			cur.devilBox26EffectData2 = type;
		} else if (i == 26 && num == 1) {
			cur.devilBox27EffectData2 = type;
		} else if (i == 27 && num == 1) {
			cur.devilBox28EffectData2 = type;
		} else if (i == 28 && num == 1) {
			cur.devilBox29EffectData2 = type;
		} else if (i == 29 && num == 1) {
			cur.devilBox30EffectData2 = type;
		} else if (i == 30 && num == 1) {
			cur.devilBox31EffectData2 = type;
		} else if (i == 31 && num == 1) {
			cur.devilBox32EffectData2 = type;
		} else if (i == 32 && num == 1) {
			cur.devilBox33EffectData2 = type;
		} else if (i == 33 && num == 1) {
			cur.devilBox34EffectData2 = type;
		} else if (i == 34 && num == 1) {
			cur.devilBox35EffectData2 = type;
		} else if (i == 35 && num == 1) {
			cur.devilBox36EffectData2 = type;
		} else if (i == 36 && num == 1) {
			cur.devilBox37EffectData2 = type;
		} else if (i == 37 && num == 1) {
			cur.devilBox38EffectData2 = type;
		} else if (i == 38 && num == 1) {
			cur.devilBox39EffectData2 = type;
		} else if (i == 39 && num == 1) {
			cur.devilBox40EffectData2 = type;
		} else if (i == 40 && num == 1) {
			cur.devilBox41EffectData2 = type;
		} else if (i == 41 && num == 1) {
			cur.devilBox42EffectData2 = type;
		} else if (i == 42 && num == 1) {
			cur.devilBox43EffectData2 = type;
		} else if (i == 43 && num == 1) {
			cur.devilBox44EffectData2 = type;
		} else if (i == 44 && num == 1) {
			cur.devilBox45EffectData2 = type;
		} else if (i == 45 && num == 1) {
			cur.devilBox46EffectData2 = type;
		} else if (i == 46 && num == 1) {
			cur.devilBox47EffectData2 = type;
		} else if (i == 47 && num == 1) {
			cur.devilBox48EffectData2 = type;
		} else if (i == 48 && num == 1) {
			cur.devilBox49EffectData2 = type;
		} else if (i == 49 && num == 1) {
			cur.devilBox50EffectData2 = type;
		} else if (i == 0 && num == 2) {
			cur.devilBox1EffectData3 = type;
		} else if (i == 1 && num == 2) {
			cur.devilBox2EffectData3 = type;
		} else if (i == 2 && num == 2) {
			cur.devilBox3EffectData3 = type;
		} else if (i == 3 && num == 2) {
			cur.devilBox4EffectData3 = type;
		} else if (i == 4 && num == 2) {
			cur.devilBox5EffectData3 = type;
		} else if (i == 5 && num == 2) {
			cur.devilBox6EffectData3 = type;
		} else if (i == 6 && num == 2) {
			cur.devilBox7EffectData3 = type;
		} else if (i == 7 && num == 2) {
			cur.devilBox8EffectData3 = type;
		} else if (i == 8 && num == 2) {
			cur.devilBox9EffectData3 = type;
		} else if (i == 9 && num == 2) {
			cur.devilBox10EffectData3 = type;
		} else if (i == 10 && num == 2) {
			cur.devilBox11EffectData3 = type;
		} else if (i == 11 && num == 2) {
			cur.devilBox12EffectData3 = type;
		} else if (i == 12 && num == 2) {
			cur.devilBox13EffectData3 = type;
		} else if (i == 13 && num == 2) {
			cur.devilBox14EffectData3 = type;
		} else if (i == 14 && num == 2) {
			cur.devilBox15EffectData3 = type;
		} else if (i == 15 && num == 2) {
			cur.devilBox16EffectData3 = type;
		} else if (i == 16 && num == 2) {
			cur.devilBox17EffectData3 = type;
		} else if (i == 17 && num == 2) {
			cur.devilBox18EffectData3 = type;
		} else if (i == 18 && num == 2) {
			cur.devilBox19EffectData3 = type;
		} else if (i == 19 && num == 2) {
			cur.devilBox20EffectData3 = type;
		} else if (i == 20 && num == 2) {
			cur.devilBox21EffectData3 = type;
		} else if (i == 21 && num == 2) {
			cur.devilBox22EffectData3 = type;
		} else if (i == 22 && num == 2) {
			cur.devilBox23EffectData3 = type;
		} else if (i == 23 && num == 2) {
			cur.devilBox24EffectData3 = type;
		} else if (i == 24 && num == 2) {
			cur.devilBox25EffectData3 = type;
		} else if (i == 25 && num == 2) {
			cur.devilBox26EffectData3 = type;
		} else if (i == 26 && num == 2) {
			cur.devilBox27EffectData3 = type;
		} else if (i == 27 && num == 2) {
			cur.devilBox28EffectData3 = type;
		} else if (i == 28 && num == 2) {
			cur.devilBox29EffectData3 = type;
		} else if (i == 29 && num == 2) {
			cur.devilBox30EffectData3 = type;
		} else if (i == 30 && num == 2) {
			cur.devilBox31EffectData3 = type;
		} else if (i == 31 && num == 2) {
			cur.devilBox32EffectData3 = type;
		} else if (i == 32 && num == 2) {
			cur.devilBox33EffectData3 = type;
		} else if (i == 33 && num == 2) {
			cur.devilBox34EffectData3 = type;
		} else if (i == 34 && num == 2) {
			cur.devilBox35EffectData3 = type;
		} else if (i == 35 && num == 2) {
			cur.devilBox36EffectData3 = type;
		} else if (i == 36 && num == 2) {
			cur.devilBox37EffectData3 = type;
		} else if (i == 37 && num == 2) {
			cur.devilBox38EffectData3 = type;
		} else if (i == 38 && num == 2) {
			cur.devilBox39EffectData3 = type;
		} else if (i == 39 && num == 2) {
			cur.devilBox40EffectData3 = type;
		} else if (i == 40 && num == 2) {
			cur.devilBox41EffectData3 = type;
		} else if (i == 41 && num == 2) {
			cur.devilBox42EffectData3 = type;
		} else if (i == 42 && num == 2) {
			cur.devilBox43EffectData3 = type;
		} else if (i == 43 && num == 2) {
			cur.devilBox44EffectData3 = type;
		} else if (i == 44 && num == 2) {
			cur.devilBox45EffectData3 = type;
		} else if (i == 45 && num == 2) {
			cur.devilBox46EffectData3 = type;
		} else if (i == 46 && num == 2) {
			cur.devilBox47EffectData3 = type;
		} else if (i == 47 && num == 2) {
			cur.devilBox48EffectData3 = type;
		} else if (i == 48 && num == 2) {
			cur.devilBox49EffectData3 = type;
		} else if (i == 49 && num == 2) {
			cur.devilBox50EffectData3 = type;
		}
	}

	/// <summary>
	/// Writes the grade of stone slot i, where 0..2 select stone1Grade..stone3Grade. Any other
	/// index is ignored. The parameter named type carries the grade value.
	/// </summary>
	public static void setStoneGrade(int i, int type)
	{
		if (i == 0) {
			cur.stone1Grade = type;
		} else if (i == 1) {
			cur.stone2Grade = type;
		} else if (i == 2) {
			cur.stone3Grade = type;
		}
	}

	/// <summary>
	/// Reads the type of stone slot i. The fallback 0 for an index outside 0..2 cannot be told
	/// apart from a stored type of 0, so the result cannot be used to detect a bad index.
	/// </summary>
	public static int getStoneType(int i)
	{
		if (i == 0) {
			return cur.stone1Type;
		} else if (i == 1) {
			return cur.stone2Type;
		} else if (i == 2) {
			return cur.stone3Type;
		}
		return 0;
	}

	/// <summary>
	/// Reads back what setStoneGrade wrote for the same index; for example, setStoneGrade(2, 4)
	/// followed by getStoneGrade(2) returns 4. An index outside 0..2 returns 0.
	/// </summary>
	public static int getStoneGrade(int i)
	{
		if (i == 0) {
			return cur.stone1Grade;
		} else if (i == 1) {
			return cur.stone2Grade;
		} else if (i == 2) {
			return cur.stone3Grade;
		}
		return 0;
	}

	/// <summary>
	/// Mana items have only two slots, so index 2, which is valid for stones, is silently ignored
	/// here. The type argument is written to mana1Type for 0 and mana2Type for 1.
	/// </summary>
	public static void setManaType(int i, int type)
	{
		if (i == 0) {
			cur.mana1Type = type;
		} else if (i == 1) {
			cur.mana2Type = type;
		}
	}

	/// <summary>
	/// Same two-slot mapping as setManaType, writing mana1Grade or mana2Grade. The argument named
	/// type holds the grade.
	/// </summary>
	public static void setManaGrade(int i, int type)
	{
		if (i == 0) {
			cur.mana1Grade = type;
		} else if (i == 1) {
			cur.mana2Grade = type;
		}
	}

	/// <summary>
	/// Returns mana1Type or mana2Type for index 0 or 1. Any other index gives 0, the same as a
	/// stored type of 0.
	/// </summary>
	public static int getManaType(int i)
	{
		if (i == 0) {
			return cur.mana1Type;
		} else if (i == 1) {
			return cur.mana2Type;
		}
		return 0;
	}

	/// <summary>
	/// Counterpart of setManaGrade with the same 0/1 mapping. It returns 0 for any other index.
	/// </summary>
	public static int getManaGrade(int i)
	{
		if (i == 0) {
			return cur.mana1Grade;
		} else if (i == 1) {
			return cur.mana2Grade;
		} 
		return 0;
	}

	/// <summary>
	/// Stores a float amount for mana slot 0 or 1 in mana1Mana or mana2Mana. Other indices are
	/// dropped.
	/// </summary>
	public static void setManaMana(int i, float data)
	{
		if (i == 0) {
			cur.mana1Mana = data;
		} else if (i == 1) {
			cur.mana2Mana = data;
		}
	}

	/// <summary>
	/// Reads mana1Mana or mana2Mana. On the fallback path, the int literal 0 converts implicitly to
	/// 0f for the float return type.
	/// </summary>
	public static float getManaMana(int i)
	{
		if (i == 0) {
			return cur.mana1Mana;
		} else if (i == 1) {
			return cur.mana2Mana;
		}
		return 0;
	}

	/// <summary>
	/// Stores a float power value for stone slot 0..2 in stone1Power..stone3Power. Any other index
	/// leaves all three unchanged.
	/// </summary>
	public static void setStonePower(int i, float data)
	{
		if (i == 0) {
			cur.stone1Power = data;
		} else if (i == 1) {
			cur.stone2Power = data;
		} else if (i == 2) {
			cur.stone3Power = data;
		}
	}

	/// <summary>
	/// Returns the power of stone slot i, or 0f when i is outside 0..2.
	/// </summary>
	public static float getStonePower(int i)
	{
		if (i == 0) {
			return cur.stone1Power;
		} else if (i == 1) {
			return cur.stone2Power;
		} else if (i == 2) {
			return cur.stone3Power;
		}
		return 0;
	}

	/// <summary>
	/// Stone mana is kept apart from the mana items' fields. setStoneMana(0, x) writes stone1Mana
	/// and leaves mana1Mana alone, so pick the stone or mana accessor according to the field you
	/// mean.
	/// </summary>
	public static void setStoneMana(int i, float data)
	{
		if (i == 0) {
			cur.stone1Mana = data;
		} else if (i == 1) {
			cur.stone2Mana = data;
		} else if (i == 2) {
			cur.stone3Mana = data;
		}
	}

	/// <summary>
	/// Returns stone1Mana..stone3Mana for index 0..2, and 0f otherwise.
	/// </summary>
	public static float getStoneMana(int i)
	{
		if (i == 0) {
			return cur.stone1Mana;
		} else if (i == 1) {
			return cur.stone2Mana;
		} else if (i == 2) {
			return cur.stone3Mana;
		}
		return 0;
	}

	/// <summary>
	/// Stores a float critical value for stone slot 0..2. Other indices are silently ignored, like
	/// the other stone setters.
	/// </summary>
	public static void setStoneCritical(int i, float data)
	{
		if (i == 0) {
			cur.stone1Critical = data;
		} else if (i == 1) {
			cur.stone2Critical = data;
		} else if (i == 2) {
			cur.stone3Critical = data;
		}
	}

	/// <summary>
	/// Returns stone1Critical..stone3Critical for index 0..2, or 0f for any other index.
	/// </summary>
	public static float getStoneCritical(int i)
	{
		if (i == 0) {
			return cur.stone1Critical;
		} else if (i == 1) {
			return cur.stone2Critical;
		} else if (i == 2) {
			return cur.stone3Critical;
		}
		return 0;
	}

	/// <summary>
	/// Unlike the static slot accessors above, this method and the next two are instance methods,
	/// so they need a DataManager instance, yet they read the same cur. Index 0..8 picks an
	/// achievement metric, returned as a double. Indices 5 and 6 are computed at each call rather
	/// than read from a stored achievement counter.
	/// </summary>
	public double getAchievemnetData(int i)
	{
		if (i == 0) {
			return cur.achievementPlayTime;
		} else if (i == 1) {
			return cur.achievementKillEnermyCnt;
		} else if (i == 2) {
			return cur.achievementFireCnt;
		} else if (i == 3) {
			return cur.achievementCriticalCnt;
		} else if (i == 4) {
			return cur.achievementKillBossCnt;
		} else if (i == 5) {
			// Total power comes from the LevelManager singleton at call time instead of from cur.
			// The result therefore tracks whatever LevelManager reports at that moment, and no
			// setter here can overwrite it.
			return Singleton<LevelManager>.instance.getTotalPower ();
		} else if (i == 6) {
			// stageMax is reported plus one, so a stageMax of 9 yields 10.0 and a stageMax of 0
			// yields 1.0.
			return cur.stageMax + 1;
		} else if (i == 7) {
			// Arena wins are read from cur.winCntArena. setAchievemnetData has no branch for index
			// 7, so this value cannot be written through the index-based setter.
			return cur.winCntArena;
		} else if (i == 8) {
			return cur.achievementAdCnt;
		}
		// Any index outside 0..8, including negatives, returns 0.0.
		return 0.0d;
	}

	/// <summary>
	/// Writes back only indices 0-4 and 8, the ones whose getter branch reads an achievement
	/// counter field. Indices 5, 6 and 7 have no branch. For example, setAchievemnetData(6, 20)
	/// changes nothing, and getAchievemnetData(6) still returns cur.stageMax + 1. A get, add, set
	/// sequence therefore changes the stored value only for the indices handled here.
	/// </summary>
	public void setAchievemnetData(int i, double data)
	{
		if (i == 0) {
			cur.achievementPlayTime = data;
		} else if (i == 1) {
			cur.achievementKillEnermyCnt = data;
		} else if (i == 2) {
			cur.achievementFireCnt = data;
		} else if (i == 3) {
			cur.achievementCriticalCnt = data;
		} else if (i == 4) {
			cur.achievementKillBossCnt = data;
		} else if (i == 8) {
			cur.achievementAdCnt = data;
		}
	}

	/// <summary>
	/// Returns the stored level for achievement i, with i 0..8 mapping to
	/// achievementLv1..achievementLv9. This uses the same index range as getAchievemnetData.
	/// </summary>
	public int getAchievemnetLv(int i)
	{
		if (i == 0) {
			return cur.achievementLv1;
		} else if (i == 1) {
			return cur.achievementLv2;
		} else if (i == 2) {
			return cur.achievementLv3;
		} else if (i == 3) {
			return cur.achievementLv4;
		} else if (i == 4) {
			return cur.achievementLv5;
		} else if (i == 5) {
			return cur.achievementLv6;
		} else if (i == 6) {
			return cur.achievementLv7;
		} else if (i == 7) {
			return cur.achievementLv8;
		} else if (i == 8) {
			return cur.achievementLv9;
		}
		// An index outside 0..8 returns level 0, the same result as a stored level of 0.
		return 0;
	}
}
