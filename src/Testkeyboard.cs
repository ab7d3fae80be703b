/*
 * Network behaviour with no synced state: serialization writes nothing and reports no change,
 * deserialization reads nothing.
 */
using UnityEngine;
using UnityEngine.Networking;
public class Testkeyboard : NetworkBehaviour
{
  private void UNetVersion()
  {
  }

  public override bool OnSerialize(NetworkWriter writer, bool forceAll) => false;

  public override void OnDeserialize(NetworkReader reader, bool initialState)
  {
  }
}
