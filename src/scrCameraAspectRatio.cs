/*
 * Fits this camera to a centered 16:9 viewport with letterbox or pillarbox bars, adds one shared
 * black background camera, and stores the side margins in pixels.
 */
using UnityEngine;

public class scrCameraAspectRatio : MonoBehaviour {
	static Camera backgroundCam;
	public float gapWidth;
	public float gapHeight;
	private Rect rect;
	
	void Start () {
		float targetaspect = 16.0f / 9.0f;
		float windowaspect = (float)Screen.width / (float)Screen.height;
		float sclWidth = windowaspect / targetaspect;
		
		Camera camera = GetComponent<Camera>();
		
		// Example: a 1024x768 window gives sclWidth 0.75, so the viewport is 0.75 high at y 0.125
		// and gapHeight is 96 px.
		if (sclWidth < 1.0f) {
			rect = camera.rect;
			rect.width = 1.0f;
			rect.height = sclWidth;
			rect.x = 0;
			rect.y = (1.0f - sclWidth) / 2.0f;
			camera.rect = rect;
		} else {
			float sclHeight = 1.0f / sclWidth;
			rect = camera.rect;
			rect.width = sclHeight;
			rect.height = 1.0f;
			rect.x = (1.0f - sclHeight) / 2.0f;
			rect.y = 0;
			camera.rect = rect;
		}
	
		// Static, so it is created once; depth int.MinValue draws it first and culling mask 0
		// renders no objects.
		if (!backgroundCam) {
			backgroundCam = new GameObject("BackgroundCam", typeof(Camera)).camera;
			backgroundCam.depth = int.MinValue;
			backgroundCam.clearFlags = CameraClearFlags.Color;
			backgroundCam.backgroundColor = Color.black;
			backgroundCam.cullingMask = 0;
		}
		
		gapWidth=(Screen.width - (rect.width * Screen.width))/2;
		gapHeight=(Screen.height - (rect.height * Screen.height))/2;
	}
}
