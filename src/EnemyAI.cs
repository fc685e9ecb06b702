/*
 * Each enemy turns toward target every frame. It walks while the player is within 20 units and
 * punches within 1, and it stops once the player is marked dead. AtatckEnd takes 5 from a static
 * player health shared by all enemies. At exactly 0 it marks the player dead, plays the death
 * animation and schedules LevelHandler's fail after 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class EnemyAI : MonoBehaviour {

	private Animator anim;
	private Animator player_anim;
	
	public GameObject Player;
	
	public Transform target;
	
	private float time_left = 3f;
	
	public int healthPlayer;
	/// <summary>
	/// Player health is static, so all enemies share it; their Start resets it when a scene loads.
	/// </summary>
	private static int playerhealth = 100;
	private static bool _isPlayerDead = false;

	protected static EnemyAI _instance = null;

	/// <summary>
	/// Lazily finds and caches the first EnemyAI in the scene.
	/// </summary>
	public static EnemyAI Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(EnemyAI)) as EnemyAI;
			}
			return _instance;
		}
	}

	// Use this for initialization
	void Start () {
		
		anim = gameObject.GetComponent<Animator> ();
		player_anim = Player.GetComponent<Animator> ();
		playerhealth = 100;
		_isPlayerDead = false;
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		float distance = Vector3.Distance(Player.transform.position , gameObject.transform.position);
		
		gameObject.transform.LookAt (target);
		
		// Beyond 20 units Forward is left unchanged, so the last value persists.
		if(distance < 20)
		{
			if(!_isPlayerDead){
				anim.SetFloat ("Forward",0.3f);
			}else{
				anim.SetFloat ("Forward",0f);
			}
		}
		
		if(distance < 1)
		{
			if(!_isPlayerDead){
				anim.SetBool ("Punch",true);
			}
		}else{
			anim.SetBool ("Punch",false);
		}
		
		
	}
	
	
	public void AtatckEnd()
	{
		
			
			player_anim.SetBool ("TakingPunch",true);
			// Starting from 100, 20 calls reach exactly 0. A 21st call gives -5, and the equality
			// check below does not fire again.
			playerhealth += -5;
			healthPlayer = playerhealth;
			
			if(playerhealth == 0){
				anim.SetBool ("Punch",false);
				_isPlayerDead = true;
				Debug.Log(_isPlayerDead);
				Debug.Log ("Player Dead");
				player_anim.SetBool ("Dead",true);
				Invoke ("FailCall", 3f);
				StartCoroutine (PlayerDead ());
				
			}
			
	}
	
	public void FailCall()
	{
		LevelHandler.Instance.FailCall ();
	}
	
	IEnumerator PlayerDead()
	{
		
		yield return new WaitForSeconds (1f);
		// Dead is cleared after a second so the animator enters the death state only once.
		player_anim.SetBool ("Dead",false);
		
	}
}
