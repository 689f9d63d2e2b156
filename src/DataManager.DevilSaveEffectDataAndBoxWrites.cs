/*
 * Stores integer values into numbered fields of the object referenced by cur. It holds three
 * effect values for each of 75 devil-save slots, plus a type and a grade for each of 50 devil
 * boxes. Each setter takes a zero-based index and walks an if/else-if chain until a branch
 * matches, then writes at most one field whose number is the index plus one. The three setters
 * share nothing but cur, need no particular call order and return nothing. An index outside the
 * handled range matches no branch, so the call writes nothing and raises no error.
 */
using UnityEngine;



public partial class DataManager : Singleton<DataManager>
{
    /// <summary>
    /// Routes type to one of 225 fields. i picks the slot: 0 to 74 map to devilSave1 to
    /// devilSave75. num picks the effect position: 0, 1 and 2 map to EffectData1, 2 and 3. Example:
    /// i = 9, num = 1 fails all 75 num == 0 branches and the first nine num == 1 branches, then
    /// sets devilSave10EffectData2. Every branch tests both values, so at most one can match, and
    /// branch order changes only how many comparisons run. A negative i, an i above 74, or a num
    /// outside 0 to 2 leaves every field unchanged.
    /// </summary>
    public static void setDevilSaveEffectData(int i, int num, int type)
    {
        // 데빌세이브 1 이펙트 타입

        if (i == 0 && num == 0)
        {
            // This is the first and cheapest branch of the chain. Both numbers in the field name
            // are the arguments plus one, so i = 0, num = 0 lands in devilSave1EffectData1.
            cur.devilSave1EffectData1 = type;
        }
        else if (i == 1 && num == 0)
        {
            // Branches are grouped by num first and by i inside each group. The three effect
            // fields of one slot therefore sit 75 branches apart: slot 2 appears here, 75 branches
            // later for num = 1, and 150 branches later for num = 2.
            cur.devilSave2EffectData1 = type;
        }
        else if (i == 2 && num == 0)
        {
            cur.devilSave3EffectData1 = type;
        }
        else if (i == 3 && num == 0)
        {
            cur.devilSave4EffectData1 = type;
        }
        else if (i == 4 && num == 0)
        {
            cur.devilSave5EffectData1 = type;
        }
        else if (i == 5 && num == 0)
        {
            cur.devilSave6EffectData1 = type;
        }
        else if (i == 6 && num == 0)
        {
            cur.devilSave7EffectData1 = type;
        }
        else if (i == 7 && num == 0)
        {
            // A later call with the same i and num overwrites the earlier value, and nothing keeps
            // the old one or compares it with the new one. For example, calls with i = 7, num = 0
            // and types 3 then 5 leave devilSave8EffectData1 at 5.
            cur.devilSave8EffectData1 = type;
        }
        else if (i == 8 && num == 0)
        {
            cur.devilSave9EffectData1 = type;
        }
        else if (i == 9 && num == 0)
        {
            cur.devilSave10EffectData1 = type;
        }
        else if (i == 10 && num == 0)
        {
            cur.devilSave11EffectData1 = type;
        }
        else if (i == 11 && num == 0)
        {
            cur.devilSave12EffectData1 = type;
        }
        else if (i == 12 && num == 0)
        {
            cur.devilSave13EffectData1 = type;
        }
        else if (i == 13 && num == 0)
        {
            cur.devilSave14EffectData1 = type;
        }
        else if (i == 14 && num == 0)
        {
            cur.devilSave15EffectData1 = type;
        }
        else if (i == 15 && num == 0)
        {
            // Because && short-circuits, a branch whose i does not match costs one comparison and
            // num is never read there. num is compared only where i already matches, which is once
            // per group. For num = 2 that means three num comparisons: at the matching i in each
            // of the three groups.
            cur.devilSave16EffectData1 = type;
        }
        else if (i == 16 && num == 0)
        {
            cur.devilSave17EffectData1 = type;
        }
        else if (i == 17 && num == 0)
        {
            cur.devilSave18EffectData1 = type;
        }
        else if (i == 18 && num == 0)
        {
            cur.devilSave19EffectData1 = type;
        }
        else if (i == 19 && num == 0)
        {
            cur.devilSave20EffectData1 = type;
        }
        else if (i == 20 && num == 0)
        {
            cur.devilSave21EffectData1 = type;
        }
        else if (i == 21 && num == 0)
        {
            cur.devilSave22EffectData1 = type;
        }
        else if (i == 22 && num == 0)
        {
            cur.devilSave23EffectData1 = type;
        }
        else if (i == 23 && num == 0)
        {
            cur.devilSave24EffectData1 = type;
        }
        else if (i == 24 && num == 0)
        {
            // type is stored exactly as given, with no range check. A negative or very large int
            // ends up in devilSave25EffectData1 unchanged when i = 24, num = 0.
            cur.devilSave25EffectData1 = type;
        }
        else if (i == 25 && num == 0)
        {
            cur.devilSave26EffectData1 = type;
        }
        else if (i == 26 && num == 0)
        {
            cur.devilSave27EffectData1 = type;
        }
        else if (i == 27 && num == 0)
        {
            cur.devilSave28EffectData1 = type;
        }
        else if (i == 28 && num == 0)
        {
            cur.devilSave29EffectData1 = type;
        }
        else if (i == 29 && num == 0)
        {
            // The method returns void and reports nothing. A caller therefore cannot tell from the
            // call whether any field was written, and checking i and num against 0 to 74 and 0 to
            // 2 beforehand is the only way to know.
            cur.devilSave30EffectData1 = type;
        }
        else if (i == 30 && num == 0)
        {
            cur.devilSave31EffectData1 = type;
        }
        else if (i == 31 && num == 0)
        {
            cur.devilSave32EffectData1 = type;
        }
        else if (i == 32 && num == 0)
        {
            cur.devilSave33EffectData1 = type;
        }
        else if (i == 33 && num == 0)
        {
            cur.devilSave34EffectData1 = type;
        }
        else if (i == 34 && num == 0)
        {
            cur.devilSave35EffectData1 = type;
        }
        else if (i == 35 && num == 0)
        {
            cur.devilSave36EffectData1 = type;
        }
        else if (i == 36 && num == 0)
        {
            cur.devilSave37EffectData1 = type;
        }
        else if (i == 37 && num == 0)
        {
            cur.devilSave38EffectData1 = type;
        }
        else if (i == 38 && num == 0)
        {
            cur.devilSave39EffectData1 = type;
        }
        else if (i == 39 && num == 0)
        {
            // Throughout this method the field number is always i + 1. Mapping a field back to its
            // argument means subtracting one: devilSave40 corresponds to i = 39.
            cur.devilSave40EffectData1 = type;
        }
        else if (i == 40 && num == 0)
        {
            cur.devilSave41EffectData1 = type;
        }
        else if (i == 41 && num == 0)
        {
            cur.devilSave42EffectData1 = type;
        }
        else if (i == 42 && num == 0)
        {
            cur.devilSave43EffectData1 = type;
        }
        else if (i == 43 && num == 0)
        {
            cur.devilSave44EffectData1 = type;
        }
        else if (i == 44 && num == 0)
        {
            cur.devilSave45EffectData1 = type;
        }
        else if (i == 45 && num == 0)
        {
            cur.devilSave46EffectData1 = type;
        }
        else if (i == 46 && num == 0)
        {
            cur.devilSave47EffectData1 = type;
        }
        else if (i == 47 && num == 0)
        {
            cur.devilSave48EffectData1 = type;
        }
        else if (i == 48 && num == 0)
        {
            cur.devilSave49EffectData1 = type;
        }
        else if (i == 49 && num == 0)
        {
            // cur is read at the moment of assignment, so the value goes to whatever object cur
            // refers to when the call runs. Nothing else about that object is read or changed.
            cur.devilSave50EffectData1 = type;
        }
        else if (i == 50 && num == 0)
        {
            cur.devilSave51EffectData1 = type;
        }
        else if (i == 51 && num == 0)
        {
            cur.devilSave52EffectData1 = type;
        }
        else if (i == 52 && num == 0)
        {
            cur.devilSave53EffectData1 = type;
        }
        else if (i == 53 && num == 0)
        {
            cur.devilSave54EffectData1 = type;
        }
        else if (i == 54 && num == 0)
        {
            cur.devilSave55EffectData1 = type;
        }
        else if (i == 55 && num == 0)
        {
            cur.devilSave56EffectData1 = type;
        }
        else if (i == 56 && num == 0)
        {
            cur.devilSave57EffectData1 = type;
        }
        else if (i == 57 && num == 0)
        {
            cur.devilSave58EffectData1 = type;
        }
        else if (i == 58 && num == 0)
        {
            cur.devilSave59EffectData1 = type;
        }
        else if (i == 59 && num == 0)
        {
            cur.devilSave60EffectData1 = type;
        }
        else if (i == 60 && num == 0)
        {
            cur.devilSave61EffectData1 = type;
        }
        else if (i == 61 && num == 0)
        {
            cur.devilSave62EffectData1 = type;
        }
        else if (i == 62 && num == 0)
        {
            cur.devilSave63EffectData1 = type;
        }
        else if (i == 63 && num == 0)
        {
            cur.devilSave64EffectData1 = type;
        }
        else if (i == 64 && num == 0)
        {
            cur.devilSave65EffectData1 = type;
        }
        else if (i == 65 && num == 0)
        {
            cur.devilSave66EffectData1 = type;
        }
        else if (i == 66 && num == 0)
        {
            cur.devilSave67EffectData1 = type;
        }
        else if (i == 67 && num == 0)
        {
            cur.devilSave68EffectData1 = type;
        }
        else if (i == 68 && num == 0)
        {
            cur.devilSave69EffectData1 = type;
        }
        else if (i == 69 && num == 0)
        {
            cur.devilSave70EffectData1 = type;
        }
        else if (i == 70 && num == 0)
        {
            cur.devilSave71EffectData1 = type;
        }
        else if (i == 71 && num == 0)
        {
            cur.devilSave72EffectData1 = type;
        }
        else if (i == 72 && num == 0)
        {
            cur.devilSave73EffectData1 = type;
        }
        else if (i == 73 && num == 0)
        {
            cur.devilSave74EffectData1 = type;
        }
        else if (i == 74 && num == 0)
        {
            // This is the last num == 0 branch, and i = 74 is the highest slot handled. A call
            // with i = 75, num = 0 evaluates all 225 branches without a match and changes nothing.
            cur.devilSave75EffectData1 = type;
        }

        // 데빌세이브 2 이펙트 타입

        else if (i == 0 && num == 1)
        {
            // This group is reached only after all 75 num == 0 branches fail. num = 1 selects the
            // EffectData2 field with the same slot numbering, so i = 0 writes
            // devilSave1EffectData2.
            cur.devilSave1EffectData2 = type;
        }
        else if (i == 1 && num == 1)
        {
            cur.devilSave2EffectData2 = type;
        }
        else if (i == 2 && num == 1)
        {
            cur.devilSave3EffectData2 = type;
        }
        else if (i == 3 && num == 1)
        {
            cur.devilSave4EffectData2 = type;
        }
        else if (i == 4 && num == 1)
        {
            cur.devilSave5EffectData2 = type;
        }
        else if (i == 5 && num == 1)
        {
            cur.devilSave6EffectData2 = type;
        }
        else if (i == 6 && num == 1)
        {
            cur.devilSave7EffectData2 = type;
        }
        else if (i == 7 && num == 1)
        {
            cur.devilSave8EffectData2 = type;
        }
        else if (i == 8 && num == 1)
        {
            cur.devilSave9EffectData2 = type;
        }
        else if (i == 9 && num == 1)
        {
            cur.devilSave10EffectData2 = type;
        }
        else if (i == 10 && num == 1)
        {
            cur.devilSave11EffectData2 = type;
        }
        else if (i == 11 && num == 1)
        {
            cur.devilSave12EffectData2 = type;
        }
        else if (i == 12 && num == 1)
        {
            cur.devilSave13EffectData2 = type;
        }
        else if (i == 13 && num == 1)
        {
            cur.devilSave14EffectData2 = type;
        }
        else if (i == 14 && num == 1)
        {
            cur.devilSave15EffectData2 = type;
        }
        else if (i == 15 && num == 1)
        {
            cur.devilSave16EffectData2 = type;
        }
        else if (i == 16 && num == 1)
        {
            cur.devilSave17EffectData2 = type;
        }
        else if (i == 17 && num == 1)
        {
            cur.devilSave18EffectData2 = type;
        }
        else if (i == 18 && num == 1)
        {
            cur.devilSave19EffectData2 = type;
        }
        else if (i == 19 && num == 1)
        {
            cur.devilSave20EffectData2 = type;
        }
        else if (i == 20 && num == 1)
        {
            cur.devilSave21EffectData2 = type;
        }
        else if (i == 21 && num == 1)
        {
            cur.devilSave22EffectData2 = type;
        }
        else if (i == 22 && num == 1)
        {
            cur.devilSave23EffectData2 = type;
        }
        else if (i == 23 && num == 1)
        {
            cur.devilSave24EffectData2 = type;
        }
        else if (i == 24 && num == 1)
        {
            // Setting one effect position leaves the other two of that slot untouched. i = 24, num
            // = 1 changes devilSave25EffectData2, while devilSave25EffectData1 and
            // devilSave25EffectData3 keep whatever they held.
            cur.devilSave25EffectData2 = type;
        }
        else if (i == 25 && num == 1)
        {
            cur.devilSave26EffectData2 = type;
        }
        else if (i == 26 && num == 1)
        {
            cur.devilSave27EffectData2 = type;
        }
        else if (i == 27 && num == 1)
        {
            cur.devilSave28EffectData2 = type;
        }
        else if (i == 28 && num == 1)
        {
            cur.devilSave29EffectData2 = type;
        }
        else if (i == 29 && num == 1)
        {
            cur.devilSave30EffectData2 = type;
        }
        else if (i == 30 && num == 1)
        {
            cur.devilSave31EffectData2 = type;
        }
        else if (i == 31 && num == 1)
        {
            cur.devilSave32EffectData2 = type;
        }
        else if (i == 32 && num == 1)
        {
            cur.devilSave33EffectData2 = type;
        }
        else if (i == 33 && num == 1)
        {
            cur.devilSave34EffectData2 = type;
        }
        else if (i == 34 && num == 1)
        {
            cur.devilSave35EffectData2 = type;
        }
        else if (i == 35 && num == 1)
        {
            cur.devilSave36EffectData2 = type;
        }
        else if (i == 36 && num == 1)
        {
            cur.devilSave37EffectData2 = type;
        }
        else if (i == 37 && num == 1)
        {
            cur.devilSave38EffectData2 = type;
        }
        else if (i == 38 && num == 1)
        {
            cur.devilSave39EffectData2 = type;
        }
        else if (i == 39 && num == 1)
        {
            cur.devilSave40EffectData2 = type;
        }
        else if (i == 40 && num == 1)
        {
            cur.devilSave41EffectData2 = type;
        }
        else if (i == 41 && num == 1)
        {
            cur.devilSave42EffectData2 = type;
        }
        else if (i == 42 && num == 1)
        {
            cur.devilSave43EffectData2 = type;
        }
        else if (i == 43 && num == 1)
        {
            cur.devilSave44EffectData2 = type;
        }
        else if (i == 44 && num == 1)
        {
            cur.devilSave45EffectData2 = type;
        }
        else if (i == 45 && num == 1)
        {
            cur.devilSave46EffectData2 = type;
        }
        else if (i == 46 && num == 1)
        {
            cur.devilSave47EffectData2 = type;
        }
        else if (i == 47 && num == 1)
        {
            cur.devilSave48EffectData2 = type;
        }
        else if (i == 48 && num == 1)
        {
            cur.devilSave49EffectData2 = type;
        }
        else if (i == 49 && num == 1)
        {
            // i = 49 is also the highest index the box setters below accept. Indices 50 to 74 are
            // valid here but match nothing in setDevilBoxType or setDevilBoxGrade.
            cur.devilSave50EffectData2 = type;
        }
        else if (i == 50 && num == 1)
        {
            cur.devilSave51EffectData2 = type;
        }
        else if (i == 51 && num == 1)
        {
            cur.devilSave52EffectData2 = type;
        }
        else if (i == 52 && num == 1)
        {
            cur.devilSave53EffectData2 = type;
        }
        else if (i == 53 && num == 1)
        {
            cur.devilSave54EffectData2 = type;
        }
        else if (i == 54 && num == 1)
        {
            cur.devilSave55EffectData2 = type;
        }
        else if (i == 55 && num == 1)
        {
            cur.devilSave56EffectData2 = type;
        }
        else if (i == 56 && num == 1)
        {
            cur.devilSave57EffectData2 = type;
        }
        else if (i == 57 && num == 1)
        {
            cur.devilSave58EffectData2 = type;
        }
        else if (i == 58 && num == 1)
        {
            cur.devilSave59EffectData2 = type;
        }
        else if (i == 59 && num == 1)
        {
            cur.devilSave60EffectData2 = type;
        }
        else if (i == 60 && num == 1)
        {
            cur.devilSave61EffectData2 = type;
        }
        else if (i == 61 && num == 1)
        {
            cur.devilSave62EffectData2 = type;
        }
        else if (i == 62 && num == 1)
        {
            cur.devilSave63EffectData2 = type;
        }
        else if (i == 63 && num == 1)
        {
            cur.devilSave64EffectData2 = type;
        }
        else if (i == 64 && num == 1)
        {
            cur.devilSave65EffectData2 = type;
        }
        else if (i == 65 && num == 1)
        {
            cur.devilSave66EffectData2 = type;
        }
        else if (i == 66 && num == 1)
        {
            cur.devilSave67EffectData2 = type;
        }
        else if (i == 67 && num == 1)
        {
            cur.devilSave68EffectData2 = type;
        }
        else if (i == 68 && num == 1)
        {
            cur.devilSave69EffectData2 = type;
        }
        else if (i == 69 && num == 1)
        {
            cur.devilSave70EffectData2 = type;
        }
        else if (i == 70 && num == 1)
        {
            cur.devilSave71EffectData2 = type;
        }
        else if (i == 71 && num == 1)
        {
            cur.devilSave72EffectData2 = type;
        }
        else if (i == 72 && num == 1)
        {
            cur.devilSave73EffectData2 = type;
        }
        else if (i == 73 && num == 1)
        {
            cur.devilSave74EffectData2 = type;
        }
        else if (i == 74 && num == 1)
        {
            // This is the last num == 1 branch, for slot 75. One call sets one effect value, so
            // filling all three values of a slot takes three calls with num 0, 1 and 2, in any
            // order.
            cur.devilSave75EffectData2 = type;
        }

        // 데빌세이브 3 이펙트 타입

        else if (i == 0 && num == 2)
        {
            // The third group is reached only after 150 failed branches. num = 2 maps to
            // EffectData3 with the same i + 1 slot numbering, so i = 0 sets devilSave1EffectData3.
            cur.devilSave1EffectData3 = type;
        }
        else if (i == 1 && num == 2)
        {
            cur.devilSave2EffectData3 = type;
        }
        else if (i == 2 && num == 2)
        {
            cur.devilSave3EffectData3 = type;
        }
        else if (i == 3 && num == 2)
        {
            cur.devilSave4EffectData3 = type;
        }
        else if (i == 4 && num == 2)
        {
            cur.devilSave5EffectData3 = type;
        }
        else if (i == 5 && num == 2)
        {
            cur.devilSave6EffectData3 = type;
        }
        else if (i == 6 && num == 2)
        {
            cur.devilSave7EffectData3 = type;
        }
        else if (i == 7 && num == 2)
        {
            cur.devilSave8EffectData3 = type;
        }
        else if (i == 8 && num == 2)
        {
            cur.devilSave9EffectData3 = type;
        }
        else if (i == 9 && num == 2)
        {
            cur.devilSave10EffectData3 = type;
        }
        else if (i == 10 && num == 2)
        {
            cur.devilSave11EffectData3 = type;
        }
        else if (i == 11 && num == 2)
        {
            cur.devilSave12EffectData3 = type;
        }
        else if (i == 12 && num == 2)
        {
            cur.devilSave13EffectData3 = type;
        }
        else if (i == 13 && num == 2)
        {
            cur.devilSave14EffectData3 = type;
        }
        else if (i == 14 && num == 2)
        {
            cur.devilSave15EffectData3 = type;
        }
        else if (i == 15 && num == 2)
        {
            cur.devilSave16EffectData3 = type;
        }
        else if (i == 16 && num == 2)
        {
            cur.devilSave17EffectData3 = type;
        }
        else if (i == 17 && num == 2)
        {
            cur.devilSave18EffectData3 = type;
        }
        else if (i == 18 && num == 2)
        {
            cur.devilSave19EffectData3 = type;
        }
        else if (i == 19 && num == 2)
        {
            cur.devilSave20EffectData3 = type;
        }
        else if (i == 20 && num == 2)
        {
            // Example: i = 20, num = 2 fails the 150 branches of the first two groups and 20 more
            // here, then matches on the 171st test and writes devilSave21EffectData3.
            cur.devilSave21EffectData3 = type;
        }
        else if (i == 21 && num == 2)
        {
            cur.devilSave22EffectData3 = type;
        }
        else if (i == 22 && num == 2)
        {
            cur.devilSave23EffectData3 = type;
        }
        else if (i == 23 && num == 2)
        {
            cur.devilSave24EffectData3 = type;
        }
        else if (i == 24 && num == 2)
        {
            cur.devilSave25EffectData3 = type;
        }
        else if (i == 25 && num == 2)
        {
            cur.devilSave26EffectData3 = type;
        }
        else if (i == 26 && num == 2)
        {
            cur.devilSave27EffectData3 = type;
        }
        else if (i == 27 && num == 2)
        {
            cur.devilSave28EffectData3 = type;
        }
        else if (i == 28 && num == 2)
        {
            cur.devilSave29EffectData3 = type;
        }
        else if (i == 29 && num == 2)
        {
            cur.devilSave30EffectData3 = type;
        }
        else if (i == 30 && num == 2)
        {
            cur.devilSave31EffectData3 = type;
        }
        else if (i == 31 && num == 2)
        {
            cur.devilSave32EffectData3 = type;
        }
        else if (i == 32 && num == 2)
        {
            cur.devilSave33EffectData3 = type;
        }
        else if (i == 33 && num == 2)
        {
            cur.devilSave34EffectData3 = type;
        }
        else if (i == 34 && num == 2)
        {
            cur.devilSave35EffectData3 = type;
        }
        else if (i == 35 && num == 2)
        {
            cur.devilSave36EffectData3 = type;
        }
        else if (i == 36 && num == 2)
        {
            cur.devilSave37EffectData3 = type;
        }
        else if (i == 37 && num == 2)
        {
            cur.devilSave38EffectData3 = type;
        }
        else if (i == 38 && num == 2)
        {
            cur.devilSave39EffectData3 = type;
        }
        else if (i == 39 && num == 2)
        {
            cur.devilSave40EffectData3 = type;
        }
        else if (i == 40 && num == 2)
        {
            cur.devilSave41EffectData3 = type;
        }
        else if (i == 41 && num == 2)
        {
            cur.devilSave42EffectData3 = type;
        }
        else if (i == 42 && num == 2)
        {
            cur.devilSave43EffectData3 = type;
        }
        else if (i == 43 && num == 2)
        {
            cur.devilSave44EffectData3 = type;
        }
        else if (i == 44 && num == 2)
        {
            cur.devilSave45EffectData3 = type;
        }
        else if (i == 45 && num == 2)
        {
            cur.devilSave46EffectData3 = type;
        }
        else if (i == 46 && num == 2)
        {
            cur.devilSave47EffectData3 = type;
        }
        else if (i == 47 && num == 2)
        {
            cur.devilSave48EffectData3 = type;
        }
        else if (i == 48 && num == 2)
        {
            cur.devilSave49EffectData3 = type;
        }
        else if (i == 49 && num == 2)
        {
            cur.devilSave50EffectData3 = type;
        }
        else if (i == 50 && num == 2)
        {
            cur.devilSave51EffectData3 = type;
        }
        else if (i == 51 && num == 2)
        {
            cur.devilSave52EffectData3 = type;
        }
        else if (i == 52 && num == 2)
        {
            cur.devilSave53EffectData3 = type;
        }
        else if (i == 53 && num == 2)
        {
            cur.devilSave54EffectData3 = type;
        }
        else if (i == 54 && num == 2)
        {
            cur.devilSave55EffectData3 = type;
        }
        else if (i == 55 && num == 2)
        {
            cur.devilSave56EffectData3 = type;
        }
        else if (i == 56 && num == 2)
        {
            cur.devilSave57EffectData3 = type;
        }
        else if (i == 57 && num == 2)
        {
            cur.devilSave58EffectData3 = type;
        }
        else if (i == 58 && num == 2)
        {
            cur.devilSave59EffectData3 = type;
        }
        else if (i == 59 && num == 2)
        {
            cur.devilSave60EffectData3 = type;
        }
        else if (i == 60 && num == 2)
        {
            cur.devilSave61EffectData3 = type;
        }
        else if (i == 61 && num == 2)
        {
            cur.devilSave62EffectData3 = type;
        }
        else if (i == 62 && num == 2)
        {
            cur.devilSave63EffectData3 = type;
        }
        else if (i == 63 && num == 2)
        {
            cur.devilSave64EffectData3 = type;
        }
        else if (i == 64 && num == 2)
        {
            cur.devilSave65EffectData3 = type;
        }
        else if (i == 65 && num == 2)
        {
            cur.devilSave66EffectData3 = type;
        }
        else if (i == 66 && num == 2)
        {
            cur.devilSave67EffectData3 = type;
        }
        else if (i == 67 && num == 2)
        {
            cur.devilSave68EffectData3 = type;
        }
        else if (i == 68 && num == 2)
        {
            cur.devilSave69EffectData3 = type;
        }
        else if (i == 69 && num == 2)
        {
            cur.devilSave70EffectData3 = type;
        }
        else if (i == 70 && num == 2)
        {
            cur.devilSave71EffectData3 = type;
        }
        else if (i == 71 && num == 2)
        {
            cur.devilSave72EffectData3 = type;
        }
        else if (i == 72 && num == 2)
        {
            cur.devilSave73EffectData3 = type;
        }
        else if (i == 73 && num == 2)
        {
            cur.devilSave74EffectData3 = type;
        }
        else if (i == 74 && num == 2)
        {
            // This is the final branch of the chain and the most expensive match: i = 74, num = 2
            // is found on the 225th test. Any pair not matched by this point, such as num = 3 or i
            // = -1, leaves the method without a write.
            cur.devilSave75EffectData3 = type;
        }
    }

