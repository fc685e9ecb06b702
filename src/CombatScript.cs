/*
 * Turns button presses into player animator flags and manages flight. Punch, Kick and Haduken set
 * a bool, and FixedUpdate clears it once the base layer is in the matching state, so each move
 * plays once. Flying swaps the body for the flying model, pushes the rigidbody up and turns
 * gravity off. FlyingDown reverses the swap, restores gravity and sets the static flyingDown flag.
 * Update reads that flag to decide whether to hold the player's height between 77 and 83.
 */
using UnityEngine;
using UnityEngine.UI;

public class CombatScript : MonoBehaviour {
	/// <summary>
	/// Animator on Player, while animClone is the one on the FlySit model.
	/// </summary>
	private Animator anim;
	private Animator animClone;
	
	/// <summary>
	/// Static, so it is shared by all instances and keeps its value across scene loads until Flying
	/// or FlyingDown sets it.
	/// </summary>
	public static bool flyingDown = false;
	
	public GameObject Player;
	public GameObject PlayerBody; 
	public Image PlayerHealth;
	
	[Space]
	public GameObject FlySit;
	public GameObject FlyAnt;
	
	[Space]
	private float PlayerPos;
	[Space]
	public GameObject MainCamera;
	public GameObject FlyButton;
	public GameObject FlyDownButton;
	
	
	// Use this for initialization
	void Start () {
		
		animClone = FlySit.GetComponent<Animator>();
		anim = Player.GetComponent<Animator>();
		PlayerHealth.fillAmount = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Between heights 77 and 83 the player is held at a fixed height while flying; once
		// FlyingDown sets flyingDown, rotation is frozen but Y is released so gravity can bring it
		// down.
		if (Player.transform.position.y > 77)
		{
			if(Player.transform.position.y < 83)
			{
				if(flyingDown == false)
				{
					// This assignment replaces all constraints, so rotation is free while the
					// height is locked.
					Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
				}
				else
				{
					Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					// This second assignment overwrites the previous line, leaving all rotation
					// frozen and position free so gravity acts.
					Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX |   RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY;
				}
			}
		}
		
	}
	
	void FixedUpdate(){
		
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Punch"))
		{
			anim.SetBool ("Punch",false);
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Kick"))
		{
			anim.SetBool ("Kick",false);
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Haduken"))
		{
			// Reset on every fixed step spent in the Haduken state.
			Time.timeScale = 1f;
			anim.SetBool ("Haduken",false);
		}
		
		
	}

	public void Punch(){
		
		anim.SetBool ("Punch",true);
		
	}
	
	public void Haduken(){
		
		anim.SetBool ("Haduken",true);
		
	}
	
	public void Kick(){
		
		anim.SetBool ("Kick",true);
	}
	
	public void Flying(){
		
		flyingDown = false;
		PlayerBody.SetActive (false);
		FlySit.SetActive (true);
		FlyAnt.SetActive (true);
		animClone.SetBool ("sit",true);
		FlyButton.SetActive (false);
		FlyDownButton.SetActive (true);
		// The force is world-up scaled by the player's up.y. An upright player (up.y = 1) gets
		// 8000 upward, and a tilted one gets less.
		Player.GetComponent<Rigidbody>().AddForce(new Vector3(0, Player.transform.up.y, 0) * 8000f);
		// With gravity off the player keeps rising until Update freezes Y inside the 77 to 83
		// band.
		Player.GetComponent<Rigidbody>().useGravity = false;
	}
	
	public void FlyingDown(){
		
		flyingDown = true;
		PlayerBody.SetActive (true);
		FlySit.SetActive (false);
		FlyAnt.SetActive (false);
		animClone.SetBool ("sit",false);
		FlyButton.SetActive (true);
		FlyDownButton.SetActive (false);
		
		
		anim.SetBool ("Flying",false);
		Player.GetComponent<Rigidbody>().useGravity = true;
		// ApplyDamage clears FlyingDown again on its next collision.
		anim.SetBool ("FlyingDown",true);
	}
}
