/*
 * Runs a mission start point as a trigger volume that reacts to the player on foot or in a car.
 * While the car sits inside with fuel, it saves this point's level number to PlayerPrefs and
 * passes it to LevelIndication, which handles the loading progress. Leaving the trigger, or
 * calling trigerexit, clears that progress. PlayCutScene later reads the saved number, spawns the
 * StandingPersnWbreafcase prefab on the car at the matching cut-scene point, and two seconds later
 * asks LevelIndication to play the level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MissionStart : MonoBehaviour
{

	//this is for asingle instance
	protected static MissionStart _instance = null;

	/// <summary>
	/// Finds the scene's MissionStart on first access and caches it. It stays null while none
	/// exists, so callers that dereference it would throw.
	/// </summary>
	public static MissionStart Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(MissionStart)) as MissionStart;
			}
			return _instance;
		}
	}


	public GameObject StandingPersnWbreafcase;
	public GameObject Maincam;
	private Animator anim;
	public GameObject WinPanel;
	public LevelIndication levelIndication;
	public GameObject StandPoint;
	public GameObject[] Missions;
	public GameObject ObjecticePanel;
	public Text ObjectivText;
	public GameObject[] CutScenePoint;
	public Transform target;
	public DriveVehicle driveVehicle;
	// Use this for initialization
	void Start () {
		// Caches the Animator found on the StandingPersnWbreafcase object.
		anim = StandingPersnWbreafcase.GetComponent<Animator> ();

	}
	
	// Update is called once per frame
	void Update () {
		

	}

	void OnTriggerEnter(Collider other)
	{
		// A player on foot is told to fetch a car. This branch writes through Instance rather than
		// through this object's own fields.
		if (other.gameObject.tag == "Player") {
			
			Instance.ObjecticePanel.SetActive (true);
			Instance.ObjectivText.text = " You should choose a vehicle before Playing a Mission !!! \nGo And Get A Car";
		}
		if (other.gameObject.tag == "playerCar") {
			// Both tests pass together only when fuel is exactly zero, so only that case shows the
			// out-of-fuel message.
			if (GameManager.GetFuel () == 0 && GameManager.GetFuel () <= 0) {
				ObjecticePanel.SetActive (true);
				ObjectivText.text = "\t Out of fuel!!!\t\t\t\t\t \t \t \t \t \t\t Buy Some fuel to start a mission";
			}



			 
		}

	}
	void OnTriggerStay(Collider other)
	{
		// This runs every physics step while the car stays inside, so LevelPlayHandle is called
		// again on each step for as long as levelIndication.a stays below 100.
		if (other.gameObject.tag == "playerCar")
		{
			
			// These tests pass together only for fuel above zero. A value of zero or below falls
			// through to the log message below.
			if (GameManager.GetFuel () != 0 && GameManager.GetFuel () >= 0) 
			{
				if (levelIndication.a < 100) {
				
					// The trigger object's name must be a plain integer such as "3". Any other
					// name makes int.Parse throw a FormatException.
					LevelIndication.Instance.levelnumber = int.Parse (this.gameObject.name);

					// The number is saved under Levelnumber so that PlayCutScene can read it back
					// later.
					PlayerPrefs.SetInt ("Levelnumber", LevelIndication.Instance.levelnumber);
					levelIndication.LevelPlayHandle (levelIndication.levelnumber);
			
				}
			}

			else {
				Debug.Log ("Buy Some fuel to start a mission");
			}
	
		}


	
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "playerCar")
		{


			
			// Hides the loading window and resets the fill and the counter, so re-entering the
			// trigger starts the progress from zero.
			levelIndication.LoadingWin.SetActive (false);
			levelIndication.imageComp.fillAmount = 0;
			levelIndication.a = 0;
			





		}

	}

	/// <summary>
	/// Each branch for the saved values 1 to 10 runs the same steps apart from its log line, and
	/// any other value only logs. The PlayerPrefs default is the current levelnumber, which is used
	/// when the key was never saved.
	/// </summary>
	public void PlayCutScene()
	{
	
		Debug.Log("Mission not start");
		if (PlayerPrefs.GetInt ("Levelnumber",LevelIndication.Instance.levelnumber) == 1) {
			Debug.Log ("In Mission 1");

			// The figure is parented to the object tagged playerCar so it moves with the car.
			// CutScenePoint is indexed by levelnumber, so level 10 needs the array to hold at
			// least 11 entries.
			GameObject gob = Instantiate (StandingPersnWbreafcase,  CutScenePoint [LevelIndication.Instance.levelnumber].transform.position,Quaternion.identity,GameObject.FindGameObjectWithTag("playerCar").transform);
			gob.transform.rotation = CutScenePoint [LevelIndication.Instance.levelnumber].transform.rotation;
			gob.transform.LookAt (target);
			// waitfor fires at 2 seconds and the figure is destroyed at 3 seconds, so it stays
			// visible for one second after playLevel is called.
			Invoke("waitfor",2f);
			Destroy(gob,3f);

		} 
		else if (PlayerPrefs.GetInt ("Levelnumber",LevelIndication.Instance.levelnumber) == 2) {
			Debug.Log ("In Mission 2");

			GameObject gob = Instantiate (StandingPersnWbreafcase, CutScenePoint [LevelIndication.Instance.levelnumber].transform.position,Quaternion.identity,GameObject.FindGameObjectWithTag("playerCar").transform);
			gob.transform.rotation = CutScenePoint [LevelIndication.Instance.levelnumber].transform.rotation;
			gob.transform.LookAt (target);
			Invoke("waitfor",2f);
			Destroy(gob,3f);

		}
		else if (PlayerPrefs.GetInt ("Levelnumber",LevelIndication.Instance.levelnumber) == 3) {
			Debug.Log ("In Mission 3");

			GameObject gob = Instantiate (StandingPersnWbreafcase,  CutScenePoint [LevelIndication.Instance.levelnumber].transform.position,Quaternion.identity,GameObject.FindGameObjectWithTag("playerCar").transform);
			gob.transform.rotation = CutScenePoint [LevelIndication.Instance.levelnumber].transform.rotation;
			gob.transform.LookAt (target);
			Invoke("waitfor",2f);
			Destroy(gob,3f);

		}
		else if (PlayerPrefs.GetInt ("Levelnumber",LevelIndication.Instance.levelnumber) == 4) {
			Debug.Log ("In Mission 4");

			GameObject gob = Instantiate (StandingPersnWbreafcase,  CutScenePoint [LevelIndication.Instance.levelnumber].transform.position,Quaternion.identity,GameObject.FindGameObjectWithTag("playerCar").transform);
			gob.transform.rotation = CutScenePoint [LevelIndication.Instance.levelnumber].transform.rotation;
			gob.transform.LookAt (target);
			Invoke("waitfor",2f);
			Destroy(gob,3f);

		}

		else if (PlayerPrefs.GetInt ("Levelnumber",LevelIndication.Instance.levelnumber) == 5) {
			Debug.Log ("In Mission 5");

			GameObject gob = Instantiate (StandingPersnWbreafcase,  CutScenePoint [LevelIndication.Instance.levelnumber].transform.position,Quaternion.identity,GameObject.FindGameObjectWithTag("playerCar").transform);
			gob.transform.rotation = CutScenePoint [LevelIndication.Instance.levelnumber].transform.rotation;
			gob.transform.LookAt (target);
			Invoke("waitfor",2f);
			Destroy(gob,3f);

		}
		else if (PlayerPrefs.GetInt ("Levelnumber",LevelIndication.Instance.levelnumber) == 6) {
			Debug.Log ("In Mission 6");

			GameObject gob = Instantiate (StandingPersnWbreafcase,  CutScenePoint [LevelIndication.Instance.levelnumber].transform.position,Quaternion.identity,GameObject.FindGameObjectWithTag("playerCar").transform);
			gob.transform.rotation = CutScenePoint [LevelIndication.Instance.levelnumber].transform.rotation;
			gob.transform.LookAt (target);
			Invoke("waitfor",2f);
			Destroy(gob,3f);

		}
		else if (PlayerPrefs.GetInt ("Levelnumber",LevelIndication.Instance.levelnumber) == 7) {
			Debug.Log ("In Mission 7");

			GameObject gob = Instantiate (StandingPersnWbreafcase,  CutScenePoint [LevelIndication.Instance.levelnumber].transform.position,Quaternion.identity,GameObject.FindGameObjectWithTag("playerCar").transform);
			gob.transform.rotation = CutScenePoint [LevelIndication.Instance.levelnumber].transform.rotation;
			gob.transform.LookAt (target);
			Invoke("waitfor",2f);
			Destroy(gob,3f);

		}
		else if (PlayerPrefs.GetInt ("Levelnumber", LevelIndication.Instance.levelnumber)  == 8) {
			Debug.Log ("In Mission 8");

			GameObject gob = Instantiate (StandingPersnWbreafcase,  CutScenePoint [LevelIndication.Instance.levelnumber].transform.position,Quaternion.identity,GameObject.FindGameObjectWithTag("playerCar").transform);
			gob.transform.rotation = CutScenePoint [LevelIndication.Instance.levelnumber].transform.rotation;
			gob.transform.LookAt (target);
			Invoke("waitfor",2f);
			Destroy(gob,3f);

		}
		else if (PlayerPrefs.GetInt ("Levelnumber",LevelIndication.Instance.levelnumber) == 9) {
			Debug.Log ("In Mission 9");

			GameObject gob = Instantiate (StandingPersnWbreafcase,  CutScenePoint [LevelIndication.Instance.levelnumber].transform.position,Quaternion.identity,GameObject.FindGameObjectWithTag("playerCar").transform);
			gob.transform.rotation = CutScenePoint [LevelIndication.Instance.levelnumber].transform.rotation;
			gob.transform.LookAt (target);
			Invoke("waitfor",2f);
			Destroy(gob,3f);

		}
		else if (PlayerPrefs.GetInt ("Levelnumber",LevelIndication.Instance.levelnumber) == 10) {
			Debug.Log ("In Mission 10");

			GameObject gob = Instantiate (StandingPersnWbreafcase, CutScenePoint [LevelIndication.Instance.levelnumber].transform.position,Quaternion.identity,GameObject.FindGameObjectWithTag("playerCar").transform);
			gob.transform.rotation = CutScenePoint [LevelIndication.Instance.levelnumber].transform.rotation;
			gob.transform.LookAt (target);
			Invoke("waitfor",2f);
			Destroy(gob,3f);

		}
		else {
			Debug.Log ("out");
		}
	}
	/// <summary>
	/// This method is called by name through Invoke, so renaming it silently breaks the delayed
	/// start without a compile error.
	/// </summary>
	private void waitfor()
	{
		Debug.Log ("in mission start script");
		LevelIndication.Instance.playLevel ();
	}
	/// <summary>
	/// Performs the same reset as OnTriggerExit, but can be called directly without a trigger exit.
	/// </summary>
	public void trigerexit()
	{
		levelIndication.LoadingWin.SetActive (false);
		levelIndication.imageComp.fillAmount = 0;
		levelIndication.a = 0;
	}
}
