/*
 * Serves fixed lookup tables keyed by underscore-separated id strings such as "101_002_002". Each
 * public method switches on the id and builds a new result on every call. An id with no entry
 * gives null, -1 or an empty list, depending on the method. The private GetModelAllInfo table is
 * read only through GetModelAllInitInfo and GetModelAllNonInitInfo, which split its entries by
 * type, so each entry lands in exactly one of the two lists. The methods read no instance state,
 * so every Constant instance answers the same way and no call order is needed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The class has no instance fields, so creating a Constant just to call its lookups costs nothing
/// beyond the allocation. Every switch below matches ids by exact, case-sensitive string
/// comparison, so an id with extra spaces or different casing falls through to the default result.
/// </summary>
public class Constant
{

    //model info start
    public const string HIDE_AND_SHOW = "HIDE_AND_SHOW";//anoter mean is INIT
    /// <summary>
    /// GetModelAllNonInitInfo selects entries whose type compares equal to this string. The two
    /// constants must stay distinct, or an entry would be picked up by both filters.
    /// </summary>
    public const string SHOW_AND_HIDE = "SHOW_AND_HIDE";//anothe mean is NON INIT

    /// <summary>
    /// Static, so one value is shared by every instance and every caller. It stays null until some
    /// other code assigns it, and no method in this class reads it.
    /// </summary>
    public static string GameObjectID;
    /// <summary>
    /// Shared static value, null until assigned elsewhere, and not consulted by any lookup here.
    /// </summary>
    public static string GameObjectHeaderColor;
    /// <summary>
    /// Shared static value, null until assigned elsewhere, and not consulted by any lookup here.
    /// </summary>
    public static string GameObjectHeaderImage;

    /// <summary>
    /// Returns 120 for the two listed ids and -1 for any other id, including null. A caller must
    /// check for -1 before using the result as a frame count or index. Both ids here also have
    /// entries in GetModelFrameInfo and GetModelAllInfo, so adding an id here without those entries
    /// would give an id with a secondary frame but no frame info.
    /// </summary>
    public int GetModelSecondaryFrame(string boneId)
    {
        switch (boneId)
        {
            case "201_004_001":
                return 120;
            case "101_010_001":
                return 120;
            // -1 is the only sentinel, since every matched case returns a positive value.
            default:
                return -1;
        }
    }

    /// <summary>
    /// Private source table for the two filter methods below. Each matched case allocates a new
    /// array with new ModelAdditionalInfo objects, so two calls for the same id never share
    /// entries. Each entry is built from a type constant, a name and a number, passed to the
    /// ModelAdditionalInfo constructor in that order. An unmatched id returns null, which both
    /// callers turn into an empty list.
    /// </summary>
    private ModelAdditionalInfo[] GetModelAllInfo(string boneId)
    {
        // Starts as null so that an id matching no case falls straight through to the final return
        // and yields null.
        ModelAdditionalInfo[] ma = null;
        // Within each case the array length must equal the number of slots filled. Too small a
        // length throws IndexOutOfRangeException while the table is built. Too large a length
        // leaves null slots, and the filter loops then throw NullReferenceException when they call
        // GetModelType on them.
        switch (boneId)
        {
            // Six entries, all HIDE_AND_SHOW, so GetModelAllNonInitInfo returns an empty list for
            // this id.
            case "101_001_001":
                ma = new ModelAdditionalInfo[6];
                ma[0] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text01", 195);
                ma[1] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text02", 195);
                ma[2] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text03", 195);
                ma[3] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi01", 195);
                ma[4] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi02", 195);
                ma[5] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi03", 195);
                break;
            // A single SHOW_AND_HIDE entry, so GetModelAllInitInfo returns an empty list here
            // while the non-init list holds one item.
            case "101_002_001":
                ma = new ModelAdditionalInfo[1];
                ma[0] = new ModelAdditionalInfo(SHOW_AND_HIDE, "ball_From_1_to_30", 30);
                break;
            // Mixed case: GetModelAllInitInfo returns Text01 and Yajirushi01, in that order, and
            // GetModelAllNonInitInfo returns only bat_From_1_to_30.
            case "101_002_002":
                ma = new ModelAdditionalInfo[3];
                ma[0] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text01", 180);
                ma[1] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi01", 180);
                ma[2] = new ModelAdditionalInfo(SHOW_AND_HIDE, "bat_From_1_to_30", 30);
                break;
            case "101_002_003":
                ma = new ModelAdditionalInfo[5];
                ma[0] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text01", 285);
                ma[1] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text02", 285);
                ma[2] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi01", 285);
                ma[3] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi02", 285);
                ma[4] = new ModelAdditionalInfo(SHOW_AND_HIDE, "Bat_From_1_to_30", 30);
                break;
            // All three entries are SHOW_AND_HIDE, so this id contributes nothing to the init
            // list.
            case "101_002_004":
                ma = new ModelAdditionalInfo[3];
                ma[0] = new ModelAdditionalInfo(SHOW_AND_HIDE, "Sakotsu", 330);
                ma[1] = new ModelAdditionalInfo(SHOW_AND_HIDE, "kyoukotsu", 330);
                ma[2] = new ModelAdditionalInfo(SHOW_AND_HIDE, "Jyouwankotsu", 330);
                break;
            case "101_003_001":
                ma = new ModelAdditionalInfo[3];
                ma[0] = new ModelAdditionalInfo(SHOW_AND_HIDE, "Shakukotsu", 160);
                ma[1] = new ModelAdditionalInfo(SHOW_AND_HIDE, "Toukotsu", 160);
                ma[2] = new ModelAdditionalInfo(SHOW_AND_HIDE, "Te_bone", 160);
                break;
            case "101_003_002":
                ma = new ModelAdditionalInfo[3];
                ma[0] = new ModelAdditionalInfo(SHOW_AND_HIDE, "Shakukotsu", 180);
                ma[1] = new ModelAdditionalInfo(SHOW_AND_HIDE, "Toukotsu", 180);
                ma[2] = new ModelAdditionalInfo(SHOW_AND_HIDE, "Te_bone", 180);
                break;
            // Thirteen slots, indexes 0 to 12. Twelve HIDE_AND_SHOW entries go to the init list in
            // array order, and the last entry is the only non-init item.
            case "101_004_001":
                ma = new ModelAdditionalInfo[13];
                ma[0] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text01", 210);
                ma[1] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text02", 210);
                ma[2] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text03", 210);
                ma[3] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text04", 210);
                ma[4] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text05", 210);
                ma[5] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text06", 210);
                ma[6] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi01", 210);
                ma[7] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi02", 210);
                ma[8] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi03", 210);
                ma[9] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi04", 210);
                ma[10] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi05", 210);
                ma[11] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi06", 210);
                ma[12] = new ModelAdditionalInfo(SHOW_AND_HIDE, "Bat_From_1_to_30", 30);
                break;
            // Nine slots. The first eight are HIDE_AND_SHOW and share the number 210, and the
            // final SHOW_AND_HIDE entry carries 30.
            case "101_004_002":
                ma = new ModelAdditionalInfo[9];
                ma[0] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text01", 210);
                ma[1] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text02", 210);
                ma[2] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text03", 210);
                ma[3] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text04", 210);
                ma[4] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi01", 210);
                ma[5] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi02", 210);
                ma[6] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi03", 210);
                ma[7] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi04", 210);
                ma[8] = new ModelAdditionalInfo(SHOW_AND_HIDE, "Bat_From_1_to_30", 30);
                break;
            // Only HIDE_AND_SHOW entries, so the non-init list for this id is empty even though
            // the id is known.
            case "101_005_004":
                ma = new ModelAdditionalInfo[2];
                ma[0] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text01", 185);
                ma[1] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi01", 185);
                break;
            case "102_004_001":
                ma = new ModelAdditionalInfo[1];
                ma[0] = new ModelAdditionalInfo(SHOW_AND_HIDE, "Te_bone", 240);
                break;
            case "201_003_001":
                ma = new ModelAdditionalInfo[1];
                ma[0] = new ModelAdditionalInfo(HIDE_AND_SHOW, "L_ashi", 360);
                break;
            case "201_008_001":
                ma = new ModelAdditionalInfo[1];
                ma[0] = new ModelAdditionalInfo(SHOW_AND_HIDE, "Bat_From_1_to_30", 30);
                break;
            case "201_015_001":
                ma = new ModelAdditionalInfo[2];
                ma[0] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text01", 120);
                ma[1] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi01", 120);
                break;
            case "201_005_001":
                ma = new ModelAdditionalInfo[6];
                ma[0] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text01", 345);
                ma[1] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text02", 345);
                ma[2] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text03", 345);
                ma[3] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi01", 345);
                ma[4] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi02", 345);
                ma[5] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi03", 345);
                break;
            // This id also gets 120 from GetModelSecondaryFrame, and its array is split eight init
            // entries to one non-init entry.
            case "201_004_001":
                ma = new ModelAdditionalInfo[9];
                ma[0] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text01", 180);
                ma[1] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text02", 180);
                ma[2] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text03", 180);
                ma[3] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text04", 180);
                ma[4] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi01", 180);
                ma[5] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi02", 180);
                ma[6] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi03", 180);
                ma[7] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi04", 180);
                ma[8] = new ModelAdditionalInfo(SHOW_AND_HIDE, "Bat_From_1_to_30", 30);
                break;
            case "202_001_001":
                ma = new ModelAdditionalInfo[1];
                ma[0] = new ModelAdditionalInfo(SHOW_AND_HIDE, "kabe_From_1_to_90", 90);
                break;
            case "202_003_001":
                ma = new ModelAdditionalInfo[1];
                ma[0] = new ModelAdditionalInfo(SHOW_AND_HIDE, "shougaibutsu_From_1_to_90", 90);
                break;
            // Shares its id with the other GetModelSecondaryFrame hit. All six entries are
            // HIDE_AND_SHOW.
            case "101_010_001":
                ma = new ModelAdditionalInfo[6];
                ma[0] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text01", 185);
                ma[1] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text02", 185);
                ma[2] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Text03", 185);
                ma[3] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi01", 185);
                ma[4] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi02", 185);
                ma[5] = new ModelAdditionalInfo(HIDE_AND_SHOW, "Yajirushi03", 185);
                break;
            // One non-init entry. This id also appears in GetModelFrameInfo and
            // GetNonHideModelInfo, so it has an entry in every table except
            // GetModelSecondaryFrame.
            case "101_010_002":
                ma = new ModelAdditionalInfo[1];
                ma[0] = new ModelAdditionalInfo(SHOW_AND_HIDE, "kabe1", 30);
                break;
            case "101_013_001":
                ma = new ModelAdditionalInfo[1];
                ma[0] = new ModelAdditionalInfo(SHOW_AND_HIDE, "ball_From_1_to_131", 130);
                break;
            case "102_003_003":
                ma = new ModelAdditionalInfo[1];
                ma[0] = new ModelAdditionalInfo(SHOW_AND_HIDE, "kabe_From_1_to_90", 90);
                break;
        }
        // Returns the array built by the matched case, or null when no case matched. Neither
        // caller passes the null on.
        return ma;
    }

    /// <summary>
    /// Returns a new ModelFrameInfo for each matched id and null for any other, so callers must
    /// test for null before using the result. Every id listed in GetModelAllInfo also has an entry
    /// here. The first constructor argument is 30 for every id except 102_003_001, which passes 24.
    /// </summary>
    public ModelFrameInfo GetModelFrameInfo(string boneId)
    {
        switch (boneId)
        {
            case "101_001_001": return new ModelFrameInfo(30, 12.467);
            case "101_002_001": return new ModelFrameInfo(30, 8.633);
            case "101_002_002": return new ModelFrameInfo(30, 7.967);
            case "101_002_003": return new ModelFrameInfo(30, 11.467);
            case "101_002_004": return new ModelFrameInfo(30, 12.967);
            case "101_003_001": return new ModelFrameInfo(30, 9.300);
            case "101_003_002": return new ModelFrameInfo(30, 9.967);
            case "101_004_001": return new ModelFrameInfo(30, 8.967);
            case "101_004_002": return new ModelFrameInfo(30, 8.967);
            case "101_005_001": return new ModelFrameInfo(30, 12.633);
            case "101_005_002": return new ModelFrameInfo(30, 7.633);
            case "101_005_003": return new ModelFrameInfo(30, 7.800);
            case "101_005_004": return new ModelFrameInfo(30, 8.300);
            case "101_006_001": return new ModelFrameInfo(30, 7.633);
            case "101_007_001": return new ModelFrameInfo(30, 9.967);
            case "101_008_001": return new ModelFrameInfo(30, 8.867);
            case "101_008_002": return new ModelFrameInfo(30, 6.967);
            case "102_001_001": return new ModelFrameInfo(30, 10.967);
            // The only entry whose first argument differs from the others, so code that assumes
            // one shared first value across ids would mishandle this id.
            case "102_003_001": return new ModelFrameInfo(24, 11.208);
            case "102_003_003": return new ModelFrameInfo(30, 4.967);
            case "102_004_001": return new ModelFrameInfo(30, 11.967);
            case "201_004_001": return new ModelFrameInfo(30, 7.967);
            case "201_004_002": return new ModelFrameInfo(30, 8.967);
            case "201_003_001": return new ModelFrameInfo(30, 15.967);
            case "201_005_001": return new ModelFrameInfo(30, 13.467);
            case "201_006_001": return new ModelFrameInfo(30, 6.967);
            case "201_007_001": return new ModelFrameInfo(30, 5.300);
            case "201_008_001": return new ModelFrameInfo(30, 3.967);
            case "201_008_002": return new ModelFrameInfo(30, 6.967);
            case "201_010_001": return new ModelFrameInfo(30, 7.967);
            case "201_011_001": return new ModelFrameInfo(30, 4.633);
            case "201_015_001": return new ModelFrameInfo(30, 5.967);
            case "202_001_001": return new ModelFrameInfo(30, 8.967);
            case "202_002_001": return new ModelFrameInfo(30, 7.967);
            case "202_003_001": return new ModelFrameInfo(30, 5.967);
            case "101_010_001": return new ModelFrameInfo(30, 12.633);
            case "101_010_002": return new ModelFrameInfo(30, 9.300);
            case "101_013_001": return new ModelFrameInfo(30, 10.633);
            // No exception is thrown for an unknown id. The null result is the caller's signal
            // that the id has no entry.
            default: return null;
        }
    }

    /// <summary>
    /// Returns a new string array of one to six names for a matched id and null otherwise. Every id
    /// that has a GetModelFrameInfo entry also has one here, but many ids here have no frame info.
    /// Several ids return arrays with identical contents, yet each call still allocates a separate
    /// array, so a caller changing one result does not affect later calls.
    /// </summary>
    public string[] GetNonHideModelInfo(string boneId)
    {
        switch (boneId)
        {
            // Names are returned exactly as written, including case and suffixes. Any comparison a
            // caller makes against them must match that spelling exactly.
            case "101_001_001":
                return new string[] { "Sakotsu_kini_From_15_to_165", "Sakotsu_Eni_From_15_to_165" };
            case "101_001_002":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_001_003":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_002_001":
                return new string[] { "Kenkoukotsu_kini_From_30_to_150", "Kenkoukotsu_eni" };
            case "101_002_002":
                return new string[] { "Kenkou_kini_From_30_to_150", "Kenkou_eni_From_32_to_150" };
            case "101_002_003":
                return new string[] { "Kenkoukotsu_From_30_to_150", "Kenkoukotsu_Eni_From_30_to_255" };
            case "101_002_004":
                return new string[] { "Kenkoukotsu_Kini", "Kenkoukotsu_Eni_From_15_to_130" };
            case "101_002_005":
                return new string[] { "polySurface3", "polySurface4" };
            case "101_002_006":
                return new string[] { "polySurface3", "polySurface4" };
            case "101_002_007":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_002_008":
                return new string[] { "sakotsu", "kenkoukotsu1", "kenkoukotsu2" };
            case "101_003_001":
                return new string[] { "Jyouwankotsu_Kini_From_70_to_130", "Jyouwan_Eni" };
            case "101_003_002":
                return new string[] { "Jyouwankotsu_Kini_From_110_to_150", "Jyouwankotsu_Eni" };
            // Single-name array, the shortest result this method gives for a matched id.
            case "101_003_003":
                return new string[] { "polySurface10" };
            case "101_003_004":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_003_005":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_003_006":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_004_001":
                return new string[] { "Jyouwan_Kini", "Jyouwan_Eni" };
            case "101_004_002":
                return new string[] { "Jyouwan_Kini_From_30_to_180", "Jyouwan_Eni_From_30_to_155" };
            case "101_004_003":
                return new string[] { "jyouwankotsu_kini", "jyouwankotsu_eni" };
            case "101_005_001":
                return new string[] { "Jyouwankotsu_kini_From_1_to_320", "Jyouwankotsu_Eni" };
            case "101_005_002":
                return new string[] { "Jyouwankotsu_kini", "Jyouwankotsu_eni_From_92_to_117" };
            case "101_005_003":
                return new string[] { "Jyouwankotsu_kini_From_53_to_165", "Jyouwan_eni_From_115_to_175" };
            case "101_005_004":
                return new string[] { "Jyouwan_kini", "Jyouwan_eni_From_80_to_153" };
            case "101_005_005":
                return new string[] { "jyouwankotsu_kini", "jyouwankotsu_eni" };
            case "101_005_006":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_005_007":
                return new string[] { "jyouwankotsu_kini", "jyouwankotsu_eni" };
            case "101_005_008":
                return new string[] { "polySurface2", "polySurface3" };
            case "101_005_009":
                return new string[] { "polySurface4", "polySurface5" };
            case "101_005_010":
                return new string[] { "polySurface5", "polySurface7", "polySurface8" };
            case "101_006_001":
                return new string[] { "pasted__R_toukotu2", "Toukotsu_eni" };
            case "101_006_002":
                return new string[] { "polySurface4", "polySurface3" };
            case "101_006_003":
                return new string[] { "shakukotsu_eni", "shakukotsu_kini" };
            // This id and the next return the same three names, but the first two appear in
            // swapped order, so code that reads by index sees different names at positions 0 and
            // 1.
            case "101_007_001":
                return new string[] { "Shakukotsu_eni", "Shakukotsu_kin", "Toukotsu" };
            case "101_007_002":
                return new string[] { "Shakukotsu_kin", "Shakukotsu_eni", "Toukotsu" };
            case "101_007_003":
                return new string[] { "toukotsu_kini", "toukotsu_eni", "shakukotsu_kini", "shakukotsu_eni" };
            case "101_007_004":
                return new string[] { "polySurface4", "polySurface3", "polySurface2", "polySurface1" };
            case "101_007_005":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_007_006":
                return new string[] { "polySurface2", "polySurface1" };
            case "101_007_007":
                return new string[] { "polySurface2", "polySurface1" };
            case "101_007_008":
                return new string[] { "polySurface2", "polySurface1" };
            case "101_008_001":
                return new string[] { "toukotsu_eni_From_90_to_205", "toukotsu_kini02" };
            case "101_008_002":
                return new string[] { "Toukotsu_eni_From_114_to_150", "Toukotsu_kini_From_114_to_150" };
            case "101_008_003":
                return new string[] { "toukotsu_kini", "toukotsu_eni" };
            case "101_008_004":
                return new string[] { "toukotsu_kini", "toukotsu_eni" };
            case "101_008_005":
                return new string[] { "polySurface2", "polySurface1" };
            case "101_009_001":
                return new string[] { "shujyoukotsu_eni_From_76_to_150", "shujyoukotsu_kini" };
            case "101_009_002":
                return new string[] { "yuukoukotsu_eni", "yuukoukotsu_kini" };
            case "101_009_003":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_009_004":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_009_005":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_009_006":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_009_007":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_009_008":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_010_001":
                return new string[] { "chushukotsu_kini", "chushukotsu" };
            case "101_010_002":
                return new string[] { "yubi4_1_kini", "yubi4_1_eni_From_30_to_216" };
            case "101_010_003":
                return new string[] { "polySurface1", "polySurface2", "polySurface3" };
            case "101_010_004":
                return new string[] { "chushukotsu_kini", "chushukotsu_eni" };
            case "101_011_001":
                return new string[] { "Kisetsu_eni", "Kisetsu_kini" };
            case "101_011_002":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_012_001":
                return new string[] { "chusetsukotsu_kini", "chusetsukotsu_eni" };
            case "101_012_002":
                return new string[] { "chusetsukotsu_kini", "chusetsukotsu_eni" };
            case "101_013_001":
                return new string[] { "kini_From_132_to_158", "Eni_From_130_to_258" };
            case "101_013_002":
                return new string[] { "polySurface1", "polySurface2" };
            case "101_013_003":
                return new string[] { "polySurface1", "polySurface2" };
            case "102_001_001":
                return new string[] { "sakotsu", "kenkoukotsu" };
            case "102_002_001":
                return new string[] { "kyoukotu", "R_sakotu" };
            case "102_002_002":
                return new string[] { "kyoukotu", "R_sakotu" };
            case "102_003_001":
                return new string[] { "jyouwankotsu", "kenkoukotsu" };
            case "102_003_002":
                return new string[] { "jyouwankotsu", "kenkoukotsu" };
            case "102_003_003":
                return new string[] { "jyouwankotsu", "kenkoukotsu" };
            case "102_003_004":
                return new string[] { "jyouwankotsu", "kenkoukotsu" };
            case "102_003_005":
                return new string[] { "jyouwankotsu", "kenkoukotsu" };
            case "102_003_006":
                return new string[] { "jyouwankotsu", "kenkoukotsu" };
            case "102_004_001":
                return new string[] { "R_jyouwankotu", "Toukotsu", "Shakukotsu" };
            case "102_004_002":
                return new string[] { "R_jyouwankotu", "R_shakukotu", "R_toukotu" };
            case "102_004_003":
                return new string[] { "R_jyouwankotu", "R_shakukotu", "R_toukotu" };
            case "102_004_004":
                return new string[] { "R_jyouwankotu", "R_shakukotu", "R_toukotu" };
            case "102_004_005":
                return new string[] { "R_jyouwankotu", "R_shakukotu", "R_toukotu" };
            case "102_004_006":
                return new string[] { "R_jyouwankotu", "R_shakukotu", "R_toukotu" };
            case "102_005_001":
                return new string[] { "R_toukotu", "R_shakukotu" };
            case "102_005_002":
                return new string[] { "R_shakukotu1", "R_toukotu" };
            case "102_006_001":
                return new string[] { "polySurface04", "polySurface72" };
            case "102_006_002":
                return new string[] { "polySurface70", "polySurface03" };
            case "102_007_001":
                return new string[] { "polySurface69", "polySurface48" };
            case "102_007_002":
                return new string[] { "polySurface69", "polySurface48" };
            case "201_001_001":
                return new string[] { "kankotsu_eni", "kankotsu_kini" };
            case "201_001_002":
                return new string[] { "chikotsu_kini", "chikotsu_eni" };
            case "201_001_003":
                return new string[] { "zakotsu_kini", "zakotsu_eni" };
            case "201_001_004":
                return new string[] { "senkotsu_kini", "senkotsu_eni" };
            case "201_001_005":
                return new string[] { "bikotsu_kini", "bikotsu_eni" };
            case "201_001_006":
                return new string[] { "kankotsu_kini", "kankotsu_eni" };
            case "201_001_007":
                return new string[] { "kankotsu_kini", "kankotsu_eni" };
            case "201_001_008":
                return new string[] { "kankotsu_kini", "kankotsu_eni" };
            case "201_001_009":
                return new string[] { "kankotsu_kini", "kankotsu_kini", "kankotsu_eni" };
            case "201_002_001":
                return new string[] { "polySurface12", "polySurface13" };
            case "201_003_001":
                return new string[] { "daitaikotsu_eni_From_180_to_300", "daitaikotsu_kini_From_120_to_180" };
            case "201_003_002":
                return new string[] { "daitaikotsu_eni", "daitaikotsu_kini" };
            case "201_003_003":
                return new string[] { "polySurface1", "polySurface2" };
            case "201_003_004":
                return new string[] { "polySurface1", "polySurface2" };
            case "201_003_005":
                return new string[] { "polySurface1", "polySurface2" };
            case "201_003_006":
                return new string[] { "polySurface1", "polySurface2" };
            case "201_004_001":
                return new string[] { "daitaikotsu_kini_From_120_to_180", "daitaikotsu_eni_From_120_to_180" };
            case "201_004_002":
                return new string[] { "daitaikotau_kini", "daitaikotsu_eni" };
            case "201_004_003":
                return new string[] { "daitaikotsu_kini", "daitaikotsu_eni" };
            case "201_005_001":
                return new string[] { "daitaikotsu_kini_From_224_to_345", "daitaikotsu_eni_From_105_to_345" };
            case "201_005_002":
                return new string[] { "polySurface4", "polySurface5" };
            case "201_005_003":
                return new string[] { "polySurface3", "polySurface4" };
            case "201_005_004":
                return new string[] { "polySurface3", "polySurface4" };
            case "201_006_001":
                return new string[] { "shitugaikotsu_eni_From_120_to_150", "shitugaikotsu_kini_From_120_to_150" };
            case "201_006_002":
                return new string[] { "shitsugaikotsu_eni", "shitsugaikotsu_kini" };
            case "201_007_001":
                return new string[] { "Keikotsu_eni", "Keikotsu_kini_From_36_to_100" };
            case "201_007_002":
                return new string[] { "polySurface2", "polySurface1" };
            case "201_007_003":
                return new string[] { "polySurface6", "polySurface8", "polySurface9" };
            case "201_007_004":
                return new string[] { "polySurface3", "polySurface4" };
            // Four names for one id. Callers should iterate the array rather than assume a pair.
            case "201_008_001":
                return new string[] { "Keikotsu_kini_From_30_to_60", "Hikotsu_kini_From_30_to_60", "Hikotsu_eni_From_30_to_60", "Keikotsu_eni_From_30_to_60" };
            case "201_008_002":
                return new string[] { "keikotsu_kini_From_60_to_110", "keikotsu_eni_From_60_to_70", "hikotsu_eni", "hikotsu_kini_From_70_to_130" };
            case "201_009_001":
                return new string[] { "polySurface1", "polySurface2", "polySurface3", "polySurface4" };
            case "201_009_002":
                return new string[] { "polySurface1", "polySurface2", "polySurface3", "polySurface4" };
            case "201_009_003":
                return new string[] { "polySurface1", "polySurface2", "polySurface3", "polySurface4" };
            case "201_009_004":
                return new string[] { "polySurface1", "polySurface2", "polySurface3", "polySurface4" };
            case "201_010_001":
                return new string[] { "kyokotsu_eni", "kyokotsu_kini_From_60_to_180" };
            case "201_010_002":
                return new string[] { "polySurface1", "polySurface2" };
            case "201_010_003":
                return new string[] { "polySurface1", "polySurface2" };
            case "201_011_001":
                return new string[] { "shoukotsu_eni", "shoukotsu_kini_From_20_to_79" };
            case "201_011_002":
                return new string[] { "polySurface1", "polySurface2" };
            case "201_011_003":
                return new string[] { "polySurface5", "polySurface6" };
            case "201_012_001":
                return new string[] { "polySurface1", "polySurface2" };
            case "201_012_002":
                return new string[] { "polySurface1", "polySurface2" };
            case "201_012_003":
                return new string[] { "polySurface1", "polySurface2" };
            case "201_013_001":
                return new string[] { "polySurface1", "polySurface2" };
            // Six names, the longest array any case returns.
            case "201_014_001":
                return new string[] { "polySurface1", "polySurface2", "polySurface3", "polySurface4", "polySurface5", "polySurface6" };
            case "201_015_001":
                return new string[] { "yubi_eni_From_105_to_120", "yubi_kini" };
            case "201_015_002":
                return new string[] { "chusokukotsu_kini", "chusokukotsu_eni" };
            case "201_016_001":
                return new string[] { "kisetsukotsu_kini", "kisetsukotsu_eni" };
            case "202_001_001":
                return new string[] { "kotsuban01", "daitaikotsu" };
            case "202_001_002":
                return new string[] { "daitaikotsu", "kankotsu" };
            case "202_001_003":
                return new string[] { "kotsuban01", "daitaikotsu" };
            case "202_001_004":
                return new string[] { "daitaikotsu", "kankotsu" };
            case "202_002_001":
                return new string[] { "Shitsugaikotsu", "daitaikotsu_From_120_to_180" };
            case "202_002_002":
                return new string[] { "Shitsugaikotsu", "daitaikotsu" };
            case "202_002_003":
                return new string[] { "Shitsugaikotsu", "daitaikotsu" };
            case "202_002_004":
                return new string[] { "daitaikotsu", "shitsugaikotsu" };
            case "202_003_001":
                return new string[] { "daitaikotsu_From_30_to_120", "polySurface1" };
            case "202_003_002":
                return new string[] { "daitaikotsu_From_30_to_120", "polySurface1" };
            case "202_003_003":
                return new string[] { "daitaikotsu_From_30_to_120", "polySurface1" };
            case "202_003_004":
                return new string[] { "daitaikotsu_From_30_to_120", "polySurface1" };
            case "202_003_005":
                return new string[] { "daitaikotsu_From_30_to_120", "polySurface1" };
            case "202_003_006":
                return new string[] { "daitaikotsu_From_30_to_120", "polySurface1" };
            case "202_004_001":
                return new string[] { "polySurface1", "polySurface2" };
            case "202_004_002":
                return new string[] { "polySurface1", "polySurface2", "polySurface3", "polySurface4", "polySurface5" };
            case "202_004_003":
                return new string[] { "R_Tibia", "polySurface2" };
            case "202_004_004":
                return new string[] { "polySurface1", "polySurface2", "polySurface3" };
            case "202_004_005":
                return new string[] { "R_Tibia", "polySurface2" };
            case "202_005_001":
                return new string[] { "polySurface2", "polySurface3", "polySurface4", "polySurface8" };
            case "202_005_002":
                return new string[] { "R_Talus", "R_Calcaneus", "R_Navicular" };
            case "202_005_003":
                return new string[] { "R_Talus", "R_Calcaneus", "R_Cuboid", "R_Navicular" };
            case "202_006_001":
                return new string[] { "polySurface2", "polySurface3" };
            case "202_006_002":
                return new string[] { "polySurface1", "polySurface2" };
            case "202_007_001":
                return new string[] { "chusokukotsu", "kisetsukotsu" };
            // null, not an empty array, marks an unknown id, so a caller iterating the result must
            // check for null first.
            default: return null;
        }
    }

    /// <summary>
    /// Builds the init list for an id by keeping the entries whose type equals HIDE_AND_SHOW. For
    /// "101_002_002" the private table gives three entries, and this returns Text01 and
    /// Yajirushi01. The result is never null: an unknown id, or one with only SHOW_AND_HIDE entries
    /// such as "101_002_001", gives an empty list.
    /// </summary>
    public List<ModelAdditionalInfo> GetModelAllInitInfo(string boneId)
    {
        // Rebuilds the table on each call, so calling both filter methods for one id creates two
        // separate sets of entry objects.
        ModelAdditionalInfo[] ma = GetModelAllInfo(boneId);
        // The list is created before the null check, which guarantees a non-null return even when
        // the id is unknown.
        List<ModelAdditionalInfo> mad = new List<ModelAdditionalInfo>();
        if (ma != null)
        {
            // foreach walks the array from index 0 upward, so the list keeps the order in which
            // entries were written in the table.
            foreach (ModelAdditionalInfo mb in ma)
            {
                // Equals on strings here is ordinal and case-sensitive, so only an exact copy of
                // the constant's text matches.
                if (mb.GetModelType().Equals(Constant.HIDE_AND_SHOW))
                {
                    mad.Add(mb);
                }
            }
        }
        return mad;
    }

    /// <summary>
    /// Mirror of GetModelAllInitInfo that keeps the SHOW_AND_HIDE entries instead. For
    /// "101_004_001" it returns just Bat_From_1_to_30, and for "101_005_004" it returns an empty
    /// list. Because the table uses only the two constants, the two methods' lists for any id
    /// together hold every entry of that id exactly once.
    /// </summary>
    public List<ModelAdditionalInfo> GetModelAllNonInitInfo(string boneId)
    {
        // A fresh array every call, independent of any list GetModelAllInitInfo returned earlier.
        ModelAdditionalInfo[] ma = GetModelAllInfo(boneId);
        // Created up front so that an unknown id yields an empty list rather than null.
        List<ModelAdditionalInfo> mad = new List<ModelAdditionalInfo>();
        if (ma != null)
        {
            foreach (ModelAdditionalInfo mb in ma)
            {
                // Ordinal comparison against the second constant. An entry typed with the first
                // constant is skipped here and picked up by the other method.
                if (mb.GetModelType().Equals(Constant.SHOW_AND_HIDE))
                {
                    mad.Add(mb);
                }
            }
        }
        // Order matches the table's array order, with the init entries removed.
        return mad;
    }
}
