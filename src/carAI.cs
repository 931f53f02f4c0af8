/*
 * Sends the target's position to the NavMeshAgent every frame, so the car follows a moving target.
 */
using UnityEngine;
using UnityEngine.AI;

public class carAI : MonoBehaviour
{
    public Transform target;
    private NavMeshAgent agent;

    private void Start()
    {
        agent =GetComponent<NavMeshAgent>();
    }
    // Update is called once per frame
    void Update()
    {
        agent.SetDestination(target.position);
    }
}
