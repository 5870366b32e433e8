/*
 * Title screen that spins a model each frame, quits on Escape, and draws four level buttons; each
 * button sets the shared level, servbot count and time limit, then loads scene 1.
 */
using UnityEngine;

public class scrTitle : MonoBehaviour {
public Texture2D title;
public GUISkin mySkin;
public Transform barrett;
	void Start () {
		// The firstHit flag limits the "loaded" hit to the first Start while SG keeps its value.
		if (SG.firstHit == 0) {
			SG.firstHit = 1;
			SendHit("loaded");
		}
	}
	void Update () {
		barrett.Rotate(0.0f,1.0f,0.0f);
		if (Input.GetKey(KeyCode.Escape)) {
			Application.Quit();
		}
	}
	void OnGUI() {
		GUI.skin = mySkin;
		if (GUI.Button(new Rect(Screen.width/2-230,Screen.height-40-32,100,40),"Level 1") ) {
			SG.level = 1;
			SG.allServbots = 10;
			// Time limit is 60 per servbot, so level 1 gets 60 × 10 = 600.
			SG.maxTime = 60*SG.allServbots;
			SendHit("level1");
			Application.LoadLevel(1);
		}
		if (GUI.Button(new Rect(Screen.width/2-110,Screen.height-40-32,100,40),"Level 2") ) {
			SG.level = 2;
			SG.allServbots = 12;
			SG.maxTime = 60*SG.allServbots;
			SendHit("level2");
			Application.LoadLevel(1);
		}
		if (GUI.Button(new Rect(Screen.width/2+10,Screen.height-40-32,100,40),"Level 3") ) {
			SG.level = 3;
			SG.allServbots = 15;
			SG.maxTime = 60*SG.allServbots;
			SendHit("level3");
			Application.LoadLevel(1);
		}
		if (GUI.Button(new Rect(Screen.width/2+130,Screen.height-40-32,100,40),"Level 4") ) {
			SG.level = 4;
			SG.allServbots = 40;
			SG.maxTime = 60*SG.allServbots;
			SendHit("level4");
			Application.LoadLevel(1);
		}
	}
	void SendHit(string hit) {
	}
}
