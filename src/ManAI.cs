using UnityEngine;

/// <summary>
/// A person in the streets; typeName "police" and "dog" are answered differently when butted.
/// </summary>
public class ManAI : MonoBehaviour {
	public int healthCurrent;
	public string typeName;
	public int butterNum;
	public int headButted;
	public int state;

	public void SetState (int s) {
		state=s;
	}
}
