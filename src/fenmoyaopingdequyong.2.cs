using UnityEngine;

// The start poses and positions that fenmoyaopingdequyong records once and returns to.
public partial class fenmoyaopingdequyong : MonoBehaviour
{
    private Vector3 ysshiguan, ysyaoshi;
}
