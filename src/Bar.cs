using UnityEngine;

/// <summary>
/// A bar on the screen: pcur is kept within 0..pmax and the bar is scaled along x to pcur/pmax.
/// </summary>
public class Bar : MonoBehaviour {
	public int pmax;
	public int pcur;

	public void SetMax (int max) {
		pmax=max;
	}

	public void SetCurrent (int cur) {
		pcur=Mathf.Clamp (cur,0,pmax);
		transform.localScale=new Vector3((float)pcur/pmax,transform.localScale.y,transform.localScale.z);
	}
}
