// Stand-in for Unity's navigation agent: there is no navigation mesh, so no destination can be set and the agent wants no motion.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public bool updatePosition { get; set; } = true;
		public bool updateRotation { get; set; } = true;
		public Vector3 nextPosition { get; set; }
		public Vector3 desiredVelocity => Vector3.zero;
		public bool SetDestination(Vector3 target) => false;
	}
}
