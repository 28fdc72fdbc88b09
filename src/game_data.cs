using UnityEngine;

/// <summary>
/// On the gun: the zoom that the zoom dial sets, which narrows the main camera's view.
/// </summary>
public class game_data : MonoBehaviour
{
    public static game_data Instance;
    /// <summary>
    /// 0 to below 1; test.cs shows it times ten, so 0.4 reads "4X".
    /// </summary>
    public float zoom;
    public float widest_view = 60f;
    public float narrowest_view = 10f;

    void Awake()
    {
        Instance = this;
    }

    public void fov_radial_slider_value(float value)
    {
        // Values outside 0 to below 100 are dropped, as radial_slider_zoom.value_change drops them.
        if (value >= 100 || value < 0)
        {
            return;
        }
        zoom = value / 100;
        // A straight line from widest_view at zoom 0 towards narrowest_view at zoom 1.
        Camera.main.fieldOfView = widest_view - (widest_view - narrowest_view) * zoom;
    }
}
