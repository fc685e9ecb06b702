using UnityEngine;

/// <summary>
/// Holds no data or behaviour; only attaches to an object.
/// </summary>
public class LevelWin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
