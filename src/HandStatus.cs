/// <summary>
/// None comes last with value 7, after the seven axis combinations. Code that tests ranges relies
/// on that order.
/// </summary>
public enum MegaAffect { X, Y, Z, XY, XZ, YZ, XYZ, None };

public enum HandTyp {LeftHand, RightHand}

/// <summary>
/// Numbering starts at 1, so a zero byte, which is the default, names no finger. The byte base
/// keeps stored values small.
/// </summary>
public enum FingersType : byte
{
    Thumb = 1,
    Index = 2,
    Middle = 3,
    Ring = 4,
    Pinky = 5
}

/// <summary>
/// Saved components store these by value, so append new modes at the end rather than inserting
/// them.
/// </summary>
public enum MegaDeformType { Old, RayCast, NearPoint };
public enum MegaJobType { Modifier, FaceNormalCalc, VertexNormalCalc, FaceTangentCalc, VertexTangentCalc };

public enum MegaBlendAnimMode { Replace, Additive }

public enum MegaHoseType { Round, Rectangle, DSection };
public enum MegaHoseSmooth { SMOOTHALL, SMOOTHNONE, SMOOTHSIDES, SMOOTHSEGS }

public enum MeshShapeType
{
    Fill,
    Tube,
    Box,
    Ribbon
}

public enum MegaMeltMat { Ice, Glass, Jelly, Plastic, Custom }
public enum MegaIntegrator { Euler, Verlet, VerletTimeCorrected, MidPoint }

/// <summary>
/// Custom is first, value 0, so a field that was never set defaults to custom rubber settings.
/// </summary>
public enum MegaRubberType { Custom, SoftRubber, HardRubber, Jelly, SoftLatex }

/// <summary>
/// The trailing comma adds no member; Alpha stays at 3.
/// </summary>
public enum MegaChannel { Red, Green, Blue, Alpha, }
public enum MegaNormType { Normals, Vertices, Average }
public enum MegaNormalMethod { Unity, Mega }

public enum MegaVolumeType { Box, Sphere }

public enum MegaLinkSrc { Position, LocalPosition, Rotation, LocalRotation, Scale, DotRotation, Angle, RotationXY, RotationXZ, RotationYZ };

/// <summary>
/// Unlike MegaChannel, None here is value 4, an extra choice that selects no weight channel.
/// </summary>
public enum MegaWeightChannel { Red, Green, Blue, Alpha, None }
public enum MegaAxis { X, Y, Z };
/// <summary>
/// No Z or combined Z axis exists here; only X, Y and XY can be chosen.
/// </summary>
public enum MegaEffectAxis { X, Y, XY, };
public enum MegaInterpMethod { None, Linear, Bez };
public enum MegaFallOff { Gauss, Linear, Point };
public enum MegaHandleType { Position, Free };
public enum MegaAlter { Offset, Scale, Both };

public enum MegaMorphAnimType { Bezier, Hermite }

public enum MegaPaintMode { Add, Subtract, Set, Multiply, }

public enum MegaRepeatMode
{
    Loop,
    Clamp,
    PingPong
}
public enum MegaShapeEase
{
    Linear,
    Sine
}

public enum CurvyOrientation
{
    /// <summary>
    /// No orientation. All control point quaternions will use the initial up vector (ControlPoint transform up or world.up.normalized)
    /// </summary>
    None,
    /// <summary>
    /// Uses the control point's transform tangent -> LookRotation(tangent);
    /// </summary>
    Tangent,
    /// <summary>
    /// Orientation based on the transform of a control point.
    /// </summary>
    ControlPoints
}

public enum CurvyOrientationSwirl
{
    /// <summary>
    /// No swirling. Uses the initial up vector (ControlPoint transform up or world.up.normalized)
    /// </summary>
    None,
    /// <summary>
    /// The segment(s) between the two control points are swirled
    /// </summary>
    Segment,
    /// <summary>
    /// Add swirling to the control point's quaternion. Does not affect the segments between.
    /// </summary>
    Spline
}
/// <summary>
/// Defines the initial up vector for the spline
/// </summary>
public enum CurvyInitialUpDefinition
{
    /// <summary>
    /// From the control point transform's up vector while in Runtime, in the scene view the transform's up axis is snapped to the closest world axis.
    /// </summary>
    ControlPoint,
    /// <summary>
    /// Calculated from the world axis closest to the tangent (same method is used in SplinePositionSector)
    /// </summary>
    MinAxis
}

/// <summary>
/// Spline interpolation
/// </summary>
public enum CurvyInterpolation
{
    /// <summary>
    /// No smoothing between control points
    /// </summary>
    Linear,
    // 4 points needed, hull must align
    /// <summary>
    /// Hermite Polynomials
    /// </summary>
    CatmulRom,
    /// <summary>
    /// Similar to CatmulRom
    /// </summary>
    TCB,
    /// <summary>
    /// Bezier with 2 control points
    /// </summary>
    Bezier
}

/// <summary>
/// How to handle values &lt; 0 or &gt; length
/// </summary>
public enum CurvyClamping
{
    /// <summary>
    /// Clamp values to length
    /// </summary>
    Clamp,
    /// <summary>
    /// Starts at either end
    /// </summary>
    Loop,
    /// <summary>
    /// Goes to the spline's start resp it's end, where it starts over backwards, goes back to 0, and so on...
    /// </summary>
    PingPong
}

/// <summary>
/// The explicit 0 and 1 pin the stored values, so renaming or reordering keeps saved modes intact.
/// </summary>
public enum SplinePathCloneBuilderMode
{
    CloneIndividual = 0,
    CloneGroup = 1
}

/// <summary>
/// Graphic is value 0 and therefore the default ray cast target.
/// </summary>
public enum _JDUICanvasRayCast{ Graphic, World }
