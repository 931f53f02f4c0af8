/*
 * Moves a NavMesh agent between waypoints. Each time it enters a mouseNode trigger it picks a new
 * speed and one of that node's two targets, and every frame it turns to face the current target.
 */
using UnityEngine;
using UnityEngine.AI;

public class MouseAI : MonoBehaviour {
	private NavMeshAgent agent;
	private float t;
	private PlayerController plc;
	private int d;
	private Vector3 target;

	void Awake ( ) {
		t=0.2f;
		plc = GameObject.Find ("GameManager").GetComponent<PlayerController> ();
		agent = GetComponent<NavMeshAgent> ();
	}

	void Start () {
		agent.speed=0.5f;
	}

	void Update () {
		transform.LookAt (target);
	}


	void OnTriggerEnter ( Collider col ) {
		if(col.gameObject.CompareTag("mouseNode")){
			agent.speed=UnityEngine.Random.Range(0.4f,1.3f);
			// Integer Random.Range excludes its maximum, so this yields 1 or 2 and each target has
			// even odds.
			if (UnityEngine.Random.Range(1,3)==1) target=col.gameObject.GetComponent<MouseWaypoint>().tr1.position; 
			else  target=col.gameObject.GetComponent<MouseWaypoint>().tr2.position;
			agent.SetDestination(target);
		}
	}
}
