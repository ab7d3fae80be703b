/*
 * Keeps four private Vector3 values, all starting at Vector3.zero.
 */
using UnityEngine;

public partial class duilazhujiqiranshaodetanjiu : MonoBehaviour
{
	private Vector3 ysdao, ysganzao, yshc, ysshihuisui;
}
