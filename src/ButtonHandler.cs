/*
 * Drives the in-level UI. Pause and resume set Time.timeScale to 0 and 1. Leaving the level
 * instantiates a loading prefab, gives its Loading component the scene name, and parents it under
 * the canvas. Ad calls go through AdsPlugin.Instance and are skipped when it is absent. The
 * vehicle methods switch which follow scripts run on the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonHandler : MonoBehaviour {
	
	[Header("Panels")]
	[Space(10)]
	public GameObject ObjectivePanel;
	public GameObject PausePanel;
	public GameObject WinPanel;
	public GameObject FailPanel;
	
	[Header("Loading")]
	[Space(10)]
	public GameObject LoadingPrefab;
	public GameObject CanvasObj;
	
	public GameObject Maincamera;
	
	// Use this for initialization
	void Start () {
		
		// Time.timeScale persists across scene loads, and pausing or LevelHandler.FailCall leave
		// it at 0, so it is reset to 1 here.
		Time.timeScale = 1f;
		if (AdsPlugin.Instance) {
			AdsPlugin.Instance.HideBanner (); 
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void PlayButtonClicked()
	{
		ObjectivePanel.SetActive(false);
		
	}
	
	public void PlayControlClicked()
	{
	}
	
	public void PauseButtonClicked()
	{
		// With timeScale at 0, physics and scaled time stop, but UI buttons still respond, so
		// Resume can restore play.
		Time.timeScale = 0f;
		PausePanel.SetActive(true);
		if (AdsPlugin.Instance) {
			AdsPlugin.Instance.GamePausePanel (); 
		}
	}
	
	public void ResumeButtonClicked()
	{
		Time.timeScale = 1f;
		PausePanel.SetActive(false);
	}
	
	public void RestartButtonClicked()
	{
		GameObject loadingPanel = Instantiate (LoadingPrefab);
		loadingPanel.GetComponent<Loading>().levelName("SmallCity (Touch)");
		// Passing false keeps the prefab's local layout under the canvas instead of preserving its
		// world position.
		loadingPanel.transform.SetParent(CanvasObj.transform,false);
	}
	
	public void HomeButtonClicked()
	{
		GameObject loadingPanel = Instantiate (LoadingPrefab);
		loadingPanel.GetComponent<Loading>().levelName("Main_Menu");
		loadingPanel.transform.SetParent(CanvasObj.transform,false);
		
		if (AdsPlugin.Instance) {
			AdsPlugin.Instance.EveryLoadingScreen (); 
		}
		
		if (AdsPlugin.Instance) {
			AdsPlugin.Instance.ShowBanner (); 
		}
	}
	
	public void NextButtonClicked()
	{
		GameObject loadingPanel = Instantiate (LoadingPrefab);
		loadingPanel.GetComponent<Loading>().levelName("SmallCity (Touch)");
		loadingPanel.transform.SetParent(CanvasObj.transform,false);
	}
	
	
	/// <summary>
	/// Both camera scripts are off while in a vehicle.
	/// </summary>
	public void GetInVehicle(){
		Maincamera.GetComponent<PlayerCamera> ().enabled = false;
		Maincamera.GetComponent<SmoothFollow> ().enabled = false;
		
	}
	
	/// <summary>
	/// Only SmoothFollow comes back on; PlayerCamera stays disabled on both paths.
	/// </summary>
	public void GetOutVehicle(){
		Maincamera.GetComponent<PlayerCamera> ().enabled = false;
		Maincamera.GetComponent<SmoothFollow> ().enabled = true;
		
	}
}
