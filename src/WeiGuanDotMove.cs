/*
 * Roughly every quarter second, gives each grandchild of this object a new random Rigidbody
 * velocity, each axis drawn between -Speed and Speed times its own scale.
 */
using UnityEngine;

public class WeiGuanDotMove : MonoBehaviour
{
    private float time;
    public float Speed=3f;
    public float xSpeedScale=1f;
    public float ySpeedScale=1f;
    public float zSpeedScale=1f;
    void Start()
    {
        time = 0;
    }
    private void Update()
    {
        time += Time.deltaTime;
        // The timer resets to zero rather than subtracting 0.25, so time past the threshold is
        // dropped; at 60 fps this fires about every 15 to 16 frames.
        if (time > 0.25f)
        {
            for (int i=0;i<transform.childCount;i++)
            {
                for(int j=0;j<transform.GetChild(i).childCount;j++)
                {
                    transform.GetChild(i).GetChild(j).GetComponent<Rigidbody>().velocity = new Vector3(
                        xSpeedScale*Random.Range(-Speed,Speed), 
                        ySpeedScale*Random.Range(-Speed,Speed),
                        zSpeedScale*Random.Range(-Speed,Speed));
                }
            }  
            time = 0;
        }
    }
}
