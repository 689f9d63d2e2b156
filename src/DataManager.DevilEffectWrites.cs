/*
 * Maps zero-based slot and position indexes onto individually named integer fields of the static
 * cur object, so callers can store effect values by number instead of naming each field.
 * setDevilSaveEffectType covers 75 slots with three positions each. setDevilEffectData covers 3
 * groups with three positions each. Both methods add one to each index to pick the field name,
 * return nothing, and assign at most one field, leaving every other field of cur untouched. An
 * index pair outside the covered range matches no branch, so the call silently does nothing, and
 * neither method checks or changes the stored value.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Xml.Serialization;

using System.Security.Cryptography;
using LitJson;
using System.Security.Cryptography.X509Certificates;

public partial class DataManager : Singleton<DataManager>
{

    /// <summary>
    /// Stores type into cur.devilSave{i+1}EffectType{num+1}, for i from 0 to 74 and num from 0 to
    /// 2, which gives 225 distinct targets. For example, i = 9 and num = 1 writes
    /// cur.devilSave10EffectType2. Every condition tests both i and num for exact equality, so at
    /// most one branch can match, and the branch order only affects how many comparisons run first.
    /// Any other pair, such as i = 75, num = 3 or a negative index, falls through every branch and
    /// writes nothing, with no exception or return value to signal it.
    /// </summary>
    public static void setDevilSaveEffectType(int i,int num, int type)
    {
        // The first block of 75 branches handles num == 0 and targets the EffectType1 fields. In
        // each branch the slot number in the field name is i plus one.
        if (i == 0 && num == 0)
        {
            // Indexes are zero-based, so i = 0 writes slot 1. If a caller passed a one-based
            // number here, the write would land one slot higher, and 75 would match nothing.
            cur.devilSave1EffectType1 = type;
        }
        else if (i == 1 && num == 0)
        {
            cur.devilSave2EffectType1 = type;
        }
        else if (i == 2 && num == 0)
        {
            cur.devilSave3EffectType1 = type;
        }
        else if (i == 3 && num == 0)
        {
            cur.devilSave4EffectType1 = type;
        }
        else if (i == 4 && num == 0)
        {
            cur.devilSave5EffectType1 = type;
        }
        else if (i == 5 && num == 0)
        {
            cur.devilSave6EffectType1 = type;
        }
        else if (i == 6 && num == 0)
        {
            cur.devilSave7EffectType1 = type;
        }
        else if (i == 7 && num == 0)
        {
            cur.devilSave8EffectType1 = type;
        }
        else if (i == 8 && num == 0)
        {
            cur.devilSave9EffectType1 = type;
        }
        else if (i == 9 && num == 0)
        {
            // Worked example: i = 9 with num = 0 reaches this branch after the nine conditions for
            // i = 0 through 8 fail, and stores type in devilSave10EffectType1.
            cur.devilSave10EffectType1 = type;
        }
        else if (i == 10 && num == 0)
        {
            cur.devilSave11EffectType1 = type;
        }
        else if (i == 11 && num == 0)
        {
            cur.devilSave12EffectType1 = type;
        }
        else if (i == 12 && num == 0)
        {
            cur.devilSave13EffectType1 = type;
        }
        else if (i == 13 && num == 0)
        {
            cur.devilSave14EffectType1 = type;
        }
        else if (i == 14 && num == 0)
        {
            cur.devilSave15EffectType1 = type;
        }
        else if (i == 15 && num == 0)
        {
            cur.devilSave16EffectType1 = type;
        }
        else if (i == 16 && num == 0)
        {
            cur.devilSave17EffectType1 = type;
        }
        else if (i == 17 && num == 0)
        {
            cur.devilSave18EffectType1 = type;
        }
        else if (i == 18 && num == 0)
        {
            cur.devilSave19EffectType1 = type;
        }
        else if (i == 19 && num == 0)
        {
            // i = 19 maps to slot 20. The offset stays a plain plus one, with no gaps or repeated
            // slot numbers in this block.
            cur.devilSave20EffectType1 = type;
        }
        else if (i == 20 && num == 0)
        {
            cur.devilSave21EffectType1 = type;
        }
        else if (i == 21 && num == 0)
        {
            cur.devilSave22EffectType1 = type;
        }
        else if (i == 22 && num == 0)
        {
            cur.devilSave23EffectType1 = type;
        }
        else if (i == 23 && num == 0)
        {
            cur.devilSave24EffectType1 = type;
        }
        else if (i == 24 && num == 0)
        {
            cur.devilSave25EffectType1 = type;
        }
        else if (i == 25 && num == 0)
        {
            cur.devilSave26EffectType1 = type;
        }
        else if (i == 26 && num == 0)
        {
            cur.devilSave27EffectType1 = type;
        }
        else if (i == 27 && num == 0)
        {
            cur.devilSave28EffectType1 = type;
        }
        else if (i == 28 && num == 0)
        {
            cur.devilSave29EffectType1 = type;
        }
        else if (i == 29 && num == 0)
        {
            // i = 29 writes slot 30. The num == 0 block has exactly one branch per slot index from
            // 0 to 74.
            cur.devilSave30EffectType1 = type;
        }
        else if (i == 30 && num == 0)
        {
            cur.devilSave31EffectType1 = type;
        }
        else if (i == 31 && num == 0)
        {
            cur.devilSave32EffectType1 = type;
        }
        else if (i == 32 && num == 0)
        {
            cur.devilSave33EffectType1 = type;
        }
        else if (i == 33 && num == 0)
        {
            cur.devilSave34EffectType1 = type;
        }
        else if (i == 34 && num == 0)
        {
            cur.devilSave35EffectType1 = type;
        }
        else if (i == 35 && num == 0)
        {
            cur.devilSave36EffectType1 = type;
        }
        else if (i == 36 && num == 0)
        {
            cur.devilSave37EffectType1 = type;
        }
        else if (i == 37 && num == 0)
        {
            cur.devilSave38EffectType1 = type;
        }
        else if (i == 38 && num == 0)
        {
            cur.devilSave39EffectType1 = type;
        }
        else if (i == 39 && num == 0)
        {
            cur.devilSave40EffectType1 = type;
        }
        else if (i == 40 && num == 0)
        {
            cur.devilSave41EffectType1 = type;
        }
        else if (i == 41 && num == 0)
        {
            cur.devilSave42EffectType1 = type;
        }
        else if (i == 42 && num == 0)
        {
            cur.devilSave43EffectType1 = type;
        }
        else if (i == 43 && num == 0)
        {
            cur.devilSave44EffectType1 = type;
        }
        else if (i == 44 && num == 0)
        {
            cur.devilSave45EffectType1 = type;
        }
        else if (i == 45 && num == 0)
        {
            cur.devilSave46EffectType1 = type;
        }
        else if (i == 46 && num == 0)
        {
            cur.devilSave47EffectType1 = type;
        }
        else if (i == 47 && num == 0)
        {
            cur.devilSave48EffectType1 = type;
        }
        else if (i == 48 && num == 0)
        {
            cur.devilSave49EffectType1 = type;
        }
        else if (i == 49 && num == 0)
        {
            cur.devilSave50EffectType1 = type;
        }
        else if (i == 50 && num == 0)
        {
            cur.devilSave51EffectType1 = type;
        }
        else if (i == 51 && num == 0)
        {
            cur.devilSave52EffectType1 = type;
        }
        else if (i == 52 && num == 0)
        {
            cur.devilSave53EffectType1 = type;
        }
        else if (i == 53 && num == 0)
        {
            cur.devilSave54EffectType1 = type;
        }
        else if (i == 54 && num == 0)
        {
            cur.devilSave55EffectType1 = type;
        }
        else if (i == 55 && num == 0)
        {
            cur.devilSave56EffectType1 = type;
        }
        else if (i == 56 && num == 0)
        {
            cur.devilSave57EffectType1 = type;
        }
        else if (i == 57 && num == 0)
        {
            cur.devilSave58EffectType1 = type;
        }
        else if (i == 58 && num == 0)
        {
            cur.devilSave59EffectType1 = type;
        }
        else if (i == 59 && num == 0)
        {
            // i = 59 writes devilSave60EffectType1 and is reached after 59 failed conditions in
            // this block.
            cur.devilSave60EffectType1 = type;
        }
        else if (i == 60 && num == 0)
        {
            cur.devilSave61EffectType1 = type;
        }
        else if (i == 61 && num == 0)
        {
            cur.devilSave62EffectType1 = type;
        }
        else if (i == 62 && num == 0)
        {
            cur.devilSave63EffectType1 = type;
        }
        else if (i == 63 && num == 0)
        {
            cur.devilSave64EffectType1 = type;
        }
        else if (i == 64 && num == 0)
        {
            cur.devilSave65EffectType1 = type;
        }
        else if (i == 65 && num == 0)
        {
            cur.devilSave66EffectType1 = type;
        }
        else if (i == 66 && num == 0)
        {
            cur.devilSave67EffectType1 = type;
        }
        else if (i == 67 && num == 0)
        {
            cur.devilSave68EffectType1 = type;
        }
        else if (i == 68 && num == 0)
        {
            cur.devilSave69EffectType1 = type;
        }
        else if (i == 69 && num == 0)
        {
            cur.devilSave70EffectType1 = type;
        }
        else if (i == 70 && num == 0)
        {
            cur.devilSave71EffectType1 = type;
        }
        else if (i == 71 && num == 0)
        {
            cur.devilSave72EffectType1 = type;
        }
        else if (i == 72 && num == 0)
        {
            cur.devilSave73EffectType1 = type;
        }
        else if (i == 73 && num == 0)
        {
            cur.devilSave74EffectType1 = type;
        }
        else if (i == 74 && num == 0)
        {
            // i = 74 is the highest slot index accepted for any num, and it targets
            // devilSave75EffectType1. A num == 0 call with i of 75 or more goes on to the num == 1
            // and num == 2 conditions, fails them too, and leaves cur unchanged.
            cur.devilSave75EffectType1 = type;
        }
        else if (i == 0 && num == 1)
        {
            // Second block: num == 1 selects the EffectType2 field for the same 75 slots. A call
            // such as i = 0, num = 1 has already been tested against all 75 num == 0 conditions
            // before it reaches this branch.
            cur.devilSave1EffectType2 = type;
        }
        else if (i == 1 && num == 1)
        {
            cur.devilSave2EffectType2 = type;
        }
        else if (i == 2 && num == 1)
        {
            cur.devilSave3EffectType2 = type;
        }
        else if (i == 3 && num == 1)
        {
            cur.devilSave4EffectType2 = type;
        }
        else if (i == 4 && num == 1)
        {
            cur.devilSave5EffectType2 = type;
        }
        else if (i == 5 && num == 1)
        {
            cur.devilSave6EffectType2 = type;
        }
        else if (i == 6 && num == 1)
        {
            cur.devilSave7EffectType2 = type;
        }
        else if (i == 7 && num == 1)
        {
            cur.devilSave8EffectType2 = type;
        }
        else if (i == 8 && num == 1)
        {
            cur.devilSave9EffectType2 = type;
        }
        else if (i == 9 && num == 1)
        {
            // Example: i = 9, num = 1 writes devilSave10EffectType2. This is the same slot as i =
            // 9, num = 0 but the second position. The two fields are separate, so setting one
            // never clears or changes the other.
            cur.devilSave10EffectType2 = type;
        }
        else if (i == 10 && num == 1)
        {
            cur.devilSave11EffectType2 = type;
        }
        else if (i == 11 && num == 1)
        {
            cur.devilSave12EffectType2 = type;
        }
        else if (i == 12 && num == 1)
        {
            cur.devilSave13EffectType2 = type;
        }
        else if (i == 13 && num == 1)
        {
            cur.devilSave14EffectType2 = type;
        }
        else if (i == 14 && num == 1)
        {
            cur.devilSave15EffectType2 = type;
        }
        else if (i == 15 && num == 1)
        {
            cur.devilSave16EffectType2 = type;
        }
        else if (i == 16 && num == 1)
        {
            cur.devilSave17EffectType2 = type;
        }
        else if (i == 17 && num == 1)
        {
            cur.devilSave18EffectType2 = type;
        }
        else if (i == 18 && num == 1)
        {
            cur.devilSave19EffectType2 = type;
        }
        else if (i == 19 && num == 1)
        {
            cur.devilSave20EffectType2 = type;
        }
        else if (i == 20 && num == 1)
        {
            cur.devilSave21EffectType2 = type;
        }
        else if (i == 21 && num == 1)
        {
            cur.devilSave22EffectType2 = type;
        }
        else if (i == 22 && num == 1)
        {
            cur.devilSave23EffectType2 = type;
        }
        else if (i == 23 && num == 1)
        {
            cur.devilSave24EffectType2 = type;
        }
        else if (i == 24 && num == 1)
        {
            // The stored type is not range-checked. Any int, including zero or a negative value,
            // is written exactly as passed.
            cur.devilSave25EffectType2 = type;
        }
        else if (i == 25 && num == 1)
        {
            cur.devilSave26EffectType2 = type;
        }
        else if (i == 26 && num == 1)
        {
            cur.devilSave27EffectType2 = type;
        }
        else if (i == 27 && num == 1)
        {
            cur.devilSave28EffectType2 = type;
        }
        else if (i == 28 && num == 1)
        {
            cur.devilSave29EffectType2 = type;
        }
        else if (i == 29 && num == 1)
        {
            cur.devilSave30EffectType2 = type;
        }
        else if (i == 30 && num == 1)
        {
            cur.devilSave31EffectType2 = type;
        }
        else if (i == 31 && num == 1)
        {
            cur.devilSave32EffectType2 = type;
        }
        else if (i == 32 && num == 1)
        {
            cur.devilSave33EffectType2 = type;
        }
        else if (i == 33 && num == 1)
        {
            cur.devilSave34EffectType2 = type;
        }
        else if (i == 34 && num == 1)
        {
            cur.devilSave35EffectType2 = type;
        }
        else if (i == 35 && num == 1)
        {
            cur.devilSave36EffectType2 = type;
        }
        else if (i == 36 && num == 1)
        {
            cur.devilSave37EffectType2 = type;
        }
        else if (i == 37 && num == 1)
        {
            cur.devilSave38EffectType2 = type;
        }
        else if (i == 38 && num == 1)
        {
            cur.devilSave39EffectType2 = type;
        }
        else if (i == 39 && num == 1)
        {
            cur.devilSave40EffectType2 = type;
        }
        else if (i == 40 && num == 1)
        {
            cur.devilSave41EffectType2 = type;
        }
        else if (i == 41 && num == 1)
        {
            cur.devilSave42EffectType2 = type;
        }
        else if (i == 42 && num == 1)
        {
            cur.devilSave43EffectType2 = type;
        }
        else if (i == 43 && num == 1)
        {
            cur.devilSave44EffectType2 = type;
        }
        else if (i == 44 && num == 1)
        {
            cur.devilSave45EffectType2 = type;
        }
        else if (i == 45 && num == 1)
        {
            cur.devilSave46EffectType2 = type;
        }
        else if (i == 46 && num == 1)
        {
            cur.devilSave47EffectType2 = type;
        }
        else if (i == 47 && num == 1)
        {
            cur.devilSave48EffectType2 = type;
        }
        else if (i == 48 && num == 1)
        {
            cur.devilSave49EffectType2 = type;
        }
        else if (i == 49 && num == 1)
        {
            // Calling again with the same i and num overwrites the previous value of
            // devilSave50EffectType2. The old value is never read or compared.
            cur.devilSave50EffectType2 = type;
        }
        else if (i == 50 && num == 1)
        {
            cur.devilSave51EffectType2 = type;
        }
        else if (i == 51 && num == 1)
        {
            cur.devilSave52EffectType2 = type;
        }
        else if (i == 52 && num == 1)
        {
            cur.devilSave53EffectType2 = type;
        }
        else if (i == 53 && num == 1)
        {
            cur.devilSave54EffectType2 = type;
        }
        else if (i == 54 && num == 1)
        {
            cur.devilSave55EffectType2 = type;
        }
        else if (i == 55 && num == 1)
        {
            cur.devilSave56EffectType2 = type;
        }
        else if (i == 56 && num == 1)
        {
            cur.devilSave57EffectType2 = type;
        }
        else if (i == 57 && num == 1)
        {
            cur.devilSave58EffectType2 = type;
        }
        else if (i == 58 && num == 1)
        {
            cur.devilSave59EffectType2 = type;
        }
        else if (i == 59 && num == 1)
        {
            cur.devilSave60EffectType2 = type;
        }
        else if (i == 60 && num == 1)
        {
            cur.devilSave61EffectType2 = type;
        }
        else if (i == 61 && num == 1)
        {
            cur.devilSave62EffectType2 = type;
        }
        else if (i == 62 && num == 1)
        {
            cur.devilSave63EffectType2 = type;
        }
        else if (i == 63 && num == 1)
        {
            cur.devilSave64EffectType2 = type;
        }
        else if (i == 64 && num == 1)
        {
            // i = 64, num = 1 writes devilSave65EffectType2, the second position of slot 65.
            cur.devilSave65EffectType2 = type;
        }
        else if (i == 65 && num == 1)
        {
            cur.devilSave66EffectType2 = type;
        }
        else if (i == 66 && num == 1)
        {
            cur.devilSave67EffectType2 = type;
        }
        else if (i == 67 && num == 1)
        {
            cur.devilSave68EffectType2 = type;
        }
        else if (i == 68 && num == 1)
        {
            cur.devilSave69EffectType2 = type;
        }
        else if (i == 69 && num == 1)
        {
            cur.devilSave70EffectType2 = type;
        }
        else if (i == 70 && num == 1)
        {
            cur.devilSave71EffectType2 = type;
        }
        else if (i == 71 && num == 1)
        {
            cur.devilSave72EffectType2 = type;
        }
        else if (i == 72 && num == 1)
        {
            cur.devilSave73EffectType2 = type;
        }
        else if (i == 73 && num == 1)
        {
            cur.devilSave74EffectType2 = type;
        }
        else if (i == 74 && num == 1)
        {
            // i = 74, num = 1 is the last branch of the second block. A num == 1 pair with i
            // outside 0 to 74 falls through the num == 2 block and leaves the method without
            // writing.
            cur.devilSave75EffectType2 = type;
        }
        else if (i == 0 && num == 2)
        {
            // Third block: num == 2 selects EffectType3. These branches are tested last, so a num
            // == 2 call first evaluates every num == 0 and num == 1 condition. For i = 74, num = 2
            // that means 224 failed comparisons before the assignment.
            cur.devilSave1EffectType3 = type;
        }
        else if (i == 1 && num == 2)
        {
            cur.devilSave2EffectType3 = type;
        }
        else if (i == 2 && num == 2)
        {
            cur.devilSave3EffectType3 = type;
        }
        else if (i == 3 && num == 2)
        {
            cur.devilSave4EffectType3 = type;
        }
        else if (i == 4 && num == 2)
        {
            cur.devilSave5EffectType3 = type;
        }
        else if (i == 5 && num == 2)
        {
            cur.devilSave6EffectType3 = type;
        }
        else if (i == 6 && num == 2)
        {
            cur.devilSave7EffectType3 = type;
        }
        else if (i == 7 && num == 2)
        {
            cur.devilSave8EffectType3 = type;
        }
        else if (i == 8 && num == 2)
        {
            cur.devilSave9EffectType3 = type;
        }
        else if (i == 9 && num == 2)
        {
            cur.devilSave10EffectType3 = type;
        }
        else if (i == 10 && num == 2)
        {
            cur.devilSave11EffectType3 = type;
        }
        else if (i == 11 && num == 2)
        {
            cur.devilSave12EffectType3 = type;
        }
        else if (i == 12 && num == 2)
        {
            cur.devilSave13EffectType3 = type;
        }
        else if (i == 13 && num == 2)
        {
            cur.devilSave14EffectType3 = type;
        }
        else if (i == 14 && num == 2)
        {
            cur.devilSave15EffectType3 = type;
        }
        else if (i == 15 && num == 2)
        {
            cur.devilSave16EffectType3 = type;
        }
        else if (i == 16 && num == 2)
        {
            cur.devilSave17EffectType3 = type;
        }
        else if (i == 17 && num == 2)
        {
            cur.devilSave18EffectType3 = type;
        }
        else if (i == 18 && num == 2)
        {
            cur.devilSave19EffectType3 = type;
        }
        else if (i == 19 && num == 2)
        {
            cur.devilSave20EffectType3 = type;
        }
        else if (i == 20 && num == 2)
        {
            cur.devilSave21EffectType3 = type;
        }
        else if (i == 21 && num == 2)
        {
            cur.devilSave22EffectType3 = type;
        }
        else if (i == 22 && num == 2)
        {
            cur.devilSave23EffectType3 = type;
        }
        else if (i == 23 && num == 2)
        {
            cur.devilSave24EffectType3 = type;
        }
        else if (i == 24 && num == 2)
        {
            // i = 24, num = 2 writes devilSave25EffectType3. As in the two blocks above, the slot
            // number comes from i plus one and the suffix from num plus one.
            cur.devilSave25EffectType3 = type;
        }
        else if (i == 25 && num == 2)
        {
            cur.devilSave26EffectType3 = type;
        }
        else if (i == 26 && num == 2)
        {
            cur.devilSave27EffectType3 = type;
        }
        else if (i == 27 && num == 2)
        {
            cur.devilSave28EffectType3 = type;
        }
        else if (i == 28 && num == 2)
        {
            cur.devilSave29EffectType3 = type;
        }
        else if (i == 29 && num == 2)
        {
            cur.devilSave30EffectType3 = type;
        }
        else if (i == 30 && num == 2)
        {
            cur.devilSave31EffectType3 = type;
        }
        else if (i == 31 && num == 2)
        {
            cur.devilSave32EffectType3 = type;
        }
        else if (i == 32 && num == 2)
        {
            cur.devilSave33EffectType3 = type;
        }
        else if (i == 33 && num == 2)
        {
            cur.devilSave34EffectType3 = type;
        }
        else if (i == 34 && num == 2)
        {
            cur.devilSave35EffectType3 = type;
        }
        else if (i == 35 && num == 2)
        {
            cur.devilSave36EffectType3 = type;
        }
        else if (i == 36 && num == 2)
        {
            cur.devilSave37EffectType3 = type;
        }
        else if (i == 37 && num == 2)
        {
            cur.devilSave38EffectType3 = type;
        }
        else if (i == 38 && num == 2)
        {
            cur.devilSave39EffectType3 = type;
        }
        else if (i == 39 && num == 2)
        {
            cur.devilSave40EffectType3 = type;
        }
        else if (i == 40 && num == 2)
        {
            cur.devilSave41EffectType3 = type;
        }
        else if (i == 41 && num == 2)
        {
            cur.devilSave42EffectType3 = type;
        }
        else if (i == 42 && num == 2)
        {
            cur.devilSave43EffectType3 = type;
        }
        else if (i == 43 && num == 2)
        {
            cur.devilSave44EffectType3 = type;
        }
        else if (i == 44 && num == 2)
        {
            cur.devilSave45EffectType3 = type;
        }
        else if (i == 45 && num == 2)
        {
            cur.devilSave46EffectType3 = type;
        }
        else if (i == 46 && num == 2)
        {
            cur.devilSave47EffectType3 = type;
        }
        else if (i == 47 && num == 2)
        {
            cur.devilSave48EffectType3 = type;
        }
        else if (i == 48 && num == 2)
        {
            cur.devilSave49EffectType3 = type;
        }
        else if (i == 49 && num == 2)
        {
            // i = 49, num = 2 writes devilSave50EffectType3. Across the three blocks, slot 50 is
            // always reached with i fixed at 49 and num set to 0, 1 or 2.
            cur.devilSave50EffectType3 = type;
        }
        else if (i == 50 && num == 2)
        {
            cur.devilSave51EffectType3 = type;
        }
        else if (i == 51 && num == 2)
        {
            cur.devilSave52EffectType3 = type;
        }
        else if (i == 52 && num == 2)
        {
            cur.devilSave53EffectType3 = type;
        }
        else if (i == 53 && num == 2)
        {
            cur.devilSave54EffectType3 = type;
        }
        else if (i == 54 && num == 2)
        {
            cur.devilSave55EffectType3 = type;
        }
        else if (i == 55 && num == 2)
        {
            cur.devilSave56EffectType3 = type;
        }
        else if (i == 56 && num == 2)
        {
            cur.devilSave57EffectType3 = type;
        }
        else if (i == 57 && num == 2)
        {
            cur.devilSave58EffectType3 = type;
        }
        else if (i == 58 && num == 2)
        {
            cur.devilSave59EffectType3 = type;
        }
        else if (i == 59 && num == 2)
        {
            cur.devilSave60EffectType3 = type;
        }
        else if (i == 60 && num == 2)
        {
            cur.devilSave61EffectType3 = type;
        }
        else if (i == 61 && num == 2)
        {
            cur.devilSave62EffectType3 = type;
        }
        else if (i == 62 && num == 2)
        {
            cur.devilSave63EffectType3 = type;
        }
        else if (i == 63 && num == 2)
        {
            cur.devilSave64EffectType3 = type;
        }
        else if (i == 64 && num == 2)
        {
            // i = 64, num = 2 writes devilSave65EffectType3, the third position of slot 65.
            cur.devilSave65EffectType3 = type;
        }
        else if (i == 65 && num == 2)
        {
            cur.devilSave66EffectType3 = type;
        }
        else if (i == 66 && num == 2)
        {
            cur.devilSave67EffectType3 = type;
        }
        else if (i == 67 && num == 2)
        {
            cur.devilSave68EffectType3 = type;
        }
        else if (i == 68 && num == 2)
        {
            cur.devilSave69EffectType3 = type;
        }
        else if (i == 69 && num == 2)
        {
            cur.devilSave70EffectType3 = type;
        }
        else if (i == 70 && num == 2)
        {
            cur.devilSave71EffectType3 = type;
        }
        else if (i == 71 && num == 2)
        {
            cur.devilSave72EffectType3 = type;
        }
        else if (i == 72 && num == 2)
        {
            cur.devilSave73EffectType3 = type;
        }
        else if (i == 73 && num == 2)
        {
            cur.devilSave74EffectType3 = type;
        }
        else if (i == 74 && num == 2)
        {
            // This is the final branch, and there is no else. Any pair not listed, including num
            // values above 2, ends the method here without touching cur.
            cur.devilSave75EffectType3 = type;
        }
    }
    /// <summary>
    /// Stores type into cur.devil{i+1}EffectData{num+1}, for i and num each from 0 to 2, which
    /// gives nine targets. Despite the parameter name, the value is written unchanged into an
    /// EffectData field. Example: i = 1, num = 2 writes cur.devil2EffectData3. As in
    /// setDevilSaveEffectType, each condition requires exact equality on both indexes. At most one
    /// assignment happens, and out-of-range pairs such as i = 3 write nothing and raise nothing.
    /// </summary>
    public static void setDevilEffectData(int i, int num, int type)
    {
        // Branches here are grouped by i first and then num, the reverse of the grouping in
        // setDevilSaveEffectType. Both indexes are always compared, so the grouping does not
        // change which field a pair reaches.
        if (i == 0 && num == 0)
        {
            // i = 0 selects the first group, and num 0, 1 and 2 fill its three data fields in
            // order.
            cur.devil1EffectData1 = type;
        }
        else if (i == 0 && num == 1)
        {
            cur.devil1EffectData2 = type;
        }
        else if (i == 0 && num == 2)
        {
            cur.devil1EffectData3 = type;
        }
        else if (i == 1 && num == 0)
        {
            // i = 1 is the second group. Its first field is reached after the three conditions for
            // i = 0 fail.
            cur.devil2EffectData1 = type;
        }
        else if (i == 1 && num == 1)
        {
            cur.devil2EffectData2 = type;
        }
        else if (i == 1 && num == 2)
        {
            cur.devil2EffectData3 = type;
        }
        else if (i == 2 && num == 0)
        {
            // i = 2 is the highest group accepted. Any larger or negative i matches none of the
            // nine conditions.
            cur.devil3EffectData1 = type;
        }
        else if (i == 2 && num == 1)
        {
            cur.devil3EffectData2 = type;
        }
        else if (i == 2 && num == 2)
        {
            // This is the last of nine branches, i = 2 with num = 2. Writing one field leaves the
            // other eight untouched, so filling a whole group takes three calls, one for each num
            // value.
            cur.devil3EffectData3 = type;
        }
    }
}
