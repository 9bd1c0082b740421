using UnityEngine;

/// <summary>
/// The challenge list of the tournament screen, turned on by Tournament.
/// </summary>
public class Challanges : MonoBehaviour {
}
