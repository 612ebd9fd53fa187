/*
 * Sends the NavMeshAgent toward the object tagged Player found at start, resetting the destination
 * every frame so it follows that object.
 */
using UnityEngine;

public class EnemyAgent : MonoBehaviour
{
    public UnityEngine.AI.NavMeshAgent agent;
    Transform targettoFollow;
    void OnValidate() {
        if(!agent){
            agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        }
    }

    void Start() {
        targettoFollow = GameObject.FindWithTag("Player").transform;
    }

    void Update() {
        agent.SetDestination(targettoFollow.position);
    }
}
