using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches a button icon between two sprites based on the saved "Music" or "Sound" value. image_2
/// means "yes".
/// </summary>
public class sprite_switch : MonoBehaviour {
    public Sprite image_1;
    public Sprite image_2;
    public bool is_music_button;
    private Image image_com;
    SpriteRenderer spriteRenderer;
    void Start()

        {
            image_com = gameObject.GetComponent<Image>();
        if (PlayerPrefs.GetString("Music") == "yes")
        {
            image_com.sprite = image_2;
        }
        else
        {
            image_com.sprite = image_1;
        }
        // This check runs after the music check and replaces its result, so in Start the music
        // button's icon follows the music setting and any other icon the sound setting.
        if (PlayerPrefs.GetString(is_music_button ? "Music" : "Sound") == "yes")
        {
            image_com.sprite = image_2;
        }
        else
        {
            image_com.sprite = image_1;
        }
    }
    public void sprite_swap()
    {
        if (PlayerPrefs.GetString("Music") == "yes")
        {
            image_com.sprite = image_2;
        }
        else
        {
            image_com.sprite = image_1;
        }
    }
    public void sprite_swap2()
    {
        if (PlayerPrefs.GetString("Sound") == "yes")
        {
            image_com.sprite = image_2;
        }
        else
        {
            image_com.sprite = image_1;
        }
    }


}
