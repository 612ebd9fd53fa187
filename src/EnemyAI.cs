/*
 * Chases target with the Pathfinding Seeker. A path is requested every half second but only when
 * the previous search is done, and each error-free result replaces the path and restarts at its
 * first waypoint. FixedUpdate pushes the Rigidbody2D toward the current waypoint and flips
 * enemyGFX to face the push.
 */
using System        . Collections       ;
using System        . Collections.Generic;
using UnityEngine   ;
using UnityEngine.UI;
using Pathfinding;


public class EnemyAI : MonoBehaviour
{
   public Transform target;
   public float speed = 200f;
   public float nextWaypointDistance = 3f;

   public Transform enemyGFX;

   Path path;
   int currentWaypoint = 0;
   bool reachedEndOfPath = false;
   Seeker seeker;
   Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        seeker = GetComponent<Seeker>();
        rb = GetComponent<Rigidbody2D>();
        InvokeRepeating("UpdatePath",0f,.5f);
    }

    void UpdatePath ()
    {
        if (seeker.IsDone())
        {
            seeker.StartPath(rb.position,target.position,OnPathComplete);
        }
    }

    void OnPathComplete (Path p)
    {
        if (!p.error)
        {
            path = p;
            currentWaypoint = 0;
        }
    }

    void FixedUpdate()
    {
        if (path == null)
        {
            return;
        }
        if (currentWaypoint >= path.vectorPath.Count)
        {
            reachedEndOfPath = true;
            return;
        }else
        {
            reachedEndOfPath = false;
        }

        Vector2 direction = ((Vector2)path.vectorPath[currentWaypoint] - rb.position).normalized;
        // In FixedUpdate, Time.deltaTime is the fixed step, so at 0.02 s the default speed of 200
        // gives a force of 4 per step.
        Vector2 force = direction * speed * Time.deltaTime;

        rb.AddForce(force);

        float distance = Vector2.Distance(rb.position,path.vectorPath[currentWaypoint]);

        // The index advances once the body is within nextWaypointDistance, 3 by default, so no
        // waypoint has to be hit exactly.
        if (distance < nextWaypointDistance)
        {
        currentWaypoint++;
        }

        // A push between -0.01 and 0.01 on x leaves the last facing unchanged.
        if (force.x >= 0.01f)
        {
            enemyGFX.localScale = new Vector3(-1f,1f,1f);
        }else if (force.x <= -0.01f)
        {
              enemyGFX.localScale = new Vector3(1f,1f,1f);
        }
    }
}
