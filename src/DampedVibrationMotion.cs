/*
 * Simulates a value swinging around a balance point with shrinking overshoot, clamped to a range.
 * Call SetRange and SetK first, then ResetTarget to start a motion, then Move once per frame; Move
 * advances Current using Time.deltaTime. The private sta and dst mark the start and end of the
 * current swing, and each reached end starts a new swing back past Balance.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class DampedVibrationMotion
{
    private float eo;

    private float ep;

    private float eq;

    private float er;

    private float es;

    private float et;

    /// <summary>
    /// Start of the current swing; dst is where that swing ends.
    /// </summary>
    private float sta;

    private float dst;

    public float Balance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return eo;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            eo = value;
        }
    }

    public float Current
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return ep;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            ep = value;
        }
    }

    public float RangeMin
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return eq;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            eq = value;
        }
    }

    public float RangeMax
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return er;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            er = value;
        }
    }

    public float K
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return es;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            es = value;
        }
    }

    public float Speed
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return et;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            et = value;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetRange(float a, float b)
    {
        RangeMin = Mathf.Min(a, b);
        RangeMax = Mathf.Max(a, b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsStable()
    {
        // Exact equality; Move makes it true by snapping Current to Balance once swings become
        // tiny.
        return Balance == Current;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetK(float k)
    {
        // Clamps to [0, 1]: K = 1 ends a swing at Balance, K = 0 ends it mirrored past Balance at
        // full amplitude.
        if (k <= 0f)
        {
            k = 0f;
        }
        else if (k > 1f)
        {
            k = 1f;
        }
        K = k;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetTarget(float cur, float bal)
    {
        if (cur < RangeMin)
        {
            cur = RangeMin;
        }
        else if (cur > RangeMax)
        {
            cur = RangeMax;
        }
        if (bal < RangeMin)
        {
            bal = RangeMin;
        }
        else if (bal > RangeMax)
        {
            bal = RangeMax;
        }
        Current = cur;
        Balance = bal;
        sta = Current;
        // Overshoot target: with K = 0.5, cur = 0 and bal = 10, dst = 15; the later swings end at
        // 7.5, then 11.25, each distance from Balance multiplied by (1 - K).
        dst = Current + (Balance - Current) * (2f - K);
        if (dst < RangeMin)
        {
            dst = RangeMin;
        }
        else if (dst > RangeMax)
        {
            dst = RangeMax;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public float Move()
    {
        // dst is left unchanged in this branch, so once a swing end was clamped to a range edge,
        // every later call eases Current toward Balance here instead of swinging, until
        // ResetTarget.
        if (dst == RangeMax || dst == RangeMin)
        {
            Current += (Balance - Current) * (2f - K) / 2f * 100f * Time.deltaTime;
            if (Current > RangeMax)
            {
                Current = RangeMax;
            }
            else if (Current < RangeMin)
            {
                Current = RangeMin;
            }
            return Current;
        }
        if (sta < dst)
        {
            if (Current < Balance)
            {
                // Speeds up with distance from the swing start until Balance is passed, then slows
                // with the distance left to dst; the 0.05 keeps the step nonzero at both ends.
                Current += (Current - sta + 0.05f) * Speed * 100f * Time.deltaTime;
            }
            else
            {
                Current += (dst - Current + 0.05f) * Speed * 100f * Time.deltaTime;
            }
            if (Current >= dst)
            {
                Current = dst;
                sta = Current;
                // For K in [0, 1] the new end is no farther from Balance than this one, so it
                // stays inside the range without clamping.
                dst = Current + (Balance - Current) * (2f - K);
            }
        }
        else if (sta > dst)
        {
            if (Current > Balance)
            {
                Current += -(sta - Current + 0.05f) * Speed * 100f * Time.deltaTime;
            }
            else
            {
                Current += -(Current - dst + 0.05f) * Speed * 100f * Time.deltaTime;
            }
            if (Current <= dst)
            {
                Current = dst;
                sta = Current;
                dst = Current + (Balance - Current) * (2f - K);
            }
        }
        // Swings below 0.001 end the motion at Balance; this also covers cur == bal, where neither
        // branch above runs.
        if (Mathf.Abs(dst - sta) < 0.001)
        {
            Current = Balance;
            sta = Balance;
            dst = Balance;
        }
        return Current;
    }
}
