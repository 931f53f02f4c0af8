using UnityEngine;

/// <summary>
/// On the crash_t1 and crash_t2 objects, which the player butts.
/// </summary>
public class MissionCounter : MonoBehaviour {

	public void GoatButt () {
	}
}
