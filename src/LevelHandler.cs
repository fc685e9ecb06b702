/*
 * Runs a level. It tracks the enemy count from EnemiesObject's children, shows the objective after
 * 2 seconds, and, when the level has a timer, fills the timer bar and calls FailCall once the bar
 * is full. WinCall advances the win bar one step per call, so it must be called repeatedly. At
 * 100% it hides the bar and WinPoint and calls carParking.CallWin. FailCall pauses the game,
 * charges fuel and coins through GameManager and shows the fail panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelHandler : MonoBehaviour {
	
	[Header("Player Attributes")]
	[Space(5)]
	public GameObject PlayerPosition;
	
	[Header("Enemy Attributes")]
	[Space(5)]
	public bool _HasEnemies;
	public GameObject EnemiesObject;
	public int enemiesCount;
	
	[Header("Panels")]
	[Space(5)]
	public GameObject ObjectivePanel;
	public GameObject PausePanel;
	public GameObject WinPanel;
	public GameObject FailPanel;
	
	[Header("Loading Bar")]
	[Space(5)]
	public GameObject LoadingWin;
	public Text text;
	public Image imageComp;
	public float speed = 200;
	public int a;
	
	[Header("Timer")]
	[Space(5)]
	public bool _HasTimer;
	public GameObject Timerstart;
	public Image imageCompTimer;
	public float speedTimer;
	
	[Header("Other")]
	[Space(5)]
	public Text ObjectiveText;
	public Text Objective;
	public GameObject ParticleEffect;
	
	public GameObject WinPoint;
	
	public CarParking carParking;
	
	protected static LevelHandler _instance = null;

	public static LevelHandler Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(LevelHandler)) as LevelHandler;
			}
			return _instance;
		}
	}

	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;
		if(_HasEnemies)
		{
			enemiesCount = EnemiesObject.transform.childCount; 
		}
		else{
			enemiesCount = 0;
		}
		
		if(_HasTimer)
		{
			Timerstart.SetActive(true);
		}
		else{
			
			Timerstart.SetActive(false);
		}
		
		imageCompTimer.fillAmount = 0f;
		imageComp.fillAmount = 0f;
		LoadingWin.SetActive(false);
		WinPanel.SetActive(false);
		
		// Invoke runs on scaled time, which is why timeScale is set to 1 first.
		Invoke ("WaitForObjective", 2f);
		
		ParticleEffect.SetActive(true);
	}
	
	private void WaitForObjective(){
		
		Objective.text = ObjectiveText.text;
		ObjectivePanel.SetActive(true);
	}
	
	public void ObjecOkClicked()
	{
		ObjectivePanel.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
		if(_HasEnemies)
		{
			// Destroyed children drop out of the count the next frame.
			enemiesCount = EnemiesObject.transform.childCount; 
		}
		
		if(_HasTimer)
		{
			
			
			Debug.Log ("Timer Status: " + _HasTimer);
			int b=0;
			if(imageCompTimer.fillAmount!=1)
			{
				
				// speedTimer is the fraction filled per second, so 0.01 fails the level after 100
				// seconds.
				imageCompTimer.fillAmount += Time.deltaTime * speedTimer; 
				b=(int)(imageCompTimer.fillAmount*100);
				
				// fillAmount is clamped to 1, and truncation gives 99 at 0.995, so this fires only
				// when the bar is completely full.
				if(b>99 && b<=100)
				{
					
					FailCall();
				}
			}
			else
			{
				// After a failure the bar sits at exactly 1, so the next frame resets it to 0.
				imageCompTimer.fillAmount=0;
			}   
		}
		

		
	}
	
	public void WinCall()
	{
		LoadingWin.SetActive(true);
		
		if(_HasTimer){
			// Stops the timer so it cannot fail a level that is already being won.
			_HasTimer = false;
		}
		
		a=0;
		if(imageComp.fillAmount!=1)
		{
			// With the default speed of 200 at 60 fps, one call adds about 3.3, clamped to 1, so a
			// single call completes the bar.
			imageComp.fillAmount += Time.deltaTime * speed; 
			a=(int)(imageComp.fillAmount*100);
			
			if(a>99 && a<=100)
			{
				Debug.Log ("Game Win");
				LoadingWin.SetActive(false);
				WinPoint.SetActive(false);
				carParking.CallWin();
				
				if (AdsPlugin.Instance) {
					AdsPlugin.Instance.GameCompletePanel (); 
				}
			}
			else
			{
				
			}
		
			text.text=a+"%";
			
			
		}
		else
		{
			// A further call after completion resets the bar to 0%.
			imageComp.fillAmount=0;
			text.text="0%";
		}
	}
	
	public void FailCall()
	{
		Time.timeScale = 0f;
		// Fuel is deducted only when it is positive; coins are deducted every time.
		if(GameManager.GetFuel () != 0 && GameManager.GetFuel () >= 0)
		{
			GameManager.AddFuel (-20);
		}else{
			Debug.Log("Out of Fuel...!!!");
		}
		GameManager.AddCoin (-50);
		FailPanel.SetActive(true);
		
		if (AdsPlugin.Instance) {
			AdsPlugin.Instance.GameFailPanel (); 
		}
	}
}
