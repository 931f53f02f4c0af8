using UnityEngine;

/// <summary>
/// A dog, rat or bird bot; it is gone once its health falls to 0.
/// </summary>
public class BotController : MonoBehaviour {
	public int healthCurrent;

	void Update () {
		if (healthCurrent<=0) Destroy (gameObject);
	}
}
