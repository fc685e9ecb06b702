/*
 * A collision with an object tagged playerCar makes this character's capsule a trigger and stops
 * its animator, so the car passes through and the pose freezes. Every collision's tag is logged.
 */
using UnityEngine;

public class CutSceneScript : MonoBehaviour {
	
	
	public string hitTag;
	
	private Animator anim;
	
	// Use this for initialization
	void Start () {
		
		 anim = gameObject.GetComponent<Animator>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnCollisionEnter(Collision col)
	{
		
		
		
		Debug.Log ("man collide");
		
		hitTag = col.gameObject.tag;
		
		Debug.Log ("Hit tag name" + hitTag );
		
		if(hitTag == "playerCar")
		{
			gameObject.GetComponent<CapsuleCollider>().isTrigger  = true;
			gameObject.GetComponent<Animator>().enabled = false;
		}
		
	}
}
