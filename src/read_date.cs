using UnityEngine;

public class read_date : MonoBehaviour
{
    /// <summary>
    /// False in a store build; main_menu_1 shows the dev ad only when it is true.
    /// </summary>
    public static bool dev_release = false;
}
