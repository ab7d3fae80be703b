// Stand-in for the old UNet high-level API that src's components derive from: nothing is sent or received.
namespace UnityEngine.Networking
{
	public class NetworkWriter { }
	public class NetworkReader { }

	public class NetworkBehaviour : MonoBehaviour
	{
		public virtual bool OnSerialize(NetworkWriter writer, bool initialState) => false;
		public virtual void OnDeserialize(NetworkReader reader, bool initialState) { }
	}
}
