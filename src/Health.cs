/*
 * Health for characters. Instance is the first Health that FindObjectOfType returns. Its
 * ApplyDamage finds the struck object by name, takes 50 from that object's own Health, and at
 * exactly 0 decrements LevelHandler's enemy count, plays death and destroys the object after 4
 * seconds. A collision with a playerCar plays a hit animation and, after 5 seconds, shows a
 * warning through MissionStart.
 */
using UnityEngine;
using System.Collections;

public class Health : MonoBehaviour {
	
	public const int MaxHealth = 100;
	/// <summary>
	/// From 100, two hits of 50 reach exactly 0. A start value that is not a multiple of 50 never
	/// equals 0 after a hit.
	/// </summary>
	public int CurrentHealth = MaxHealth;
	public int damageMultiplier = 1;
	
	public Health health;

	public GameObject DestroyEnemy;
	
	private Animator anim;
	
	public string hitTag;
	
	protected static Health _instance = null;

	public static Health Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Health)) as Health;
			}
			return _instance;
		}
	}

	// Use this for initialization
	void Start () {
		
		anim = gameObject.GetComponent<Animator> ();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision col)
	{
		
		hitTag = col.gameObject.tag;
		
		if(hitTag == "playerCar")
		{
			anim.Play ("Hit By Car");
			Invoke ("StopHitting", 5f);
		}
		
		
		
	}
	
	public void TakingPunchOff(){
		
		anim.SetBool ("TakingPunch",false);
	}
	
	public void ApplyDamage(string name,string tag)
	{
		
		
		if (tag == "enemy" || tag == "Human")
		{
			Debug.Log ("Enemy Name: " + name);
			
			DestroyEnemy = GameObject.Find (name);
			// This local shadows the field, so the animations below play on the struck object, not
			// this one.
			Animator anim = DestroyEnemy.GetComponent<Animator> ();
			DestroyEnemy.GetComponent<Health> ().CurrentHealth -= 50;
			
			anim.SetBool ("TakingPunch", true);
			
			
			if (DestroyEnemy.GetComponent<Health> ().CurrentHealth == 0) {

				// When LevelHandler has _HasEnemies, its Update overwrites this count from the
				// live child count anyway.
				LevelHandler.Instance.enemiesCount --;
				
				anim.SetBool ("Dead", true);
				
				Destroy (DestroyEnemy, 4f);
				StartCoroutine (DeadTrue (anim));
			}
			
			
			
		}
	}
	
	IEnumerator DeadTrue(Animator anim){
		
		// Clears Dead on the struck enemy after half a second so the death state triggers only
		// once.
		yield return new WaitForSeconds (0.5f);
		anim.SetBool ("Dead", false);
	}
	
	/// <summary>
	/// Destroys the last object ApplyDamage looked up.
	/// </summary>
	public void RemoveBody(){
		
		Destroy (DestroyEnemy);
	}
	
	public void TakinOff(){
		anim.SetBool ("Dead",false);
	}


	public void StopHitting(){

		MissionStart.Instance.ObjecticePanel.SetActive(true);
		MissionStart.Instance.ObjectivText.text = " Stop Hitting Civilians!!! \nDon't Create Voilence In The City";

	}
}
