using UnityEngine;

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
