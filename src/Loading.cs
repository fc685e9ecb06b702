using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loading panel: the menus instantiate it and hand it the name of the scene to load.
/// </summary>
public class Loading : MonoBehaviour {

	public void levelName(string name)
	{
		SceneManager.LoadScene(name);
	}
}
