using UnityEngine;

// The start poses and positions that tanjiuerlipinghendetiaojian records once and returns to.
public partial class tanjiuerlipinghendetiaojian : MonoBehaviour
{
	private Vector3 gzLP0, gzRP0, ysgm1, ysgm2, ysgm3, ysgm4;
}
