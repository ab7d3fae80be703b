/*
 * A network behaviour that syncs no state: it writes nothing, reads nothing and reports no change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class Test : NetworkBehaviour
    {
        public override bool OnSerialize(NetworkWriter writer, bool forceAll)
        {
            // Returning false tells the network layer that nothing was written.
            return false;
        }

        public override void OnDeserialize(NetworkReader reader, bool initialState)
        {

        }

        void UNetVersion()
        {

        }
    }
