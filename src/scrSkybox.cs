/*
 * Turns 0.5 degrees per second about z, following center horizontally at height 0.
 */
using UnityEngine;

public class scrSkybox : MonoBehaviour
{	
	public Transform center;
	
	
	void Update()
	{	
		transform.Rotate(0,0,0.5f*Time.deltaTime);
		transform.position=new Vector3(center.position.x,0,center.position.z);
	}

}
