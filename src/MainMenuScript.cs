/*
 * Runs the main menu. It shows the banner on start and hides it before loading the game scene
 * through the loading prefab. Other buttons open store and policy pages, and the exit panel asks
 * for confirmation before quitting.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour 
{
	public GameObject ExitPanel;
	
	public GameObject LoadingPrefab;
	public GameObject CanvasObj;

	protected static MainMenuScript _instance = null;

	public static MainMenuScript Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(MainMenuScript)) as MainMenuScript;
			}
			return _instance;
		}
	}

	// Use this for initialization
	void Start () 
	{
		if (AdsPlugin.Instance) {
			AdsPlugin.Instance.ShowBanner (); 
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void PlayButtonClicked()
	{
		
		if (AdsPlugin.Instance) {
			AdsPlugin.Instance.HideBanner (); 
		}
		
		GameObject loadingPanel = Instantiate (LoadingPrefab);
		loadingPanel.GetComponent<Loading>().levelName("SmallCity (Touch)");
		loadingPanel.transform.SetParent(CanvasObj.transform,false);
		
	}
	
	
	public void MoreButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=LanriTro+Studios");
	}
	
	public void RateUsButtonClicked()
	{
		// Appending Application.identifier points the rating page at the running app.
		Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.identifier);
		
	}
	
	public void PrivacyPolicy()
	{
		Application.OpenURL("https://privacy-policy.example");
	}
	
	public void ExitButtonClicked()
	{
		ExitPanel.SetActive(true);
		if (AdsPlugin.Instance) {
			AdsPlugin.Instance.ExitGamePanel (); 
		}
	}
	
	public void ExitYesClicked()
	{
		// Application.Quit has no effect inside the Unity Editor.
		Application.Quit();
	}
	
	public void ExitNoClicke()
	{
		ExitPanel.SetActive(false);
	}
}
