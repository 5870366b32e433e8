/*
 * Shows a Return to Title button while a Player-tagged collider is inside this object's trigger;
 * pressing it loads scene index 0.
 */
using UnityEngine;

public class scrAero : MonoBehaviour
{
	
	public GUISkin mySkin;
	
	private bool isNear;
	
	void OnGUI()
	{	
		GUI.skin = mySkin;
	
		if(isNear)
		{			
			if(GUI.Button(new Rect(Screen.width/2-95, Screen.height-40-32, 170, 40), "Return to Title"))
			{
				Application.LoadLevel(0);
			}
		}
	}

	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Player")
		{
			isNear=true;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag=="Player")
		{
			isNear=false;
		}
	}
}
