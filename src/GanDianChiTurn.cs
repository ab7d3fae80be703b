/*
 * Rotates the DianChi object by 90 degrees about its local Y axis when this object is clicked. An
 * object named "Right" subtracts 90 degrees and one named "Left" adds 90. Update keeps turny in
 * sync with DianChi's Y angle each frame.
 */
using UnityEngine;

public class GanDianChiTurn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }
    public GameObject DianChi;

    private float turny=0;

    // Update is called once per frame
    void Update()
    {     
        turny = DianChi.transform.localEulerAngles.y;
    }
    private void OnMouseDown()
    {
        Debug.Log("旋转电池有问题");
        // Any other object name rotates nothing and only logs.
        if(this.transform.name=="Right")
        {
            turny = DianChi.transform.localEulerAngles.y; ;
            // For example, a Y of 90 becomes 0 after a Right click.
            turny-=90f;
            DianChi.transform.localEulerAngles = new Vector3(DianChi.transform.localEulerAngles.x,turny,DianChi.transform.localEulerAngles.z);
            
        }
        else if(this.transform.name=="Left")
        {
            turny = DianChi.transform.localEulerAngles.y; ;
            turny+=90f;
            DianChi.transform.localEulerAngles = new Vector3(DianChi.transform.localEulerAngles.x,turny,DianChi.transform.localEulerAngles.z);

        }
        Debug.Log(turny);
    }
}
