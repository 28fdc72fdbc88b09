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
    /// <summary>
    /// The slider range 0 to 1 becomes sensitivity 0.1 to 2. For example, 0.75 saves 1.5.
    /// </summary>
    public void on_slider_change()
    {
        float tmp = sen_slider.value;
        tmp *= 2;
        tmp = Mathf.Clamp(tmp, 0.1f, 2.0f);

        PlayerPrefs.SetFloat("sen_value", tmp);
        set_value();
    }

    public void set_value()
    {
        float tmp;
        if(!PlayerPrefs.HasKey("sen_value"))
        {
            PlayerPrefs.SetFloat("sen_value",1.0f);
            tmp = 0.5f;
        }
        else
        {
            tmp = PlayerPrefs.GetFloat("sen_value");
            tmp = tmp / 2;
        }

        sen_slider.value = tmp;
        // MouseLook gets the saved value, which is twice the slider position.
        MouseLook.sensitivity = tmp * 2;
    }
}
