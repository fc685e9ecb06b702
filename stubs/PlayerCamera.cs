using UnityEngine;

/// <summary>
/// Stand-in for the outside on-foot camera script: only its enabled switch is used here.
/// </summary>
public class PlayerCamera : MonoBehaviour {
}
