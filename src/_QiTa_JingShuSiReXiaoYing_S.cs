/*
 * Models a component in the shared circuit as one resistive cell joining two new nodes, and adds
 * that cell to RunElectrics.Circuit. After each circuit update it runs only the base behaviour.
 */
using UnityEngine;

public class _QiTa_JingShuSiReXiaoYing_S : ElectricsDevice
{
    protected override void InitCircuit()
    {
        nodes = new Lab.Electrics.Kernel.CircuitNode[2];
        for (int i = 0; i < nodes.Length; i++)
        {
            nodes[i] = new Lab.Electrics.Kernel.CircuitNode();
        }

        cells = new Lab.Electrics.Kernel.CircuitCell[1];
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.R, 0, 0);
        RunElectrics.Circuit.AddCell(cells[0]);
    }

    protected override void AfterCircuitUpdate()
    {
       base.AfterCircuitUpdate();
    }
}
