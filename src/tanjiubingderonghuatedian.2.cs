using UnityEngine;

// The start poses and positions that tanjiubingderonghuatedian records once and returns to.
public partial class tanjiubingderonghuatedian : MonoBehaviour
{
    private Vector3 yskedu, ysscale;
    private Vector3[] yspos = new Vector3[32];   // one per ice cube
}
