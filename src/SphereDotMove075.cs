/*
 * Moves a rigidbody randomly: after InitSpeed supplies a speed and axis scale, Update alternates
 * between a fresh random velocity and zero velocity on a 0.25-second timer.
 */
using UnityEngine;

public class SphereDotMove075 : MonoBehaviour
{
    private float time;

    private bool limit;

    private Rigidbody selfRigid;

    private float xSpeedScale;

    private float ySpeedScale;

    private float zSpeedScale;

    private float Speed;

	private void Start ()
	{
        this.time = 0f;
	    this.selfRigid = base.GetComponent<Rigidbody>();
        // The renderer is switched on only when the shared instance's IsShowMini is set; otherwise
        // it keeps its prefab state.
        if (yingxiangkuosankuaimandeyingsu.instance.IsShowMini)
        {
            GetComponent<MeshRenderer>().enabled = true;
        }
	}

	private void Update ()
	{
        this.time += Time.deltaTime;
        if (time > 0.25f)
        {
            this.limit = !this.limit;
            if (this.limit)
            {
                this.time = 0f;
                // Each axis gets its own random value in [-Speed, Speed] times the scale, e.g.
                // Speed 2 and scale 0.5 give components within [-1, 1].
                this.selfRigid.velocity = new Vector3(xSpeedScale * Random.Range(-Speed, Speed), ySpeedScale * Random.Range(-Speed, Speed), zSpeedScale * Random.Range(-Speed, Speed));
            }
            else
            {
                this.selfRigid.velocity = Vector3.zero;
            }
        }
	}

    public void InitSpeed(float moveSpeed, float speedScale)
    {
        xSpeedScale = speedScale;
        Speed = moveSpeed;
        ySpeedScale = speedScale;
        zSpeedScale = speedScale;
    }
}
