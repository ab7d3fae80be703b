/*
 * Limits Vrcamera to drawing the layers in HitLayer. Each frame it turns BiaoDian, or TipText when
 * BiaoDian is hidden, to this transform's horizontal heading.
 */
using UnityEngine;

public partial class VReye : MonoBehaviour
{

    public GameObject Vrcamera;
    public GameObject BiaoDian;
    public GameObject TipText;
    public LayerMask HitLayer;
    // Use this for initialization
    void Start()
    {
        FindEye();
    }
    // Update is called once per frame
    void Update()
    {
        if (BiaoDian.activeSelf)
        {
            // Dropping y removes pitch, so forward (0, 0.7, 0.7) becomes (0, 0, 0.7), which gives
            // no rotation.
            Dir = new Vector3(transform.forward.x, 0, transform.forward.z);
            BiaoDian.transform.rotation = Quaternion.FromToRotation(Vector3.forward, Dir);
        }
        else if (TipText.activeSelf)
        {
            Dir = new Vector3(transform.forward.x, 0, transform.forward.z);
            TipText.transform.rotation = Quaternion.FromToRotation(Vector3.forward, Dir);
        }
    }
    private void FindEye()
    {
        Vrcamera.GetComponent<Camera>().cullingMask = HitLayer;
    }
}
