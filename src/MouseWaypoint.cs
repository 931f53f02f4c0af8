/*
 * Holds the two targets that MouseAI chooses between at this node.
 */
using UnityEngine;

public class MouseWaypoint : MonoBehaviour {
	public Transform tr1;
	public Transform tr2;
}
