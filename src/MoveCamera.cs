/*
 * Orbits this object around Player at 30 degrees per second about the world up axis.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour
{
 
	public float xAngle;
	public float yAngle;
	public float xAngTemp ;
	public float yAngTemp;
	public Vector3 firstpoint ;
	public Vector3 secondpoint;
	public GameObject Player ;

	
	void Update ()
	{

		
		transform.RotateAround (Player.transform.position, Vector3.up, 30 * Time.deltaTime);
	
		
	}
	
}
