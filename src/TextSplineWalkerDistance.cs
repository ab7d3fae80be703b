using System.Collections.Generic;

/// <summary>
/// A follower flow arrow: it walks its spline as SplineWalkerDistance does, the way the leading
/// arrow (TextSplineWalkerDistanceMain) goes.
/// </summary>
public class TextSplineWalkerDistance : SplineWalkerDistance
{
}

/// <summary>
/// The leading flow arrow: it walks its spline and turns the followers in listWalkerDistance the
/// way it goes, so reversing the current reverses them all.
/// </summary>
public class TextSplineWalkerDistanceMain : SplineWalkerDistance
{
    public List<TextSplineWalkerDistance> listWalkerDistance = new List<TextSplineWalkerDistance>();

    void LateUpdate()
    {
        foreach (TextSplineWalkerDistance walker in listWalkerDistance)
        {
            if (walker != null)
            {
                walker.Forward = Forward;
            }
        }
    }
}
