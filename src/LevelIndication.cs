/*
 * Starts a level. playLevel reads the saved Levelnumber from PlayerPrefs, falling back to the
 * levelnumber field, and passes it to LevelData.PlayLevel. LevelPlayHandle advances a loading bar
 * one step per call; at 100% it hides the bar and starts MissionStart's cut scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelIndication : MonoBehaviour {
	
	public int levelnumber;
	
	public GameObject LoadingWin;
	public Text text;
	public Image imageComp;
	public float speed = 0.2f;
	public int a;

	protected static LevelIndication _instance = null;

	public static LevelIndication Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(LevelIndication)) as LevelIndication;
			}
			return _instance;
		}
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
	}
	
	public void playLevel()
	{
		// The fallback reads the field through Instance, so the value comes from the first
		// LevelIndication found.
		LevelData.Instance.PlayLevel(PlayerPrefs.GetInt("Levelnumber",Instance.levelnumber));
		
	}
	
	public void LevelPlayHandle(int levelnumber)
	{
		
		LoadingWin.SetActive(true);
		a=0;
		if(imageComp.fillAmount!=1)
		{
			// With the default 0.2 at 60 fps, each call adds about 0.0033, so roughly 300 calls,
			// five seconds of per-frame calls, fill the bar.
			imageComp.fillAmount += Time.deltaTime * speed; 
			a=(int)(imageComp.fillAmount*100);
			
			if(a>99 && a<=100)
			{
				Debug.Log ("Level Start");
				LoadingWin.SetActive(false);
				MissionStart.Instance.PlayCutScene();
			}
			else
			{
				
			}
			
			text.text=a+"%";
			
			
		}
		else
		{
			// Once full, the next call resets the bar and text to zero.
			imageComp.fillAmount=0;
			text.text="0%";
		}
		
		
	}
}
