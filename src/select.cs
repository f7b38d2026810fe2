using UnityEngine;

/// <summary>
/// Car select: a button stores the chosen car, 1 to 4, for game_manager to show in the chase.
/// </summary>
public class select : MonoBehaviour {

    public static int car;

    public void select_car(int n)
    {
        car = n;
    }
}
