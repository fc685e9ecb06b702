using UnityEngine;

/// <summary>
/// Stand-in for the ad service's plug-in: shows no ads and uses no network, only logs which ad it
/// would show.
/// </summary>
public class AdsPlugin : MonoBehaviour {

	protected static AdsPlugin _instance = null;

	public static AdsPlugin Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(AdsPlugin)) as AdsPlugin;
			}
			return _instance;
		}
	}

	void Show (string ad)
	{
		Debug.Log ("Ad: " + ad);
	}

	public void ShowBanner () { Show ("banner shown"); }
	public void HideBanner () { Show ("banner hidden"); }
	public void GamePausePanel () { Show ("game pause"); }
	public void EveryLoadingScreen () { Show ("loading screen"); }
	public void ExitGamePanel () { Show ("exit game"); }
	public void GameCompletePanel () { Show ("game complete"); }
	public void GameFailPanel () { Show ("game fail"); }
}
