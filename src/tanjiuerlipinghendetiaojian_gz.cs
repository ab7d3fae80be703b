/*
 * Socket marker whose linkobj holds the object attached to it.
 */
using UnityEngine;
using DG.Tweening;

public class tanjiuerlipinghendetiaojian_gz : MonoBehaviour
{
	public Transform linkobj;

}
