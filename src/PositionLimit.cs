/*
 * Serializable settings holder whose single flag turns limits on by default.
 */
using System;
using UnityEngine;

[Serializable]
public class PositionLimit
{
    public bool EnableLimits = true;
}
