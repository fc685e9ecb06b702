/*
 * Stores the name and tag of whatever this object last collided with, and uses them when a punch
 * or kick lands. If that last contact was tagged enemy or Human, the hit methods spawn an effect
 * prefab at a marker, play a sound and ask the shared Health instance to damage that object by
 * name. Effect clones are destroyed after two seconds.
 */
using UnityEngine;

public class ApplyDamage : MonoBehaviour {
	
	public string hitName;
	public string hitTag;
	
	public GameObject PunchPrefab;
	public GameObject ballPrefab;
	public GameObject PunchPosition;
	public AudioSource PunchMusic;
	
	[Space]
	public GameObject KickPrefab;
	public GameObject KickPosition;
	public AudioSource KickMusic;
	
	[Space]
	public GameObject HadukenPrefab;
	public GameObject HadukenPos;
	
	[Space]
	public Camera fpsCam;
	public float HitRange = 50f;
	
	private Animator anim;
	
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Every collision overwrites hitName and hitTag, including contact with the ground, so a later
	/// hit only damages something when the most recent contact was a target. Landing on anything
	/// also clears the FlyingDown animator flag.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		hitName = other.gameObject.name;
		hitTag = other.gameObject.tag;
		
		Debug.Log("IS GROUNDED: "+ other.gameObject.tag);
		anim.SetBool ("FlyingDown", false); 
	}

	
	public void Enemyhit(){
		
		if (hitTag == "enemy" ||  hitTag == "Human")
		{
			GameObject instantiatedObj = Instantiate(PunchPrefab,PunchPosition.transform.position,PunchPosition.transform.rotation);
			PunchMusic.Play ();
			// Health.ApplyDamage looks the target up with GameObject.Find by this name, so the
			// struck object's name has to lead to the right object in the scene.
			Health.Instance.ApplyDamage (hitName , hitTag);

			Destroy (instantiatedObj,2);
			
		}
		
	}
	
	public void EnemyKickhit(){
		
		anim.SetBool ("Kick", false);

		if (hitTag == "enemy" ||  hitTag == "Human")
		{
			GameObject instantiatedObj = Instantiate(KickPrefab,KickPosition.transform.position,KickPosition.transform.rotation);
			KickMusic.Play ();
			Health.Instance.ApplyDamage (hitName , hitTag);
			
			Destroy (instantiatedObj,2);
		}
		
	}
	
	public void HadukenInstan(){
		
		// The Haduken effect is spawned without any tag check and deals no damage through Health.
		GameObject instantiatedObj = Instantiate(HadukenPrefab,HadukenPos.transform.position,HadukenPos.transform.rotation);
		KickMusic.Play ();
		Destroy (instantiatedObj,2);
	}
	
	public void TakingPunchOff(){
		
		anim.SetBool ("TakingPunch", false);
	}
	
	public void Haduken(){
		
		anim.SetBool ("Haduken",false);
	}
	
}