    /// <summary>
    /// Stores type in one of 50 box-type fields, mapping i from 0 to 49 onto devilBox1Type to
    /// devilBox50Type (field number = i + 1). Example: i = 12 fails the tests for 0 through 11 and
    /// sets devilBox13Type. An i below 0 or above 49 matches nothing and leaves all fields
    /// unchanged. Repeating an index overwrites the earlier value. This setter does not touch the
    /// grade fields; setDevilBoxGrade writes those.
    /// </summary>
    public static void setDevilBoxType(int i, int type)
    {
        // These branches have no braces, so each else-if governs only the single assignment after
        // it. Adding a second statement to a branch needs braces, or that statement would fall
        // outside the condition and break the chain. Matching stops at the first equal index, so i
        // = 0 costs one comparison.
        if (i == 0)
            cur.devilBox1Type = type;

        else if (i == 1)
            cur.devilBox2Type = type;

        else if (i == 2)
            cur.devilBox3Type = type;

        else if (i == 3)
            cur.devilBox4Type = type;

        else if (i == 4)
            cur.devilBox5Type = type;

        else if (i == 5)
            cur.devilBox6Type = type;

        else if (i == 6)
            cur.devilBox7Type = type;

        else if (i == 7)
            cur.devilBox8Type = type;

        else if (i == 8)
            cur.devilBox9Type = type;

        else if (i == 9)
            cur.devilBox10Type = type;

        else if (i == 10)
            cur.devilBox11Type = type;

        else if (i == 11)
            cur.devilBox12Type = type;

        else if (i == 12)
            cur.devilBox13Type = type;

        else if (i == 13)
            cur.devilBox14Type = type;

        else if (i == 14)
            cur.devilBox15Type = type;

        else if (i == 15)
            cur.devilBox16Type = type;

        else if (i == 16)
            cur.devilBox17Type = type;

        else if (i == 17)
            cur.devilBox18Type = type;

        else if (i == 18)
            cur.devilBox19Type = type;

        else if (i == 19)
            cur.devilBox20Type = type;

        else if (i == 20)
            cur.devilBox21Type = type;

        else if (i == 21)
            cur.devilBox22Type = type;

        else if (i == 22)
            cur.devilBox23Type = type;

        else if (i == 23)
            cur.devilBox24Type = type;

        else if (i == 24)
            cur.devilBox25Type = type;

        else if (i == 25)
            cur.devilBox26Type = type;

        else if (i == 26)
            cur.devilBox27Type = type;

        else if (i == 27)
            cur.devilBox28Type = type;

        else if (i == 28)
            cur.devilBox29Type = type;

        else if (i == 29)
            cur.devilBox30Type = type;

        else if (i == 30)
            cur.devilBox31Type = type;

        else if (i == 31)
            cur.devilBox32Type = type;

        else if (i == 32)
            cur.devilBox33Type = type;

        else if (i == 33)
            cur.devilBox34Type = type;

        else if (i == 34)
            cur.devilBox35Type = type;

        else if (i == 35)
            cur.devilBox36Type = type;

        else if (i == 36)
            cur.devilBox37Type = type;

        else if (i == 37)
            cur.devilBox38Type = type;

        else if (i == 38)
            cur.devilBox39Type = type;

        else if (i == 39)
            cur.devilBox40Type = type;

        else if (i == 40)
            cur.devilBox41Type = type;

        else if (i == 41)
            cur.devilBox42Type = type;

        else if (i == 42)
            cur.devilBox43Type = type;

        else if (i == 43)
            cur.devilBox44Type = type;

        else if (i == 44)
            cur.devilBox45Type = type;

        else if (i == 45)
            cur.devilBox46Type = type;

        else if (i == 46)
            cur.devilBox47Type = type;

        else if (i == 47)
            cur.devilBox48Type = type;

        else if (i == 48)
            cur.devilBox49Type = type;

        else if (i == 49)
            cur.devilBox50Type = type;
    }

