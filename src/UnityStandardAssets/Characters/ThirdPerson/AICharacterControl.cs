using UnityEngine;
using UnityEngine.AI;
using System.Runtime.CompilerServices;
using UnityEngine.UI;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    [RequireComponent(typeof (NavMeshAgent))]
    [RequireComponent(typeof (ThirdPersonCharacter))]
    public class AICharacterControl : MonoBehaviour
    {
        public UnityEngine.AI.NavMeshAgent agent { get; private set; }             // the navmesh agent required for the path finding
        public ThirdPersonCharacter character { get; private set; } // the character we are controlling
        public Transform target;                                    // target to aim for
        public Text DBGUI;

        // Use this for initialization
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Start()
        {
            // get the components on the object we need ( should not be null due to require component so no need to check )
            agent = GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();
            character = GetComponent<ThirdPersonCharacter>();

            // The agent only plans the path; the character moves and turns itself through Move,
            // fed with the agent's desired velocity.
            agent.updateRotation = false;
            agent.updatePosition = false;
        }


        // Update is called once per frame
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Update()
        {
            // A disabled agent can't take a destination, so the character is kept standing
            // instead.
            if (!agent.enabled)
            {
                character.Move(Vector3.zero, false, false);
                return;
            }

            // Keep the agent's simulated position on the character, which moves itself.
            agent.nextPosition = transform.position;

            if (target != null)
            {
                // Reset every frame so a moving target is followed.
                agent.SetDestination(target.position);
                character.Move(agent.desiredVelocity, false, false);
            }
            else
                character.Move(Vector3.zero, false, false);
        }

        /// <summary>
        /// A null target leaves the character standing in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTarget(Transform _target)
        {
            target = _target;
        }
    }
}
