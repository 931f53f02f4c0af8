using UnityEngine;

/// <summary>
/// On the crash_t1 and crash_t2 objects (the TVs); the first butt counts the object toward counterTV.
/// </summary>
public class MissionCounter : MonoBehaviour {
	private bool broken;

	public void GoatButt () {
		if (!broken) {
			broken=true;
			GameObject.Find ("GameManager").GetComponent<PlayerController>().counterTV++;
		}
	}
}
