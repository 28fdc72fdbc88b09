using UnityEngine;

/// <summary>
/// A civilian's walk, which running_alert switches off; the walking itself is not in these files.
/// </summary>
public class receiver_walk : MonoBehaviour {
}
