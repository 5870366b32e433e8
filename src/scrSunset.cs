/*
 * Level 4 shows the sunset sky and tints light, fog and water; other levels hide the sunset sky.
 */
using UnityEngine;

public class scrSunset : MonoBehaviour {
public Light dirLight;
public Material water;
public GameObject skyNormal;
public GameObject skySunset;
	void Start () {
		if (SG.level == 4) {
			skyNormal.active=false;
			dirLight.color = new Color32(255,112,0,255);
			water.SetColor("_horizonColor",Color.black);
			RenderSettings.fogColor = new Color32(255,144,0,255);
		} else {
			skySunset.active=false;
			// Restores the shared material's horizon color after level 4 set it to black.
			water.SetColor("_horizonColor",new Color32(42,62,97,255));
		}
	}
}
