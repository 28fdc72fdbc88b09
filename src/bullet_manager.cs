using UnityEngine;

/// <summary>
/// The damage of the gun in hand, which simple_bullet_mover hands to the enemy it hits.
/// </summary>
public class bullet_manager : MonoBehaviour
{
    public static bullet_manager Instance;
    public float bullet_damage_capacity;

    void Awake()
    {
        Instance = this;
    }
}
