/*
 * Detaches the object and eases it toward a world position, and can later put it back under its
 * first parent at its first local offset. Start records that parent and offset, so it must run
 * before ResetState.
 */
using UnityEngine;

public partial class Movedianhe : MonoBehaviour
{
    public bool IsShow;
    public bool IsMove;
    Transform startParent;

    private void Start()
    {
        startParent = transform.parent;
        startLocalPos = transform.localPosition;
    }

    void Update()
    {
        if (IsMove)
        {
            // Each frame covers 10·deltaTime of the remaining distance, about a sixth at 60 fps,
            // so the motion slows as it nears the target.
            transform.position = Vector3.Lerp(transform.position, targetPos, 10 * Time.deltaTime);
            if(transform.position == targetPos)
            {
                IsMove = false;
            }
        }
    }
    public void onStart(Vector3 pos)
    {
        IsShow = false;
        // Unparenting keeps the world target from shifting if the old parent moves.
        transform.SetParent(null);
        targetPos = pos;
        IsMove = true;
    }

    public void ResetState()
    {
        IsShow = true;
        transform.SetParent(startParent);
        transform.localPosition = startLocalPos;
        IsMove = false;
    }
}
