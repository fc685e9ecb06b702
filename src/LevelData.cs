/*
 * Hides all level roots on Start. PlayLevel then activates one chosen at random, ignoring its
 * argument, along with the StandingPersonPoint at the same index on CarParking.Instance, so both
 * arrays must line up index for index.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelData : MonoBehaviour {
	
	
	public GameObject IntorductionText;
	public GameObject ObjectiveText;
	
	public GameObject[] Levels;
	public GameObject LevelsIndication;
	
	public GameObject[] SuperPowers;
	
	
	protected static LevelData _instance = null;

	public static LevelData Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(LevelData)) as LevelData;
			}
			return _instance;
		}
	}

	// Use this for initialization
	void Start () {
		
		for(int i =0; i<  Levels.Length; i++)
		{
			Levels[i].SetActive(false);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void PlayLevel(int levelnumber)
	{
		
		LevelsIndication.SetActive(false);
		// The integer Random.Range excludes its maximum, so three levels yield 0, 1 or 2.
		levelnumber = Random.Range(0, Levels.Length);
		Levels[levelnumber].SetActive(true);
		CarParking.Instance.StandingPersonPoint[levelnumber].SetActive(true);
		
	}
}
