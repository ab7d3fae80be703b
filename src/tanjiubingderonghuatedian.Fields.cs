/*
 * Declares two Vector3 fields and a Vector3 array that stays null until assigned.
 */
using UnityEngine;

public partial class tanjiubingderonghuatedian : MonoBehaviour
{
    private Vector3 yskedu, ysscale;
    private Vector3[] yspos;
}
