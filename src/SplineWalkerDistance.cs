using UnityEngine;

/// <summary>
/// Walks its object along Spline (the line through its control points) at Speed units a second,
/// forward or back, starting InitialDistance along it and starting over at the other end; Distance
/// is how far along it is.
/// </summary>
public class SplineWalkerDistance : MonoBehaviour
{
    public CurvySpline Spline;
    public float InitialDistance;
    public float Speed;
    public bool Forward = true;
    public float Distance { get; set; }

    protected virtual void Start()
    {
        Distance = InitialDistance;
    }

    protected virtual void Update()
    {
        if (Spline == null || Spline.ControlPointCount < 2)
        {
            return;
        }
        float length = 0;
        for (int i = 1; i < Spline.ControlPointCount; i++)
        {
            length += Vector3.Distance(Spline.ControlPoints[i - 1].Position, Spline.ControlPoints[i].Position);
        }
        Distance = Mathf.Repeat(Distance + (Forward ? Speed : -Speed) * Time.deltaTime, length);
        float rest = Distance;
        for (int i = 1; i < Spline.ControlPointCount; i++)
        {
            Vector3 from = Spline.ControlPoints[i - 1].Position, to = Spline.ControlPoints[i].Position;
            float step = Vector3.Distance(from, to);
            if (rest <= step || i == Spline.ControlPointCount - 1)
            {
                transform.position = step > 0 ? Vector3.Lerp(from, to, rest / step) : to;
                return;
            }
            rest -= step;
        }
    }
}

/// <summary>
/// The walker that LineCtrl060 keeps a field of; it walks as SplineWalkerDistance does.
/// </summary>
public class SplineWalkerDistance060 : SplineWalkerDistance
{
}

/// <summary>
/// A flow marker of LineText071, whose slider sets its Speed; it walks as SplineWalkerDistance does.
/// </summary>
public class SplineWalkerDistanceMain071 : SplineWalkerDistance
{
}
