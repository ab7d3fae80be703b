/*
 * Builds five line objects under Down_EMP_C from the same Resources prefab. They are spaced 0.1
 * apart along x from CubLine_2 and centred in z between CubLine_2 and CubLine_3. Each gets
 * TCControler endpoints spanning from CubLine_0 to CubLine_6 at CubLine_0's height and an arrow
 * child with its own colour. Each also has an end-point child that is hidden, has its collider
 * off, and is stored in DownLine_C_End at the same index. JianTou and AnglPoint are reused as
 * scratch fields in every block, so after the call they hold the children of DownLine_C[4].
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Networking;

public partial class _AnHe_S : MonoBehaviour
{
    /// <summary>
    /// DownLine_C and DownLine_C_End need at least five slots, and the CubLine objects and
    /// Down_EMP_C must be assigned. Each call instantiates five new objects and overwrites the
    /// array slots without destroying what they held before.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CreatDownLine_C()
    {
        // The prefab name is decoded at run time with the key "Yum". If the load returns nothing,
        // or the result is not a GameObject, this block fails before any line is configured.
        DownLine_C[0] = Instantiate(Resources.Load(_encode.Decode("WiIFAFMGDU8oTTYrSw==", "Yum"))) as GameObject;
        // The x offset is 0.4 here, and the later blocks use 0.3, 0.2, 0.1 and 0, so the set ends
        // at CubLine_2's x. The z is the midpoint: z values of 2 and 4 give 3. The object has no
        // parent yet, so this local position is also its world position.
        DownLine_C[0].transform.localPosition = new Vector3(CubLine_2.transform.position.x + 0.4f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
        DownLine_C[0].transform.localEulerAngles = new Vector3(90, 90, 0);
        // SetParent keeps the world pose by default, so the position and rotation set above are
        // unchanged after parenting.
        DownLine_C[0].transform.SetParent(Down_EMP_C.transform);
        // Both endpoints use CubLine_0's local y and z = 0, so the segment is level from
        // CubLine_0's x to CubLine_6's x. Refresh runs only after both endpoints are set.
        DownLine_C[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[0].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[0].GetComponent<TCControler>().Refresh();
        // Finds the arrow child by a decoded name prefix and colours it red. Reading .material
        // gives this renderer its own material copy, so each line's colour stays separate.
        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_C[0], _encode.Decode("ODlKTw==", "Yum"));
        JianTou.GetComponent<MeshRenderer>().material.SetColor(_encode.Decode("NQ==", "Yum"), new Color(1, 0, 0, 1));
        // The end-point child stays in the hierarchy but is neither rendered nor reachable by
        // physics queries.
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_C[0], _encode.Decode("ISo0Kyc1OSAvJS8k", "Yum"));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        DownLine_C_End[0] = AnglPoint;

        // The second line is offset by 0.3 with a magenta arrow; otherwise it is set up the same
        // way as the first.
        DownLine_C[1] = Instantiate(Resources.Load(_encode.Decode("WiIFAFMGDU8oTTYrSw==", "Yum"))) as GameObject;
        DownLine_C[1].transform.localPosition = new Vector3(CubLine_2.transform.position.x + 0.3f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
        DownLine_C[1].transform.localEulerAngles = new Vector3(90, 90, 0);
        DownLine_C[1].transform.SetParent(Down_EMP_C.transform);
        DownLine_C[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[1].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[1].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_C[1], _encode.Decode("ODlKTw==", "Yum"));
        JianTou.GetComponent<MeshRenderer>().material.SetColor(_encode.Decode("NQ==", "Yum"), new Color(1, 0, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_C[1], _encode.Decode("ISo0Kyc1OSAvJS8k", "Yum"));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        DownLine_C_End[1] = AnglPoint;

        // The third line is offset by 0.2 with a blue arrow.
        DownLine_C[2] = Instantiate(Resources.Load(_encode.Decode("WiIFAFMGDU8oTTYrSw==", "Yum"))) as GameObject;
        DownLine_C[2].transform.localPosition = new Vector3(CubLine_2.transform.position.x + 0.2f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
        DownLine_C[2].transform.localEulerAngles = new Vector3(90, 90, 0);
        DownLine_C[2].transform.SetParent(Down_EMP_C.transform);
        DownLine_C[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[2].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[2].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_C[2], _encode.Decode("ODlKTw==", "Yum"));
        JianTou.GetComponent<MeshRenderer>().material.SetColor(_encode.Decode("NQ==", "Yum"), new Color(0, 0, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_C[2], _encode.Decode("ISo0Kyc1OSAvJS8k", "Yum"));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        DownLine_C_End[2] = AnglPoint;

        // The fourth line is offset by 0.1 with a green arrow.
        DownLine_C[3] = Instantiate(Resources.Load(_encode.Decode("WiIFAFMGDU8oTTYrSw==", "Yum"))) as GameObject;
        DownLine_C[3].transform.localPosition = new Vector3(CubLine_2.transform.position.x + 0.1f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
        DownLine_C[3].transform.localEulerAngles = new Vector3(90, 90, 0);
        DownLine_C[3].transform.SetParent(Down_EMP_C.transform);
        DownLine_C[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[3].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[3].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_C[3], _encode.Decode("ODlKTw==", "Yum"));
        JianTou.GetComponent<MeshRenderer>().material.SetColor(_encode.Decode("NQ==", "Yum"), new Color(0, 1, 0, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_C[3], _encode.Decode("ISo0Kyc1OSAvJS8k", "Yum"));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        DownLine_C_End[3] = AnglPoint;

        DownLine_C[4] = Instantiate(Resources.Load(_encode.Decode("WiIFAFMGDU8oTTYrSw==", "Yum"))) as GameObject;
        // The fifth line has no x offset and sits exactly at CubLine_2's x.
        DownLine_C[4].transform.localPosition = new Vector3(CubLine_2.transform.position.x, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
        DownLine_C[4].transform.localEulerAngles = new Vector3(90, 90, 0);
        DownLine_C[4].transform.SetParent(Down_EMP_C.transform);
        DownLine_C[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[4].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[4].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_C[4], _encode.Decode("ODlKTw==", "Yum"));
        // A white arrow marks this last line, so the five colours run red, magenta, blue, green,
        // white from the largest offset to none.
        JianTou.GetComponent<MeshRenderer>().material.SetColor(_encode.Decode("NQ==", "Yum"), new Color(1, 1, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_C[4], _encode.Decode("ISo0Kyc1OSAvJS8k", "Yum"));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        // Stores this line's end point in the last of the five slots that the method fills.
        DownLine_C_End[4] = AnglPoint;
    }
}
