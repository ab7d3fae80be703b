using UnityEngine;

// The start poses and positions that duilazhujiqiranshaodetanjiu records once and returns to.
public partial class duilazhujiqiranshaodetanjiu : MonoBehaviour
{
	private Vector3 ysdao, ysganzao, yshc, ysshihuisui;
}
