using UnityEngine;

// The start poses and positions that tanjiulazhuderonghuatedian records once and returns to.
public partial class tanjiulazhuderonghuatedian : MonoBehaviour
{
    private Vector3 initHuoChaiPosition, yskedu, ysscale;
    private Vector3[] yspos = new Vector3[32];   // one per ice cube
}
