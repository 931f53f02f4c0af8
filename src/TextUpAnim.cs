using UnityEngine;

/// <summary>
/// Floating score text that rises for one second and then is destroyed; it needs an object named
/// "Camera".
/// </summary>
public class TextUpAnim : MonoBehaviour {
	GameObject go;
	float t;

	// Use this for initialization
	void Awake () {
		transform.Translate(0,0.8f,0);
		t=1;
		go=GameObject.Find ("Camera");
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		t-=Time.deltaTime;
		if (t<0) Destroy(gameObject);
		transform.LookAt (go.transform.position);
		// LookAt points the forward axis at the camera; the half turn keeps the text from reading
		// mirrored.
		transform.Rotate (0,180,0);
		transform.Translate(0,Time.deltaTime,0);
	}
}
