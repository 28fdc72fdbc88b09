using UnityEngine;

/// <summary>
/// Shares the game's store page by opening a share address that carries it.
/// </summary>
public class Share : MonoBehaviour
{
    const string share_address = "https://www.facebook.com/sharer/sharer.php?u=";

    public void share_game()
    {
        Application.OpenURL(share_address + System.Uri.EscapeDataString(links.rate_us_link));
    }
}
