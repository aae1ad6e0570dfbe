/*
 * Holds twenty achievement identifier strings in public static fields, so any script can read them
 * by class name without finding or creating an instance of this component.
 */
using UnityEngine;

/// <summary>
/// Deriving from MonoBehaviour lets it be attached to a GameObject, but no member here depends on
/// that.
/// </summary>
public class AchievementIds : MonoBehaviour {

    /// <summary>
    /// These fields are static and not readonly, so other code may reassign them at runtime, and
    /// Unity does not serialize static fields, so they cannot be set in the Inspector.
    /// </summary>
    public static string achievement_1 = "YOUR_ACHIEVEMENT_ID_1";
    public static string achievement_2 = "YOUR_ACHIEVEMENT_ID_2";
    public static string achievement_3 = "YOUR_ACHIEVEMENT_ID_3";
    public static string achievement_4 = "YOUR_ACHIEVEMENT_ID_4";
    public static string achievement_5 = "YOUR_ACHIEVEMENT_ID_5";
    public static string achievement_6 = "YOUR_ACHIEVEMENT_ID_6";
    public static string achievement_7 = "YOUR_ACHIEVEMENT_ID_7";
    public static string achievement_8 = "YOUR_ACHIEVEMENT_ID_8";
    public static string achievement_9 = "YOUR_ACHIEVEMENT_ID_9";
    public static string achievement_10 = "YOUR_ACHIEVEMENT_ID_10";
    public static string achievement_11 = "YOUR_ACHIEVEMENT_ID_11";
    public static string achievement_12 = "YOUR_ACHIEVEMENT_ID_12";
    public static string achievement_13 = "YOUR_ACHIEVEMENT_ID_13";
    public static string achievement_14 = "YOUR_ACHIEVEMENT_ID_14";
    public static string achievement_15 = "YOUR_ACHIEVEMENT_ID_15";
    public static string achievement_16 = "YOUR_ACHIEVEMENT_ID_16";
    public static string achievement_17 = "YOUR_ACHIEVEMENT_ID_17";
    public static string achievement_18 = "YOUR_ACHIEVEMENT_ID_18";
    public static string achievement_19 = "YOUR_ACHIEVEMENT_ID_19";
    public static string achievement_20 = "YOUR_ACHIEVEMENT_ID_20";
}
