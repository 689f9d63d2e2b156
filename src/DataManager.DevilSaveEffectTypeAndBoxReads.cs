/*
 * Reads values out of the shared static record `cur` by numeric position, so callers can loop over
 * slots instead of naming each field. The values are stored as separately named fields, so each
 * method turns its zero-based index arguments into the matching one-based field name through a
 * fixed chain of comparisons. `getDevilSaveEffectType` takes a slot index and an effect index.
 * `getDevilBoxType` and `getDevilBoxGrade` take a single box index and cover a smaller range than
 * the save slots. All three only read `cur` and write nothing, so they share no state among
 * themselves and need no call order. Each one returns 0 for any index it has no field for.
 */
using UnityEngine;
using UnityEngine.Networking;

public partial class DataManager : Singleton<DataManager>
{
    /// <summary>
    /// Returns effect number `num` of save slot `i` from `cur`, with both arguments zero-based.
    /// Valid input is `i` from 0 to 74 and `num` from 0 to 2, which covers 75 slots times 3
    /// effects, or 225 fields. For example, `i` = 4 and `num` = 2 reads `devilSave5EffectType3`,
    /// because the field names count from 1. The value is read at call time, so it reflects
    /// whatever `cur` holds at that moment. Any other pair of arguments falls through every branch
    /// and gets 0. That means a caller cannot tell an out-of-range request from a slot whose stored
    /// value is 0.
    /// </summary>
    public static int getDevilSaveEffectType(int i, int num)
    {
        // This first chain handles the first effect, `num` == 0, and maps `i` onto
        // `devilSave{i+1}EffectType1`. Each condition tests both `i` and `num`, so a call with
        // `num` of 1 or 2 matches nothing here. Control then leaves this chain and goes on to the
        // next `if` block. Branches are tested in order, so `i` = 74 with `num` = 0 makes 75
        // comparisons before it returns. Slot 75, or any larger `i`, also falls through to the
        // later chains.
        if (i == 0 && num == 0)
            return cur.devilSave1EffectType1;
        else if (i == 1 && num == 0)
            return cur.devilSave2EffectType1;
        else if (i == 2 && num == 0)
            return cur.devilSave3EffectType1;
        else if (i == 3 && num == 0)
            return cur.devilSave4EffectType1;
        else if (i == 4 && num == 0)
            return cur.devilSave5EffectType1;
        else if (i == 5 && num == 0)
            return cur.devilSave6EffectType1;
        else if (i == 6 && num == 0)
            return cur.devilSave7EffectType1;
        else if (i == 7 && num == 0)
            return cur.devilSave8EffectType1;
        else if (i == 8 && num == 0)
            return cur.devilSave9EffectType1;
        else if (i == 9 && num == 0)
            return cur.devilSave10EffectType1;
        else if (i == 10 && num == 0)
            return cur.devilSave11EffectType1;
        else if (i == 11 && num == 0)
            return cur.devilSave12EffectType1;
        else if (i == 12 && num == 0)
            return cur.devilSave13EffectType1;
        else if (i == 13 && num == 0)
            return cur.devilSave14EffectType1;
        else if (i == 14 && num == 0)
            return cur.devilSave15EffectType1;
        else if (i == 15 && num == 0)
            return cur.devilSave16EffectType1;
        else if (i == 16 && num == 0)
            return cur.devilSave17EffectType1;
        else if (i == 17 && num == 0)
            return cur.devilSave18EffectType1;
        else if (i == 18 && num == 0)
            return cur.devilSave19EffectType1;
        else if (i == 19 && num == 0)
            return cur.devilSave20EffectType1;
        else if (i == 20 && num == 0)
            return cur.devilSave21EffectType1;
        else if (i == 21 && num == 0)
            return cur.devilSave22EffectType1;
        else if (i == 22 && num == 0)
            return cur.devilSave23EffectType1;
        else if (i == 23 && num == 0)
            return cur.devilSave24EffectType1;
        else if (i == 24 && num == 0)
            return cur.devilSave25EffectType1;
        else if (i == 25 && num == 0)
            return cur.devilSave26EffectType1;
        else if (i == 26 && num == 0)
            return cur.devilSave27EffectType1;
        else if (i == 27 && num == 0)
            return cur.devilSave28EffectType1;
        else if (i == 28 && num == 0)
            return cur.devilSave29EffectType1;
        else if (i == 29 && num == 0)
            return cur.devilSave30EffectType1;
        else if (i == 30 && num == 0)
            return cur.devilSave31EffectType1;
        else if (i == 31 && num == 0)
            return cur.devilSave32EffectType1;
        else if (i == 32 && num == 0)
            return cur.devilSave33EffectType1;
        else if (i == 33 && num == 0)
            return cur.devilSave34EffectType1;
        else if (i == 34 && num == 0)
            return cur.devilSave35EffectType1;
        else if (i == 35 && num == 0)
            return cur.devilSave36EffectType1;
        else if (i == 36 && num == 0)
            return cur.devilSave37EffectType1;
        else if (i == 37 && num == 0)
            return cur.devilSave38EffectType1;
        else if (i == 38 && num == 0)
            return cur.devilSave39EffectType1;
        else if (i == 39 && num == 0)
            return cur.devilSave40EffectType1;
        else if (i == 40 && num == 0)
            return cur.devilSave41EffectType1;
        else if (i == 41 && num == 0)
            return cur.devilSave42EffectType1;
        else if (i == 42 && num == 0)
            return cur.devilSave43EffectType1;
        else if (i == 43 && num == 0)
            return cur.devilSave44EffectType1;
        else if (i == 44 && num == 0)
            return cur.devilSave45EffectType1;
        else if (i == 45 && num == 0)
            return cur.devilSave46EffectType1;
        else if (i == 46 && num == 0)
            return cur.devilSave47EffectType1;
        else if (i == 47 && num == 0)
            return cur.devilSave48EffectType1;
        else if (i == 48 && num == 0)
            return cur.devilSave49EffectType1;
        else if (i == 49 && num == 0)
            return cur.devilSave50EffectType1;
        else if (i == 50 && num == 0)
            return cur.devilSave51EffectType1;
        else if (i == 51 && num == 0)
            return cur.devilSave52EffectType1;
        else if (i == 52 && num == 0)
            return cur.devilSave53EffectType1;
        else if (i == 53 && num == 0)
            return cur.devilSave54EffectType1;
        else if (i == 54 && num == 0)
            return cur.devilSave55EffectType1;
        else if (i == 55 && num == 0)
            return cur.devilSave56EffectType1;
        else if (i == 56 && num == 0)
            return cur.devilSave57EffectType1;
        else if (i == 57 && num == 0)
            return cur.devilSave58EffectType1;
        else if (i == 58 && num == 0)
            return cur.devilSave59EffectType1;
        else if (i == 59 && num == 0)
            return cur.devilSave60EffectType1;
        else if (i == 60 && num == 0)
            return cur.devilSave61EffectType1;
        else if (i == 61 && num == 0)
            return cur.devilSave62EffectType1;
        else if (i == 62 && num == 0)
            return cur.devilSave63EffectType1;
        else if (i == 63 && num == 0)
            return cur.devilSave64EffectType1;
        else if (i == 64 && num == 0)
            return cur.devilSave65EffectType1;
        else if (i == 65 && num == 0)
            return cur.devilSave66EffectType1;
        else if (i == 66 && num == 0)
            return cur.devilSave67EffectType1;
        else if (i == 67 && num == 0)
            return cur.devilSave68EffectType1;
        else if (i == 68 && num == 0)
            return cur.devilSave69EffectType1;
        else if (i == 69 && num == 0)
            return cur.devilSave70EffectType1;
        else if (i == 70 && num == 0)
            return cur.devilSave71EffectType1;
        else if (i == 71 && num == 0)
            return cur.devilSave72EffectType1;
        else if (i == 72 && num == 0)
            return cur.devilSave73EffectType1;
        else if (i == 73 && num == 0)
            return cur.devilSave74EffectType1;
        else if (i == 74 && num == 0)
            return cur.devilSave75EffectType1;

        // This second chain handles `num` == 1 and returns `devilSave{i+1}EffectType2`. It is a
        // new `if` statement rather than an `else` of the first chain, so it runs whenever the
        // first chain returned nothing. Because every condition checks both arguments, the order
        // of the three chains does not change any result, only how many comparisons are made. For
        // example, `i` = 10 with `num` = 1 runs all 75 tests of the first chain without a match,
        // then returns `devilSave11EffectType2` on the eleventh test here.
        if (i == 0 && num == 1)
            return cur.devilSave1EffectType2;
        else if (i == 1 && num == 1)
            return cur.devilSave2EffectType2;
        else if (i == 2 && num == 1)
            return cur.devilSave3EffectType2;
        else if (i == 3 && num == 1)
            return cur.devilSave4EffectType2;
        else if (i == 4 && num == 1)
            return cur.devilSave5EffectType2;
        else if (i == 5 && num == 1)
            return cur.devilSave6EffectType2;
        else if (i == 6 && num == 1)
            return cur.devilSave7EffectType2;
        else if (i == 7 && num == 1)
            return cur.devilSave8EffectType2;
        else if (i == 8 && num == 1)
            return cur.devilSave9EffectType2;
        else if (i == 9 && num == 1)
            return cur.devilSave10EffectType2;
        else if (i == 10 && num == 1)
            return cur.devilSave11EffectType2;
        else if (i == 11 && num == 1)
            return cur.devilSave12EffectType2;
        else if (i == 12 && num == 1)
            return cur.devilSave13EffectType2;
        else if (i == 13 && num == 1)
            return cur.devilSave14EffectType2;
        else if (i == 14 && num == 1)
            return cur.devilSave15EffectType2;
        else if (i == 15 && num == 1)
            return cur.devilSave16EffectType2;
        else if (i == 16 && num == 1)
            return cur.devilSave17EffectType2;
        else if (i == 17 && num == 1)
            return cur.devilSave18EffectType2;
        else if (i == 18 && num == 1)
            return cur.devilSave19EffectType2;
        else if (i == 19 && num == 1)
            return cur.devilSave20EffectType2;
        else if (i == 20 && num == 1)
            return cur.devilSave21EffectType2;
        else if (i == 21 && num == 1)
            return cur.devilSave22EffectType2;
        else if (i == 22 && num == 1)
            return cur.devilSave23EffectType2;
        else if (i == 23 && num == 1)
            return cur.devilSave24EffectType2;
        else if (i == 24 && num == 1)
            return cur.devilSave25EffectType2;
        else if (i == 25 && num == 1)
            return cur.devilSave26EffectType2;
        else if (i == 26 && num == 1)
            return cur.devilSave27EffectType2;
        else if (i == 27 && num == 1)
            return cur.devilSave28EffectType2;
        else if (i == 28 && num == 1)
            return cur.devilSave29EffectType2;
        else if (i == 29 && num == 1)
            return cur.devilSave30EffectType2;
        else if (i == 30 && num == 1)
            return cur.devilSave31EffectType2;
        else if (i == 31 && num == 1)
            return cur.devilSave32EffectType2;
        else if (i == 32 && num == 1)
            return cur.devilSave33EffectType2;
        else if (i == 33 && num == 1)
            return cur.devilSave34EffectType2;
        else if (i == 34 && num == 1)
            return cur.devilSave35EffectType2;
        else if (i == 35 && num == 1)
            return cur.devilSave36EffectType2;
        else if (i == 36 && num == 1)
            return cur.devilSave37EffectType2;
        else if (i == 37 && num == 1)
            return cur.devilSave38EffectType2;
        else if (i == 38 && num == 1)
            return cur.devilSave39EffectType2;
        else if (i == 39 && num == 1)
            return cur.devilSave40EffectType2;
        else if (i == 40 && num == 1)
            return cur.devilSave41EffectType2;
        else if (i == 41 && num == 1)
            return cur.devilSave42EffectType2;
        else if (i == 42 && num == 1)
            return cur.devilSave43EffectType2;
        else if (i == 43 && num == 1)
            return cur.devilSave44EffectType2;
        else if (i == 44 && num == 1)
            return cur.devilSave45EffectType2;
        else if (i == 45 && num == 1)
            return cur.devilSave46EffectType2;
        else if (i == 46 && num == 1)
            return cur.devilSave47EffectType2;
        else if (i == 47 && num == 1)
            return cur.devilSave48EffectType2;
        else if (i == 48 && num == 1)
            return cur.devilSave49EffectType2;
        else if (i == 49 && num == 1)
            return cur.devilSave50EffectType2;
        else if (i == 50 && num == 1)
            return cur.devilSave51EffectType2;
        else if (i == 51 && num == 1)
            return cur.devilSave52EffectType2;
        else if (i == 52 && num == 1)
            return cur.devilSave53EffectType2;
        else if (i == 53 && num == 1)
            return cur.devilSave54EffectType2;
        else if (i == 54 && num == 1)
            return cur.devilSave55EffectType2;
        else if (i == 55 && num == 1)
            return cur.devilSave56EffectType2;
        else if (i == 56 && num == 1)
            return cur.devilSave57EffectType2;
        else if (i == 57 && num == 1)
            return cur.devilSave58EffectType2;
        else if (i == 58 && num == 1)
            return cur.devilSave59EffectType2;
        else if (i == 59 && num == 1)
            return cur.devilSave60EffectType2;
        else if (i == 60 && num == 1)
            return cur.devilSave61EffectType2;
        else if (i == 61 && num == 1)
            return cur.devilSave62EffectType2;
        else if (i == 62 && num == 1)
            return cur.devilSave63EffectType2;
        else if (i == 63 && num == 1)
            return cur.devilSave64EffectType2;
        else if (i == 64 && num == 1)
            return cur.devilSave65EffectType2;
        else if (i == 65 && num == 1)
            return cur.devilSave66EffectType2;
        else if (i == 66 && num == 1)
            return cur.devilSave67EffectType2;
        else if (i == 67 && num == 1)
            return cur.devilSave68EffectType2;
        else if (i == 68 && num == 1)
            return cur.devilSave69EffectType2;
        else if (i == 69 && num == 1)
            return cur.devilSave70EffectType2;
        else if (i == 70 && num == 1)
            return cur.devilSave71EffectType2;
        else if (i == 71 && num == 1)
            return cur.devilSave72EffectType2;
        else if (i == 72 && num == 1)
            return cur.devilSave73EffectType2;
        else if (i == 73 && num == 1)
            return cur.devilSave74EffectType2;
        else if (i == 74 && num == 1)
            return cur.devilSave75EffectType2;

        // This third chain handles `num` == 2 and returns `devilSave{i+1}EffectType3`, again for
        // `i` from 0 to 74. The slowest lookup that still succeeds is `i` = 74 with `num` = 2,
        // which reads `devilSave75EffectType3` after all 150 conditions of the two earlier chains
        // have failed. The chains cover exactly three effects, so `num` = 3 or a negative `num`
        // matches nothing in any of them.
        if (i == 0 && num == 2)
            return cur.devilSave1EffectType3;
        else if (i == 1 && num == 2)
            return cur.devilSave2EffectType3;
        else if (i == 2 && num == 2)
            return cur.devilSave3EffectType3;
        else if (i == 3 && num == 2)
            return cur.devilSave4EffectType3;
        else if (i == 4 && num == 2)
            return cur.devilSave5EffectType3;
        else if (i == 5 && num == 2)
            return cur.devilSave6EffectType3;
        else if (i == 6 && num == 2)
            return cur.devilSave7EffectType3;
        else if (i == 7 && num == 2)
            return cur.devilSave8EffectType3;
        else if (i == 8 && num == 2)
            return cur.devilSave9EffectType3;
        else if (i == 9 && num == 2)
            return cur.devilSave10EffectType3;
        else if (i == 10 && num == 2)
            return cur.devilSave11EffectType3;
        else if (i == 11 && num == 2)
            return cur.devilSave12EffectType3;
        else if (i == 12 && num == 2)
            return cur.devilSave13EffectType3;
        else if (i == 13 && num == 2)
            return cur.devilSave14EffectType3;
        else if (i == 14 && num == 2)
            return cur.devilSave15EffectType3;
        else if (i == 15 && num == 2)
            return cur.devilSave16EffectType3;
        else if (i == 16 && num == 2)
            return cur.devilSave17EffectType3;
        else if (i == 17 && num == 2)
            return cur.devilSave18EffectType3;
        else if (i == 18 && num == 2)
            return cur.devilSave19EffectType3;
        else if (i == 19 && num == 2)
            return cur.devilSave20EffectType3;
        else if (i == 20 && num == 2)
            return cur.devilSave21EffectType3;
        else if (i == 21 && num == 2)
            return cur.devilSave22EffectType3;
        else if (i == 22 && num == 2)
            return cur.devilSave23EffectType3;
        else if (i == 23 && num == 2)
            return cur.devilSave24EffectType3;
        else if (i == 24 && num == 2)
            return cur.devilSave25EffectType3;
        else if (i == 25 && num == 2)
            return cur.devilSave26EffectType3;
        else if (i == 26 && num == 2)
            return cur.devilSave27EffectType3;
        else if (i == 27 && num == 2)
            return cur.devilSave28EffectType3;
        else if (i == 28 && num == 2)
            return cur.devilSave29EffectType3;
        else if (i == 29 && num == 2)
            return cur.devilSave30EffectType3;
        else if (i == 30 && num == 2)
            return cur.devilSave31EffectType3;
        else if (i == 31 && num == 2)
            return cur.devilSave32EffectType3;
        else if (i == 32 && num == 2)
            return cur.devilSave33EffectType3;
        else if (i == 33 && num == 2)
            return cur.devilSave34EffectType3;
        else if (i == 34 && num == 2)
            return cur.devilSave35EffectType3;
        else if (i == 35 && num == 2)
            return cur.devilSave36EffectType3;
        else if (i == 36 && num == 2)
            return cur.devilSave37EffectType3;
        else if (i == 37 && num == 2)
            return cur.devilSave38EffectType3;
        else if (i == 38 && num == 2)
            return cur.devilSave39EffectType3;
        else if (i == 39 && num == 2)
            return cur.devilSave40EffectType3;
        else if (i == 40 && num == 2)
            return cur.devilSave41EffectType3;
        else if (i == 41 && num == 2)
            return cur.devilSave42EffectType3;
        else if (i == 42 && num == 2)
            return cur.devilSave43EffectType3;
        else if (i == 43 && num == 2)
            return cur.devilSave44EffectType3;
        else if (i == 44 && num == 2)
            return cur.devilSave45EffectType3;
        else if (i == 45 && num == 2)
            return cur.devilSave46EffectType3;
        else if (i == 46 && num == 2)
            return cur.devilSave47EffectType3;
        else if (i == 47 && num == 2)
            return cur.devilSave48EffectType3;
        else if (i == 48 && num == 2)
            return cur.devilSave49EffectType3;
        else if (i == 49 && num == 2)
            return cur.devilSave50EffectType3;
        else if (i == 50 && num == 2)
            return cur.devilSave51EffectType3;
        else if (i == 51 && num == 2)
            return cur.devilSave52EffectType3;
        else if (i == 52 && num == 2)
            return cur.devilSave53EffectType3;
        else if (i == 53 && num == 2)
            return cur.devilSave54EffectType3;
        else if (i == 54 && num == 2)
            return cur.devilSave55EffectType3;
        else if (i == 55 && num == 2)
            return cur.devilSave56EffectType3;
        else if (i == 56 && num == 2)
            return cur.devilSave57EffectType3;
        else if (i == 57 && num == 2)
            return cur.devilSave58EffectType3;
        else if (i == 58 && num == 2)
            return cur.devilSave59EffectType3;
        else if (i == 59 && num == 2)
            return cur.devilSave60EffectType3;
        else if (i == 60 && num == 2)
            return cur.devilSave61EffectType3;
        else if (i == 61 && num == 2)
            return cur.devilSave62EffectType3;
        else if (i == 62 && num == 2)
            return cur.devilSave63EffectType3;
        else if (i == 63 && num == 2)
            return cur.devilSave64EffectType3;
        else if (i == 64 && num == 2)
            return cur.devilSave65EffectType3;
        else if (i == 65 && num == 2)
            return cur.devilSave66EffectType3;
        else if (i == 66 && num == 2)
            return cur.devilSave67EffectType3;
        else if (i == 67 && num == 2)
            return cur.devilSave68EffectType3;
        else if (i == 68 && num == 2)
            return cur.devilSave69EffectType3;
        else if (i == 69 && num == 2)
            return cur.devilSave70EffectType3;
        else if (i == 70 && num == 2)
            return cur.devilSave71EffectType3;
        else if (i == 71 && num == 2)
            return cur.devilSave72EffectType3;
        else if (i == 72 && num == 2)
            return cur.devilSave73EffectType3;
        else if (i == 73 && num == 2)
            return cur.devilSave74EffectType3;
        else if (i == 74 && num == 2)
            return cur.devilSave75EffectType3;

        // This is the shared fallback for every pair of arguments that matched none of the 225
        // branches. Examples are `i` = 75, `i` = -1, `num` = 3, or a negative `num`. It returns 0
        // rather than throwing, so a loop that runs past the last slot quietly gets zeros. To add
        // a slot or an effect, add a branch to the matching chain above; without one, the new
        // field is never read and this 0 comes back instead.
        return 0;
    }
    /// <summary>
    /// Returns the type value of box `i` from `cur`, where `i` is zero-based and valid from 0 to
    /// 49. The field names count from 1, so `i` = 0 reads `devilBox1Type` and `i` = 49 reads
    /// `devilBox50Type`. The valid range is 50 boxes, smaller than the 75 save slots in the method
    /// above, so one index bound cannot serve both. This method takes no effect index, and every
    /// condition compares only `i`.
    /// </summary>
    public static int getDevilBoxType(int i)
    {
        // This is a single `if`/`else if` chain that ends in an `else`, so exactly one return runs
        // for any `i`. An index of 50 or more, or a negative one, reaches the final `else` and
        // returns 0. That 0 looks the same as a box whose stored type is 0. The branches are
        // tested in order, so `i` = 49 costs 50 comparisons before it returns.
        if (i == 0)
            return cur.devilBox1Type;
        else if (i == 1)
            return cur.devilBox2Type;
        else if (i == 2)
            return cur.devilBox3Type;
        else if (i == 3)
            return cur.devilBox4Type;
        else if (i == 4)
            return cur.devilBox5Type;
        else if (i == 5)
            return cur.devilBox6Type;
        else if (i == 6)
            return cur.devilBox7Type;
        else if (i == 7)
            return cur.devilBox8Type;
        else if (i == 8)
            return cur.devilBox9Type;
        else if (i == 9)
            return cur.devilBox10Type;
        else if (i == 10)
            return cur.devilBox11Type;
        else if (i == 11)
            return cur.devilBox12Type;
        else if (i == 12)
            return cur.devilBox13Type;
        else if (i == 13)
            return cur.devilBox14Type;
        else if (i == 14)
            return cur.devilBox15Type;
        else if (i == 15)
            return cur.devilBox16Type;
        else if (i == 16)
            return cur.devilBox17Type;
        else if (i == 17)
            return cur.devilBox18Type;
        else if (i == 18)
            return cur.devilBox19Type;
        else if (i == 19)
            return cur.devilBox20Type;
        else if (i == 20)
            return cur.devilBox21Type;
        else if (i == 21)
            return cur.devilBox22Type;
        else if (i == 22)
            return cur.devilBox23Type;
        else if (i == 23)
            return cur.devilBox24Type;
        else if (i == 24)
            return cur.devilBox25Type;
        else if (i == 25)
            return cur.devilBox26Type;
        else if (i == 26)
            return cur.devilBox27Type;
        else if (i == 27)
            return cur.devilBox28Type;
        else if (i == 28)
            return cur.devilBox29Type;
        else if (i == 29)
            return cur.devilBox30Type;
        else if (i == 30)
            return cur.devilBox31Type;
        else if (i == 31)
            return cur.devilBox32Type;
        else if (i == 32)
            return cur.devilBox33Type;
        else if (i == 33)
            return cur.devilBox34Type;
        else if (i == 34)
            return cur.devilBox35Type;
        else if (i == 35)
            return cur.devilBox36Type;
        else if (i == 36)
            return cur.devilBox37Type;
        else if (i == 37)
            return cur.devilBox38Type;
        else if (i == 38)
            return cur.devilBox39Type;
        else if (i == 39)
            return cur.devilBox40Type;
        else if (i == 40)
            return cur.devilBox41Type;
        else if (i == 41)
            return cur.devilBox42Type;
        else if (i == 42)
            return cur.devilBox43Type;
        else if (i == 43)
            return cur.devilBox44Type;
        else if (i == 44)
            return cur.devilBox45Type;
        else if (i == 45)
            return cur.devilBox46Type;
        else if (i == 46)
            return cur.devilBox47Type;
        else if (i == 47)
            return cur.devilBox48Type;
        else if (i == 48)
            return cur.devilBox49Type;
        else if (i == 49)
            return cur.devilBox50Type;
        else
            return 0;
    }

