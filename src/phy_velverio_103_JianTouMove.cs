/*
 * Slides the object along local x from -0.15 to 0.15 at speed units per second, jumping back to
 * -0.15 on arrival so it loops.
 */
using UnityEngine;

public partial class phy_velverio_103_JianTouMove : MonoBehaviour {
    public float speed;


    void Start()  {
                targetPos = new Vector3(0.15f, 0, 0);
                resetPos = new Vector3(-0.15f, 0, 0);
    }

    void Update()  {
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, targetPos, speed * Time.deltaTime);

        if (transform.localPosition == targetPos)
        {
            transform.localPosition = resetPos;
        }

    }
}
