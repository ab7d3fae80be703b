using UnityEngine;

// The start poses and positions that gucedaqiyadezhi records once and returns to.
public partial class gucedaqiyadezhi : MonoBehaviour
{
    private Vector3 t0, tmp, vecLaTiao, vecTrans, vecZhenTou;
}
