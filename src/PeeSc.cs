/*
 * Moves a short-lived object forward along its own axis with a downward speed that grows over
 * time, and destroys it after half a second. Hitting a tapok trigger counts it, adds 10 XP, shows
 * the popup text and attaches a YellowWater prefab to the hit object.
 */
using UnityEngine;

public class PeeSc : MonoBehaviour {
	private float t;
	private Transform tr;
	private GameObject[] tapki;
	private GameObject yellowWater;

	void Awake () {
		tapki=GameObject.FindGameObjectsWithTag("tapok");
		tr=transform;
	}
	
	void Update () {
		t+=Time.deltaTime;
		if (t>0.5f) Destroy (gameObject);
		// Downward speed is 2t units per second, for example 0.5 at t = 0.25 and 1 at the end, so
		// the path bends down while forward speed stays 1.5.
		tr.Translate(0,-t*2*Time.deltaTime,1.5f*Time.deltaTime);
	}

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.CompareTag("tapok")) {
			GameObject.Find ("GameManager").GetComponent<PlayerController>().counterTapki++;
			GameObject.Find ("GameManager").GetComponent<GameManager>().playerInfo.XP+=10;
			Instantiate(GameObject.Find ("GameManager").GetComponent<PlayerController>().textMesh, gameObject.transform.position, gameObject.transform.rotation);
			// Retagging stops the same object from being counted again.
			col.gameObject.tag="gd";
			GameObject yellowWater;
			// Resources.Load needs a YellowWater prefab inside a Resources folder.
			yellowWater = Instantiate (Resources.Load ("YellowWater")) as GameObject;
			yellowWater.transform.position=col.gameObject.transform.position;
			yellowWater.transform.rotation=col.gameObject.transform.rotation;
			yellowWater.transform.SetParent(col.gameObject.transform);
			yellowWater.transform.position+=new Vector3(-0.1f,0.11f,0);
			yellowWater.transform.Rotate(0,0,90);
		}
	}
}
