/*
 * Moves the LightSpot transform to the point where this particle system's particles last hit a
 * collider, once isStartMove is set.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class waterShowerCollision : MonoBehaviour
{
    public ParticleSystem part;
    private List<ParticleCollisionEvent> collisionEvent;
    public Transform LightSpot;
    public bool isStartMove;



    private void Start()
    {
        part = GetComponent<ParticleSystem>();
        collisionEvent = new List<ParticleCollisionEvent>();
    }

    
    void Update()
    {
        if (LightSoptPos != Vector3.zero && isStartMove)
        {
            LightSpot.transform.position = LightSoptPos;
            // The spot is activated only on its first move.
            if (!LightSpot.gameObject.activeSelf)
            {
                LightSpot.gameObject.SetActive(true);
            }
        }
    }

    void OnParticleCollision(GameObject other)
    {
        collisionEvent.Clear();
        ParticlePhysicsExtensions.GetCollisionEvents(part, other, collisionEvent);
        // Only the first collision event is kept. Update treats a zero position as no hit and
        // leaves the spot where it is.
        LightSoptPos = collisionEvent[0].intersection;
    }
}