    /// <summary>
    /// Uses the same index mapping as setDevilBoxType (i 0 to 49 onto devilBox1Grade to
    /// devilBox50Grade), but writes the Grade field even though the value parameter is named type.
    /// A box's type and grade are separate fields. Giving box 4 both therefore takes
    /// setDevilBoxType(3, t) and setDevilBoxGrade(3, g), in either order, and neither call changes
    /// the other's field.
    /// </summary>
    public static void setDevilBoxGrade(int i, int type)
    {
        // Example: i = 49 fails 49 comparisons and sets devilBox50Grade. i = 50 fails all 50, so
        // every grade field keeps its previous value. A grade value is stored without any range
        // check, just like the type values above.
        if (i == 0)
            cur.devilBox1Grade = type;

        else if (i == 1)
            cur.devilBox2Grade = type;

        else if (i == 2)
            cur.devilBox3Grade = type;

        else if (i == 3)
            cur.devilBox4Grade = type;

        else if (i == 4)
            cur.devilBox5Grade = type;

        else if (i == 5)
            cur.devilBox6Grade = type;

        else if (i == 6)
            cur.devilBox7Grade = type;

        else if (i == 7)
            cur.devilBox8Grade = type;

        else if (i == 8)
            cur.devilBox9Grade = type;

        else if (i == 9)
            cur.devilBox10Grade = type;

        else if (i == 10)
            cur.devilBox11Grade = type;

        else if (i == 11)
            cur.devilBox12Grade = type;

        else if (i == 12)
            cur.devilBox13Grade = type;

        else if (i == 13)
            cur.devilBox14Grade = type;

        else if (i == 14)
            cur.devilBox15Grade = type;

        else if (i == 15)
            cur.devilBox16Grade = type;

        else if (i == 16)
            cur.devilBox17Grade = type;

        else if (i == 17)
            cur.devilBox18Grade = type;

        else if (i == 18)
            cur.devilBox19Grade = type;

        else if (i == 19)
            cur.devilBox20Grade = type;

        else if (i == 20)
            cur.devilBox21Grade = type;

        else if (i == 21)
            cur.devilBox22Grade = type;

        else if (i == 22)
            cur.devilBox23Grade = type;

        else if (i == 23)
            cur.devilBox24Grade = type;

        else if (i == 24)
            cur.devilBox25Grade = type;

        else if (i == 25)
            cur.devilBox26Grade = type;

        else if (i == 26)
            cur.devilBox27Grade = type;

        else if (i == 27)
            cur.devilBox28Grade = type;

        else if (i == 28)
            cur.devilBox29Grade = type;

        else if (i == 29)
            cur.devilBox30Grade = type;

        else if (i == 30)
            cur.devilBox31Grade = type;

        else if (i == 31)
            cur.devilBox32Grade = type;

        else if (i == 32)
            cur.devilBox33Grade = type;

        else if (i == 33)
            cur.devilBox34Grade = type;

        else if (i == 34)
            cur.devilBox35Grade = type;

        else if (i == 35)
            cur.devilBox36Grade = type;

        else if (i == 36)
            cur.devilBox37Grade = type;

        else if (i == 37)
            cur.devilBox38Grade = type;

        else if (i == 38)
            cur.devilBox39Grade = type;

        else if (i == 39)
            cur.devilBox40Grade = type;

        else if (i == 40)
            cur.devilBox41Grade = type;

        else if (i == 41)
            cur.devilBox42Grade = type;

        else if (i == 42)
            cur.devilBox43Grade = type;

        else if (i == 43)
            cur.devilBox44Grade = type;

        else if (i == 44)
            cur.devilBox45Grade = type;

        else if (i == 45)
            cur.devilBox46Grade = type;

        else if (i == 46)
            cur.devilBox47Grade = type;

        else if (i == 47)
            cur.devilBox48Grade = type;

        else if (i == 48)
            cur.devilBox49Grade = type;

        else if (i == 49)
            cur.devilBox50Grade = type;
    }
}
