/*
 * Samples a flat spring as (x, y) rows: one row every 5 degrees over count turns, advancing
 * linearly along x to length; negative arguments yield an empty array.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public static class Arithmetic
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float[,] Generate2DSpring(float length, float radius, int count)
    {
        if (length < 0f || radius < 0f || count < 0)
        {
            return new float[0, 0];
        }
        // 72 rows per turn: count = 1 gives 73 rows.
        int steps = count * 360 / 5;
        float[,] points = new float[steps + 1, 2];
        for (int i = 0; i <= steps; i++)
        {
            float f = ((float)i * 5f + 180f) * Mathf.PI / 180f;
            float x = Mathf.Cos(f);
            float y = Mathf.Sin(f);
            float scale = radius / Mathf.Sqrt(2f + 2f * x * x);
            // At i = 0: x = -1 and scale = radius / 2, so the first point is (radius / 2, 0).
            x = length * i / steps + radius + scale * x;
            y = scale * y;
            points[i, 0] = x;
            points[i, 1] = y;
        }
        return points;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float[,,] Generate3DSpring(float length, float radius, int count)
    {
        if (length < 0f || radius < 0f || count < 0)
        {
            return new float[0, 0, 0];
        }
        return null;
    }
}
