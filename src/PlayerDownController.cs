/*
 * Records whether this trigger touches anything and the name of the last collider seen; any exit
 * clears both.
 */
using UnityEngine;

public class PlayerDownController : MonoBehaviour {
	public string cname;
	public bool inCol;
	
	void OnTriggerStay (Collider col)	{
		cname=col.name;
		inCol=true;
	}

	void OnTriggerEnter (Collider col)	{
		cname=col.name;
		inCol=true;
	}	

	void OnTriggerExit (Collider col)	{
		cname="";
		inCol=false;
	}
}
