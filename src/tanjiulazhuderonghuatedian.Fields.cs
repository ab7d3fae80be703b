/*
 * Declares three Vector3 fields and a Vector3 array that stays null until assigned.
 */
using UnityEngine;

public partial class tanjiulazhuderonghuatedian : MonoBehaviour
{
    private Vector3 initHuoChaiPosition, yskedu, ysscale;
    private Vector3[] yspos;
}
