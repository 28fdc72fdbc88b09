/*
 * Keeps, in public static strings that any script can read without an instance, the addresses that
 * the menu's buttons open; Share.share_game escapes rate_us_link into its share address.
 */
using UnityEngine;

/// <summary>
/// The addresses that the menu buttons open.
/// </summary>
public class links : MonoBehaviour
{
    public static string rate_us_link = "https://play.google.com/store/apps/details?id=com.example.sniper";
    public static string more_games_link = "https://play.google.com/store/apps/developer?id=Example+Games";
    public static string more_games_link1 = "https://www.example.com/games";
    public static string privacy_link = "https://www.example.com/privacy";
    public static string fb_link = "https://www.facebook.com/example.games";
}
