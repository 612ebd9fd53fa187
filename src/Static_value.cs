/*
 * Static fields shared by every script without any instance of this component.
 */
using UnityEngine;

public class Static_value : MonoBehaviour
{
    public static int valueExp;
    public static int rewWatch;
    public static int TimesPlayed;
    public static bool Is4PlayerActive;
    
    public static int videoAds;
}
