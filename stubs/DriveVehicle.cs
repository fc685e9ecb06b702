using UnityEngine;

/// <summary>
/// Stand-in for the outside vehicle script: only its type is used here, by MissionStart.driveVehicle.
/// </summary>
public class DriveVehicle : MonoBehaviour {
}
