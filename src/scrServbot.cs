/*
 * Keeps a servbot only on its own level, gives it a blob shadow, and on player contact calls
 * AddServbot and removes itself.
 */
using UnityEngine;

public class scrServbot : MonoBehaviour
{
	public GameObject blobShadow;
	
	public scrPlayer Player;

	public enum Level
	{
		One,
		Two,
		Three,
		Four
	}
	
	public Level myLevel;
	
	// Use this for initialization
	void Start ()
	{
		// Kept when myLevel matches SG.level 1 to 3; for SG.level outside 1 to 3, such as 4, every
		// servbot stays.
		if(	(SG.level==1&&myLevel!=Level.One)||
			(SG.level==2&&myLevel!=Level.Two)||
			(SG.level==3&&myLevel!=Level.Three)
			)
		{
			if (SG.level!=4)
			{
				Destroy(gameObject);
				return;
			}
		}
		
		GameObject tempShadow = Instantiate(blobShadow, new Vector3(transform.position.x, transform.position.y+0.01f, transform.position.z), transform.rotation) as GameObject;
		tempShadow.transform.parent=gameObject.transform;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Player")
		{
			AudioSource.PlayClipAtPoint(audio.clip, transform.position);
			
			Player.AddServbot();
			
			Destroy(gameObject);		
		}
	}	
}
