/*
 * Links a slider to the saved look sensitivity, which is twice the slider value, and passes that
 * value to MouseLook.
 */
using UnityEngine;
using UnityEngine.UI;


public class sensitivity_value : MonoBehaviour {

    public Slider sen_slider;

    private void OnEnable()
    {
        set_value();
    }
    
    void Start () {
        set_value();
    }
    public void on_slider_change()
    {
        float sensitivity = sen_slider.value;
        sensitivity *= 2;
        // For example, slider 0.02 gives 0.04, which is clamped to 0.1, and set_value then moves
        // the slider to 0.05.
        sensitivity = Mathf.Clamp(sensitivity, 0.1f, 2.0f);

        PlayerPrefs.SetFloat("sen_value", sensitivity);
        set_value();
    }

    public void set_value()
    {
        float slider_value;
        if(!PlayerPrefs.HasKey("sen_value"))
        {
            // The first run stores 1.0, which matches the middle slider position.
            PlayerPrefs.SetFloat("sen_value",1.0f);
            slider_value = 0.5f;
        }
        else
        {
            slider_value = PlayerPrefs.GetFloat("sen_value");
            slider_value = slider_value / 2;
        }

        sen_slider.value = slider_value;
        MouseLook.sensitivity = slider_value * 2;
    }
}
