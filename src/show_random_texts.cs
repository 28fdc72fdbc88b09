using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one entry of texts chosen at random when the object starts.
/// </summary>
public class show_random_texts : MonoBehaviour {
    public string[] texts;
    Text my_text;
    private int random_number;
	// Use this for initialization
	void Start () {
       

        if (gameObject.GetComponent<Text>() != null)
        {
            my_text = gameObject.GetComponent<Text>();
        }

        // The int version of Random.Range excludes the maximum, so the index always stays within
        // texts.
        random_number = Random.Range(0, texts.Length);

        my_text.text = texts[random_number];
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
