using UnityEngine;
using ArabicSupport;
using UnityEngine.UI;

/// <summary>
/// Sets the Text or Image on this object from the entry at language_number. Every object with this
/// script must have texts or textures long enough to index with every language number in use.
/// </summary>
public class language_changer : MonoBehaviour {

    public static int language_number = 0;

    //can be changed through inspector

    public string[] texts;
    public Sprite[] textures;
  

    Image my_image;
    Text my_text;

    void Awake()
    {
        if (!PlayerPrefs.HasKey("language_selected"))
        {
            // This default is written only the first time, so a language the player picked earlier
            // is kept.
            PlayerPrefs.SetInt("language_selected", 1);//default language is english which is at '1' location
        }

        language_number = PlayerPrefs.GetInt("language_selected");//get language number from prefs

        if (gameObject.GetComponent<Image>() != null)
        {
            my_image = gameObject.GetComponent<Image>();

        }

        if (gameObject.GetComponent<Text>() != null)
        {
            my_text = gameObject.GetComponent<Text>();

        }

    }

    void OnEnable()
    {


        if (my_text != null)
        {
            my_text.text = texts[language_number];//assigning the text accordingly
            // Index 5 is passed through ArabicFixer before it is shown, so the letters are shaped
            // and ordered for display.
            if (language_number == 5)
            {
                my_text.text = ArabicFixer.Fix(texts[language_number]);
            }
        }

        if (my_image != null)
        {
            my_image.sprite = textures[language_number];//assigning the texture to Image accordingly
        }

    }
    // Use this for initialization
    void Start() {

        if (my_text != null)
        {
            my_text.text = texts[language_number];//assigning the text accordingly
            if (language_number == 5)
            {
                my_text.text = ArabicFixer.Fix(texts[language_number]);
            }
        }

        if (my_image != null)
        {
            my_image.sprite = textures[language_number];//assigning the texture accordingly
        }
    }

    /// <summary>
    /// Call this after language_number changes so a label that is already visible picks up the new
    /// language.
    /// </summary>
    public void change_runtime()
    {
        if (my_text != null)
        {
            my_text.text = texts[language_number];
            if (language_number == 5)
            {
                my_text.text = ArabicFixer.Fix(texts[language_number]);
            }
        }

        if (my_image != null)
        {
            my_image.sprite = textures[language_number];

        }
    }

}
