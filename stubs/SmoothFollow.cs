using UnityEngine;

/// <summary>
/// Stand-in for the outside follow camera script: only its enabled switch is used here.
/// </summary>
public class SmoothFollow : MonoBehaviour {
}
