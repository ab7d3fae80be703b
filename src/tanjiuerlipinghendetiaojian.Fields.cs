/*
 * Declares six private Vector3 fields, all Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class tanjiuerlipinghendetiaojian : MonoBehaviour
{
	private Vector3 gzLP0, gzRP0, ysgm1, ysgm2, ysgm3, ysgm4;
}
