/*
 * Declares the circuit element kinds and the callback signatures for circuit start, stop,
 * completion and change events.
 */
using UnityEngine;

namespace Lab.Electrics.Kernel
{
    public enum CircuitCellType
    {
        R,
        U,
        I,
        C,
        L,
        D
    }
    public delegate void CircuitStart();
    public delegate void CircuitStop();
    public delegate void CircuitDone();
    public delegate void CircuitElectricChanged(bool boo);
    public delegate void CircuitChanged(int result);
}
