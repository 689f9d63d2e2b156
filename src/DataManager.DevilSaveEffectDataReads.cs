/*
 * Reads one of three int fields from one of 75 numbered devilSave field groups on cur, addressed
 * by a zero-based group index and a zero-based value index. getDevilSaveEffectData checks the
 * value index, maps the group index through a switch onto the matching trio of fields, and passes
 * that trio to pickDevilSaveEffect, which returns one of them. Both indexes count from zero while
 * the field names count from one, so group i and value num read devilSave{i+1}EffectData{num+1}.
 * An index outside either covered range yields 0 instead of throwing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class DataManager : Singleton<DataManager>
{
    /// <summary>
    /// Chooses one of three already-read values by position: 0 gives first, 1 gives second, and
    /// every other value, including negatives and anything above 2, falls through to third. It does
    /// no range check of its own, so the guard in getDevilSaveEffectData is what stops out-of-range
    /// input from quietly returning the third value.
    /// </summary>
    private static int pickDevilSaveEffect(int num, int first, int second, int third)
    {
        if (num == 0)
        {
            return first;
        }
        if (num == 1)
        {
            return second;
        }
        // Reached for num 2 and for any other value that gets past the earlier tests. C# evaluates
        // all three arguments before the call, so every field of the trio is read even though only
        // one is returned.
        return third;
    }

    /// <summary>
    /// Returns the value at position num (0 to 2) of group i (0 to 74). For example,
    /// getDevilSaveEffectData(4, 2) takes case 4 and passes devilSave5EffectData1 to 3, and
    /// pickDevilSaveEffect returns devilSave5EffectData3. A result of 0 comes back both for invalid
    /// indexes and for a field that holds 0, so a caller cannot tell those cases apart from the
    /// return value alone.
    /// </summary>
    public static int getDevilSaveEffectData(int i, int num)
    {
        // num is checked before the switch because pickDevilSaveEffect maps any value other than 0
        // and 1 to the third field. Without this guard, num 3 or -1 would read a
        // devilSave…EffectData3 field instead of returning 0.
        if (num < 0 || num > 2)
        {
            // An invalid value index returns 0 without reading any field of cur.
            return 0;
        }

        // The case labels run from 0 to 74 with no gaps. Each case reads the three fields whose
        // group number is the case value plus one.
        switch (i)
        {
            // Case 0 is the first group and reads the devilSave1 fields; there is no devilSave0.
            case 0: return pickDevilSaveEffect(num, cur.devilSave1EffectData1, cur.devilSave1EffectData2, cur.devilSave1EffectData3);
            case 1: return pickDevilSaveEffect(num, cur.devilSave2EffectData1, cur.devilSave2EffectData2, cur.devilSave2EffectData3);
            case 2: return pickDevilSaveEffect(num, cur.devilSave3EffectData1, cur.devilSave3EffectData2, cur.devilSave3EffectData3);
            case 3: return pickDevilSaveEffect(num, cur.devilSave4EffectData1, cur.devilSave4EffectData2, cur.devilSave4EffectData3);
            case 4: return pickDevilSaveEffect(num, cur.devilSave5EffectData1, cur.devilSave5EffectData2, cur.devilSave5EffectData3);
            case 5: return pickDevilSaveEffect(num, cur.devilSave6EffectData1, cur.devilSave6EffectData2, cur.devilSave6EffectData3);
            case 6: return pickDevilSaveEffect(num, cur.devilSave7EffectData1, cur.devilSave7EffectData2, cur.devilSave7EffectData3);
            case 7: return pickDevilSaveEffect(num, cur.devilSave8EffectData1, cur.devilSave8EffectData2, cur.devilSave8EffectData3);
            case 8: return pickDevilSaveEffect(num, cur.devilSave9EffectData1, cur.devilSave9EffectData2, cur.devilSave9EffectData3);
            // From case 9 on, the field numbers have two digits (devilSave10). The offset of one
            // between the case label and the field number still holds for every case.
            case 9: return pickDevilSaveEffect(num, cur.devilSave10EffectData1, cur.devilSave10EffectData2, cur.devilSave10EffectData3);
            case 10: return pickDevilSaveEffect(num, cur.devilSave11EffectData1, cur.devilSave11EffectData2, cur.devilSave11EffectData3);
            case 11: return pickDevilSaveEffect(num, cur.devilSave12EffectData1, cur.devilSave12EffectData2, cur.devilSave12EffectData3);
            case 12: return pickDevilSaveEffect(num, cur.devilSave13EffectData1, cur.devilSave13EffectData2, cur.devilSave13EffectData3);
            case 13: return pickDevilSaveEffect(num, cur.devilSave14EffectData1, cur.devilSave14EffectData2, cur.devilSave14EffectData3);
            case 14: return pickDevilSaveEffect(num, cur.devilSave15EffectData1, cur.devilSave15EffectData2, cur.devilSave15EffectData3);
            case 15: return pickDevilSaveEffect(num, cur.devilSave16EffectData1, cur.devilSave16EffectData2, cur.devilSave16EffectData3);
            case 16: return pickDevilSaveEffect(num, cur.devilSave17EffectData1, cur.devilSave17EffectData2, cur.devilSave17EffectData3);
            case 17: return pickDevilSaveEffect(num, cur.devilSave18EffectData1, cur.devilSave18EffectData2, cur.devilSave18EffectData3);
            case 18: return pickDevilSaveEffect(num, cur.devilSave19EffectData1, cur.devilSave19EffectData2, cur.devilSave19EffectData3);
            case 19: return pickDevilSaveEffect(num, cur.devilSave20EffectData1, cur.devilSave20EffectData2, cur.devilSave20EffectData3);
            case 20: return pickDevilSaveEffect(num, cur.devilSave21EffectData1, cur.devilSave21EffectData2, cur.devilSave21EffectData3);
            case 21: return pickDevilSaveEffect(num, cur.devilSave22EffectData1, cur.devilSave22EffectData2, cur.devilSave22EffectData3);
            case 22: return pickDevilSaveEffect(num, cur.devilSave23EffectData1, cur.devilSave23EffectData2, cur.devilSave23EffectData3);
            case 23: return pickDevilSaveEffect(num, cur.devilSave24EffectData1, cur.devilSave24EffectData2, cur.devilSave24EffectData3);
            case 24: return pickDevilSaveEffect(num, cur.devilSave25EffectData1, cur.devilSave25EffectData2, cur.devilSave25EffectData3);
            case 25: return pickDevilSaveEffect(num, cur.devilSave26EffectData1, cur.devilSave26EffectData2, cur.devilSave26EffectData3);
            case 26: return pickDevilSaveEffect(num, cur.devilSave27EffectData1, cur.devilSave27EffectData2, cur.devilSave27EffectData3);
            case 27: return pickDevilSaveEffect(num, cur.devilSave28EffectData1, cur.devilSave28EffectData2, cur.devilSave28EffectData3);
            case 28: return pickDevilSaveEffect(num, cur.devilSave29EffectData1, cur.devilSave29EffectData2, cur.devilSave29EffectData3);
            case 29: return pickDevilSaveEffect(num, cur.devilSave30EffectData1, cur.devilSave30EffectData2, cur.devilSave30EffectData3);
            case 30: return pickDevilSaveEffect(num, cur.devilSave31EffectData1, cur.devilSave31EffectData2, cur.devilSave31EffectData3);
            case 31: return pickDevilSaveEffect(num, cur.devilSave32EffectData1, cur.devilSave32EffectData2, cur.devilSave32EffectData3);
            case 32: return pickDevilSaveEffect(num, cur.devilSave33EffectData1, cur.devilSave33EffectData2, cur.devilSave33EffectData3);
            case 33: return pickDevilSaveEffect(num, cur.devilSave34EffectData1, cur.devilSave34EffectData2, cur.devilSave34EffectData3);
            case 34: return pickDevilSaveEffect(num, cur.devilSave35EffectData1, cur.devilSave35EffectData2, cur.devilSave35EffectData3);
            case 35: return pickDevilSaveEffect(num, cur.devilSave36EffectData1, cur.devilSave36EffectData2, cur.devilSave36EffectData3);
            case 36: return pickDevilSaveEffect(num, cur.devilSave37EffectData1, cur.devilSave37EffectData2, cur.devilSave37EffectData3);
            case 37: return pickDevilSaveEffect(num, cur.devilSave38EffectData1, cur.devilSave38EffectData2, cur.devilSave38EffectData3);
            case 38: return pickDevilSaveEffect(num, cur.devilSave39EffectData1, cur.devilSave39EffectData2, cur.devilSave39EffectData3);
            case 39: return pickDevilSaveEffect(num, cur.devilSave40EffectData1, cur.devilSave40EffectData2, cur.devilSave40EffectData3);
            case 40: return pickDevilSaveEffect(num, cur.devilSave41EffectData1, cur.devilSave41EffectData2, cur.devilSave41EffectData3);
            case 41: return pickDevilSaveEffect(num, cur.devilSave42EffectData1, cur.devilSave42EffectData2, cur.devilSave42EffectData3);
            case 42: return pickDevilSaveEffect(num, cur.devilSave43EffectData1, cur.devilSave43EffectData2, cur.devilSave43EffectData3);
            case 43: return pickDevilSaveEffect(num, cur.devilSave44EffectData1, cur.devilSave44EffectData2, cur.devilSave44EffectData3);
            case 44: return pickDevilSaveEffect(num, cur.devilSave45EffectData1, cur.devilSave45EffectData2, cur.devilSave45EffectData3);
            case 45: return pickDevilSaveEffect(num, cur.devilSave46EffectData1, cur.devilSave46EffectData2, cur.devilSave46EffectData3);
            case 46: return pickDevilSaveEffect(num, cur.devilSave47EffectData1, cur.devilSave47EffectData2, cur.devilSave47EffectData3);
            case 47: return pickDevilSaveEffect(num, cur.devilSave48EffectData1, cur.devilSave48EffectData2, cur.devilSave48EffectData3);
            case 48: return pickDevilSaveEffect(num, cur.devilSave49EffectData1, cur.devilSave49EffectData2, cur.devilSave49EffectData3);
            case 49: return pickDevilSaveEffect(num, cur.devilSave50EffectData1, cur.devilSave50EffectData2, cur.devilSave50EffectData3);
            case 50: return pickDevilSaveEffect(num, cur.devilSave51EffectData1, cur.devilSave51EffectData2, cur.devilSave51EffectData3);
            case 51: return pickDevilSaveEffect(num, cur.devilSave52EffectData1, cur.devilSave52EffectData2, cur.devilSave52EffectData3);
            case 52: return pickDevilSaveEffect(num, cur.devilSave53EffectData1, cur.devilSave53EffectData2, cur.devilSave53EffectData3);
            case 53: return pickDevilSaveEffect(num, cur.devilSave54EffectData1, cur.devilSave54EffectData2, cur.devilSave54EffectData3);
            case 54: return pickDevilSaveEffect(num, cur.devilSave55EffectData1, cur.devilSave55EffectData2, cur.devilSave55EffectData3);
            case 55: return pickDevilSaveEffect(num, cur.devilSave56EffectData1, cur.devilSave56EffectData2, cur.devilSave56EffectData3);
            case 56: return pickDevilSaveEffect(num, cur.devilSave57EffectData1, cur.devilSave57EffectData2, cur.devilSave57EffectData3);
            case 57: return pickDevilSaveEffect(num, cur.devilSave58EffectData1, cur.devilSave58EffectData2, cur.devilSave58EffectData3);
            case 58: return pickDevilSaveEffect(num, cur.devilSave59EffectData1, cur.devilSave59EffectData2, cur.devilSave59EffectData3);
            case 59: return pickDevilSaveEffect(num, cur.devilSave60EffectData1, cur.devilSave60EffectData2, cur.devilSave60EffectData3);
            case 60: return pickDevilSaveEffect(num, cur.devilSave61EffectData1, cur.devilSave61EffectData2, cur.devilSave61EffectData3);
            case 61: return pickDevilSaveEffect(num, cur.devilSave62EffectData1, cur.devilSave62EffectData2, cur.devilSave62EffectData3);
            case 62: return pickDevilSaveEffect(num, cur.devilSave63EffectData1, cur.devilSave63EffectData2, cur.devilSave63EffectData3);
            case 63: return pickDevilSaveEffect(num, cur.devilSave64EffectData1, cur.devilSave64EffectData2, cur.devilSave64EffectData3);
            case 64: return pickDevilSaveEffect(num, cur.devilSave65EffectData1, cur.devilSave65EffectData2, cur.devilSave65EffectData3);
            case 65: return pickDevilSaveEffect(num, cur.devilSave66EffectData1, cur.devilSave66EffectData2, cur.devilSave66EffectData3);
            case 66: return pickDevilSaveEffect(num, cur.devilSave67EffectData1, cur.devilSave67EffectData2, cur.devilSave67EffectData3);
            case 67: return pickDevilSaveEffect(num, cur.devilSave68EffectData1, cur.devilSave68EffectData2, cur.devilSave68EffectData3);
            case 68: return pickDevilSaveEffect(num, cur.devilSave69EffectData1, cur.devilSave69EffectData2, cur.devilSave69EffectData3);
            case 69: return pickDevilSaveEffect(num, cur.devilSave70EffectData1, cur.devilSave70EffectData2, cur.devilSave70EffectData3);
            case 70: return pickDevilSaveEffect(num, cur.devilSave71EffectData1, cur.devilSave71EffectData2, cur.devilSave71EffectData3);
            case 71: return pickDevilSaveEffect(num, cur.devilSave72EffectData1, cur.devilSave72EffectData2, cur.devilSave72EffectData3);
            case 72: return pickDevilSaveEffect(num, cur.devilSave73EffectData1, cur.devilSave73EffectData2, cur.devilSave73EffectData3);
            case 73: return pickDevilSaveEffect(num, cur.devilSave74EffectData1, cur.devilSave74EffectData2, cur.devilSave74EffectData3);
            // Case 74 reads devilSave75, the highest group. The accepted range of i is set only by
            // which cases exist, so a new group needs its own case here.
            case 74: return pickDevilSaveEffect(num, cur.devilSave75EffectData1, cur.devilSave75EffectData2, cur.devilSave75EffectData3);
        }

        // Reached when i is negative or above 74. Like the num guard, this returns 0 rather than
        // throwing, so an unknown group reads as an effect value of 0.
        return 0;
    }
}