    /// <summary>
    /// Returns the grade value of box `i` from `cur`. It uses the same zero-based index rules and
    /// the same 0 to 49 range as `getDevilBoxType`, so a caller can pass one loop index to both
    /// methods and get the type and grade of the same box. For example, `i` = 7 reads
    /// `devilBox8Type` in one method and `devilBox8Grade` in this one. Adding a box means adding a
    /// branch in both methods; if only one gets it, that method returns the new field while the
    /// other returns 0 for the same index.
    /// </summary>
    public static int getDevilBoxGrade(int i)
    {
        // The index is mapped in the same way as in the type chain, `i` to `devilBox{i+1}Grade`,
        // with a closing `else` that returns 0 for any `i` outside 0 to 49. Because 0 is returned
        // on a miss, code that takes a grade of 0 as meaning "empty" treats out-of-range boxes and
        // empty boxes alike. The value is read fresh from `cur` on each call, so two calls around
        // a change to `cur` can return different grades for the same index.
        if (i == 0)
            return cur.devilBox1Grade;
        else if (i == 1)
            return cur.devilBox2Grade;
        else if (i == 2)
            return cur.devilBox3Grade;
        else if (i == 3)
            return cur.devilBox4Grade;
        else if (i == 4)
            return cur.devilBox5Grade;
        else if (i == 5)
            return cur.devilBox6Grade;
        else if (i == 6)
            return cur.devilBox7Grade;
        else if (i == 7)
            return cur.devilBox8Grade;
        else if (i == 8)
            return cur.devilBox9Grade;
        else if (i == 9)
            return cur.devilBox10Grade;
        else if (i == 10)
            return cur.devilBox11Grade;
        else if (i == 11)
            return cur.devilBox12Grade;
        else if (i == 12)
            return cur.devilBox13Grade;
        else if (i == 13)
            return cur.devilBox14Grade;
        else if (i == 14)
            return cur.devilBox15Grade;
        else if (i == 15)
            return cur.devilBox16Grade;
        else if (i == 16)
            return cur.devilBox17Grade;
        else if (i == 17)
            return cur.devilBox18Grade;
        else if (i == 18)
            return cur.devilBox19Grade;
        else if (i == 19)
            return cur.devilBox20Grade;
        else if (i == 20)
            return cur.devilBox21Grade;
        else if (i == 21)
            return cur.devilBox22Grade;
        else if (i == 22)
            return cur.devilBox23Grade;
        else if (i == 23)
            return cur.devilBox24Grade;
        else if (i == 24)
            return cur.devilBox25Grade;
        else if (i == 25)
            return cur.devilBox26Grade;
        else if (i == 26)
            return cur.devilBox27Grade;
        else if (i == 27)
            return cur.devilBox28Grade;
        else if (i == 28)
            return cur.devilBox29Grade;
        else if (i == 29)
            return cur.devilBox30Grade;
        else if (i == 30)
            return cur.devilBox31Grade;
        else if (i == 31)
            return cur.devilBox32Grade;
        else if (i == 32)
            return cur.devilBox33Grade;
        else if (i == 33)
            return cur.devilBox34Grade;
        else if (i == 34)
            return cur.devilBox35Grade;
        else if (i == 35)
            return cur.devilBox36Grade;
        else if (i == 36)
            return cur.devilBox37Grade;
        else if (i == 37)
            return cur.devilBox38Grade;
        else if (i == 38)
            return cur.devilBox39Grade;
        else if (i == 39)
            return cur.devilBox40Grade;
        else if (i == 40)
            return cur.devilBox41Grade;
        else if (i == 41)
            return cur.devilBox42Grade;
        else if (i == 42)
            return cur.devilBox43Grade;
        else if (i == 43)
            return cur.devilBox44Grade;
        else if (i == 44)
            return cur.devilBox45Grade;
        else if (i == 45)
            return cur.devilBox46Grade;
        else if (i == 46)
            return cur.devilBox47Grade;
        else if (i == 47)
            return cur.devilBox48Grade;
        else if (i == 48)
            return cur.devilBox49Grade;
        else if (i == 49)
            return cur.devilBox50Grade;
        else
            return 0;
    }
}
