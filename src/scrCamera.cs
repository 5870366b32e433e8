using UnityEngine;

// The main camera's script; scrPlayer holds it as mainCamera.
public class scrCamera : MonoBehaviour {
}
