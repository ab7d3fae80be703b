/*
 * Pulls the ball toward ciTie, handles dragging and releasing it, and reacts to its landing.
 * Update applies a pull when the ball is within offset and not being dragged. While the ball is
 * dragged, Update also switches off gravity and records whether the release point lies near the
 * start spot, so the ball can be snapped there. The collision handlers raise drag on contact and
 * spawn one virtualBall copy per drop, using the shared isFlash flag on phy_velverio_062.instance.
 */
using UnityEngine;

public partial class phy_velverio_062_Ball : MonoBehaviour
{
    public float speedNum;
    public float offset;
    public Rigidbody ballRigid;

    public Transform ciTie;

    public bool isSelectLookMove;
    public float moveSpeed;
    public GameObject virtualBall;
    public bool isReset;

    void Start()
    {
        speedNum = 0.3f;
        offset = 0.32f;
        ballRigid = transform.GetComponent<Rigidbody>();
        targetPos = new Vector3(0, 0.02f, 0);
    }

    void Update()
    {
        Vector3 dis = ciTie.position - transform.position;
        if (dis.magnitude <= offset && !(gameObject.layer == 8 && Lab3D.mouseState == (int)MouseState.MouseClick))
        {
            // The pull grows linearly as the ball nears ciTie. At a distance of 0.16 with offset
            // 0.32, the factor is 0.5, giving dis × 0.3 × 0.5 × 1.4 = dis × 0.21 as a velocity
            // change.
            ballRigid.AddForce(dis * speedNum * (offset - dis.magnitude) / offset * 1.4f, ForceMode.VelocityChange);
        }

        if (gameObject.layer == 8 && Lab3D.mouseState == (int)MouseState.MouseClick)
        {
            ballRigid.velocity = Vector3.zero;
            ballRigid.drag = 0.2f;
            ballRigid.useGravity = false;
            phy_velverio_062.instance.isFlash = false;
        }
        else
        {
            // Resetting the layer to 0 on every frame without a drag means layer 8 only marks a
            // drag in progress.
            gameObject.layer = 0;
            if (!isSelectLookMove)
            {
                ballRigid.useGravity = true;
            }
        }

        if (ciTie.gameObject.layer == 8 && Lab3D.mouseState == (int)MouseState.MouseClick)
        {
            ballRigid.drag = 0.2f;
        }

        if (Lab3D.mouseState == (int)MouseState.MouseClick && gameObject.layer == 8)
        {
            Vector3 pos = transform.position;
            // Release window: x from -0.475 to -0.425 and z from -0.04 to 0.04. Returning here
            // defers the snap until the drag ends.
            isReset = pos.x <= -0.425f && pos.x >= -0.475f && pos.z <= 0.04f && pos.z >= -0.04f;
            return;
        }

        if (isReset)
        {
            transform.position = new Vector3(-0.48f, 0.065f, 0);
            isReset = false;
        }
    }

    public void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.name == "LabVideos")
        {
            // Contact with this object only slows the ball. Contact with the surfaces below stops
            // it and sets isFlash.
            ballRigid.drag = 2;
            return;
        }
        if (collision.gameObject.name == "LabVertical" || collision.gameObject.name == "LabHorizontal"
            || collision.gameObject.name == "Ground" || collision.gameObject.name == "蛇")
        {
            ballRigid.drag = 20;
            ballRigid.velocity = Vector3.zero;
            phy_velverio_062.instance.isFlash = true;
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "LabVertical" || collision.gameObject.name == "LabHorizontal"
            || collision.gameObject.name == "Ground" || collision.gameObject.name == "蛇")
        {
            // isFlash limits spawning to the first landing after each drop or drag.
            if (!phy_velverio_062.instance.isFlash)
            {
                phy_velverio_062.instance.isFlash = true;
                GameObject tVirtualBall = Instantiate(virtualBall, transform.position, Quaternion.identity);
                tVirtualBall.gameObject.SetActive(true);
            }
        }
    }
}
