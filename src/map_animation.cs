using UnityEngine;

/// <summary>
/// Holds the level picked in the level select, for the scenes loaded after it.
/// </summary>
public class map_animation : MonoBehaviour {

    public static int level;
}
