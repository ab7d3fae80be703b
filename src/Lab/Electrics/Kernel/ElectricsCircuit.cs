/*
 * Simulates a lumped circuit as one dense linear system. It has one current unknown and one branch
 * equation per cell, and one voltage unknown and one current-balance equation per node. AddCell
 * and RemoveCell edit the cell and node lists and raise needRebuild. Update then goes through
 * Doing and Calculate, which on a rebuild first joins disconnected parts with temporary cells and
 * numbers the unknowns. Each step fills and solves the system, then writes voltages to nodes and
 * currents and voltage drops to cells. The A, B and x arrays are allocated once at MAX size and
 * reused, and C and L cells keep their own history between steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Lab.Electrics.Kernel
{
    /// <summary>
    /// Holds the topology, the solver arrays and the flags that decide whether a step recomputes.
    /// </summary>
    [Serializable]
    public class ElectricsCircuit
    {

        private static bool DEBUG = false;

        // 线性代数求解允许的精度
        public static float ZERO_I = 1E-08f;

        // 线性代数求解允许的精度
        public static float ZERO_U = 1E-06f;

        /// <summary>
        /// Caps the number of unknowns (cells plus nodes); Calculate returns 1 when a rebuild
        /// exceeds it.
        /// </summary>
        public static int MAX = 1000;


        /// <summary>
        /// Set from outside to force the next Update to solve again; Calculate clears it.
        /// </summary>
        public bool hasChanged = false;

        private bool electric = true;

        private bool needRebuild = false; // 重新建立方程组

        private bool isStable = true; // 电路工作状态是否稳定

        private bool needRedo = false; // 牛顿迭代法 or 精细模型的电压回退

        private List<CircuitCell> cells = new List<CircuitCell>();

        private List<CircuitNode> nodes = new List<CircuitNode>();

        /// <summary>
        /// Number of unknowns actually in use; only the top-left xCount square of A and the first
        /// xCount entries of B and x are read.
        /// </summary>
        private int xCount = 0;

        // 求解线性方程组
        private double[,] A = new double[MAX, MAX + 1];
        /// <summary>
        /// Right-hand side of the system, row for row with A.
        /// </summary>
        private double[] B = new double[MAX];
        /// <summary>
        /// Solution vector, indexed by the xID values that AllocationX assigns to cells and nodes.
        /// </summary>
        private double[] x = new double[MAX];

        /// <summary>
        /// Registers cells and their end nodes without duplicates; a cell already present still has
        /// its nodes checked and added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddCell(params CircuitCell[] cs){

			if (cs == null || cs.Length == 0)
			{
				return;
			}

			foreach (var cell in cs)
			{
				if (cell == null) continue;

				// Add this new cell
				if (cells.Contains(cell) == false)
				{
					cells.Add(cell);
					needRebuild = true;
				}

				// 正极
				if (cell.Node1 != null)
				{
					if (nodes.Contains(cell.Node1) == false)
					{
						nodes.Add(cell.Node1);
						needRebuild = true;
					}
				}

				// 负极
				if (cell.Node2 != null)
				{
					if (nodes.Contains(cell.Node2) == false)
					{
						nodes.Add(cell.Node2);
						needRebuild = true;
					}
				}
			}

			// Remove temptCell
			for (var j = cells.Count - 1; j >= 0; j--)
			{
				// Strips the temporary linking cells so that the next rebuild runs Link again on
				// the new topology.
				if (cells[j] is TempCircuitCell)
				{
					cells.Remove(cells[j]);
					needRebuild = true;
				}
			}
        }

        /// <summary>
        /// Detaches cells, zeroes their results, then drops temporary cells and any node that no
        /// remaining cell touches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveCell(params CircuitCell[] cs){

			if (cs == null || cs.Length == 0)
			{
				return;
			}

			foreach (var cell in cs)
			{
				if (cell == null) continue;

                cell.i = 0;
                cell.u = 0;

				// Both end nodes are zeroed even if other cells still use them; the rebuild
				// flagged below solves them again.
				cell.Node1.v = 0;
				cell.Node2.v = 0;

				cells.Remove(cell);
				needRebuild = true;
			}

			// Remove temptCell
			for (var i = cells.Count - 1; i >= 0; i--)
			{
				if (cells[i] is TempCircuitCell)
				{
					cells.Remove(cells[i]);
					needRebuild = true;
				}
			}

			// Clear nodes which have no connections
			for (var g = nodes.Count - 1; g >= 0; g--)
			{
                // A node is kept as soon as any remaining cell references it as Node1 or Node2.
                bool crossRemoveNode = true;
				foreach (var co in cells)
				{
					if (nodes[g] == co.Node1 || nodes[g] == co.Node2)
					{
						crossRemoveNode = false;
						break;
					}
				}

				if (crossRemoveNode == false) continue;
				nodes.RemoveAt(g);
				needRebuild = true;
			}
        }

        /// <summary>
        /// Empties the circuit; the arrays are zeroed over the full MAX range because xCount is
        /// reset first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearCircuit()
        {
            cells.Clear();
            nodes.Clear();

            xCount = 0;
            for (var a = 0; a < MAX; a++)
            {
                for (var b = 0; b < MAX; b++)
                {
                    A[a, b] = 0;
                }

                B[a] = 0;
                x[a] = 0;
            }
            hasChanged = true;
            isStable = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsElectric()
        {
            return electric;
        }

        /// <summary>
        /// Skips the solve only when nothing changed, the last state was stable and no rebuild is
        /// pending, so the previous results stay on cells and nodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Doing(float delta){

            if (hasChanged == false)
            {
                if (isStable == true)
                {
                    if (needRebuild == false)
                    {
                        return;
                    }
                }
            }

            // Nonzero codes from Calculate: 1 means too many unknowns, 2 means a singular system.
            if (Calculate(delta) != 0)
            {
                Debug.LogError("<unreadable>");
            }
        }

        /// <summary>
        /// Solves one time step; the flags are reset first, so even an early return leaves
        /// hasChanged false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int Calculate(float delta){
            int a;
            int b;

            hasChanged = false;
            isStable = true;

            if (cells.Count == 0 || nodes.Count == 0)
            {
                needRebuild = false;
                return 0;
            }

            if (needRebuild)
            {
                needRebuild = false;
                Link();

                // Counted after Link, so temporary cells are included; for example, 4 cells and 3
                // nodes give 7 unknowns.
                xCount = cells.Count + nodes.Count;

                if (xCount > MAX)
                {
                    return 1; // 电路过于复杂
                }

                AllocationX();
            }

            do
            {
                // Only the used corner is cleared; FillHLS writes individual entries and relies on
                // everything else being zero.
                for (a = 0; a < xCount; a++)
                {
                    for (b = 0; b < xCount; b++)
                    {
                        A[a, b] = 0;
                    }

                    B[a] = 0;
                    x[a] = 0;
                }

                FillHLS(delta);

                if (SolveHLS() == 1)
                {
                    return 2;
                }

                needRedo = false;

                foreach (var n in nodes)
                {
                    n.v = (float) x[n.xID];
                }

                foreach (var cell in cells)
                {
                    cell.i = (float) x[cell.xID];
                    // The drop is Node1 minus Node2, which matches the sign convention of the
                    // branch rows.
                    cell.u = cell.Node1.v - cell.Node2.v;
                }

                if (needRedo)
                {
                    Debug.LogError("<unreadable>");

                    foreach (var cell in cells)
                    {
                        // On a redo, capacitors and inductors are put back to their previous-step
                        // current and voltage before the system is filled again.
                        if (cell.Type == CircuitCellType.C || cell.Type == CircuitCellType.L)
                        {
                            cell.u = cell.old_u;
                            cell.i = cell.old_i;
                        }
                    }
                }
            } while (needRedo);

            return 0;
        }

        /// <summary>
        /// Gaussian elimination with partial pivoting, then back substitution. Returns 1 when a
        /// diagonal entry is still zero, which means the circuit has no unique solution.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int SolveHLS(){
            int i, j, k;
            double ratio;

            PrintHLS("<unreadable>");

            for (i = 0; i < xCount; i++)
            {
                // Picks the row at or below the diagonal with the largest magnitude in column i,
                // which keeps rounding error small.
                j = i;
                for (k = i + 1; k < xCount; k++)
                {
                    if (Math.Abs(A[k, i]) > Math.Abs(A[j, i]))
                    {
                        j = k;
                    }
                }

                // A column that is all zero is skipped; A[i,i] stays zero, and back substitution
                // later reports it.
                if (A[j, i] == 0.0)
                {
                    continue;
                }

                if (j != i)
                {
                    ratio = B[i];
                    B[i] = B[j];
                    B[j] = ratio;

                    // The swap starts at column i because both rows are already zero to the left
                    // of it.
                    for (int c = i; c < xCount; c++)
                    {
                        ratio = A[i, c];
                        A[i, c] = A[j, c];
                        A[j, c] = ratio;
                    }
                }

                // The row is scaled so the pivot becomes 1, so back substitution needs no
                // division.
                ratio = A[i, i];
                for (k = i; k < xCount; k++)
                {
                    A[i, k] /= ratio;
                }

                B[i] /= ratio;

                for (k = i + 1; k < xCount; k++)
                {
                    ratio = A[k, i];
                    for (int c = i; c < xCount; c++)
                    {
                        A[k, c] -= A[i, c] * ratio;
                    }

                    B[k] -= B[i] * ratio;
                }

                PrintHLS("<unreadable>" + i);
            }

            PrintHLS("<unreadable>");

            // Example: A=[[2,4],[1,3]], B=[2,1]. Elimination gives [[1,2],[0,1]] with B=[1,0], so
            // x1=0 and x0=1-2*0=1.
            for (i = xCount - 1; i >= 0; i--)
            {
                if (A[i, i] == 0)
                {
                    x[i] = 0;
                    return 1;
                }

                x[i] = B[i];
                for (k = i + 1; k < xCount; k++)
                {
                    x[i] -= x[k] * A[i, k];
                }
            }

            PrintHLS("<unreadable>");
            return 0;
        }

        /// <summary>
        /// Dumps each row of A with its B value, then x; it does nothing unless DEBUG is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrintHLS(string title){
            string s;

            if (DEBUG == false)
            {
                return;
            }

            Debug.Log("<unreadable>" + title + "<unreadable>");

            for (var j = 0; j < xCount; j++)
            {
                s = "<unreadable>" + j + "<unreadable>";

                for (var k = 0; k < xCount; k++)
                {
                    s = s + A[j, k] + "<unreadable>";
                }

                s += B[j].ToString();
                Debug.Log(s);
            }

            s = "<unreadable>";
            for (var l = 0; l < xCount; l++)
            {
                s = s + x[l] + "<unreadable>";
            }

            Debug.Log(s);
            Debug.Log("");
        }

        /// <summary>
        /// Makes every node reachable from nodes[0], so that no isolated part is left without a
        /// ground reference. Such a part would make the system singular. Each pass floods from
        /// nodes[0], joins the first unreached node to nodes[0] with a TempCircuitCell of type R,
        /// and repeats. Example: with nodes a, b, c and one cell a-b, one temporary cell a-c is
        /// added and the second pass finds all nodes linked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Link(){

            bool onceMore;
            TempCircuitCell tempCell;

            if (nodes.Count == 0)
            {
                return;
            }

            do
            {
                onceMore = false;
                foreach (var node in nodes)
                {
                    node.isLinked = false;
                }

                SetLinked(nodes[0]);

                foreach (var node in nodes)
                {
                    if (node.isLinked)
                    {
                        continue;
                    }
                    tempCell = new TempCircuitCell(nodes[0],node,CircuitCellType.R,0,0);
                    cells.Add(tempCell);
                    onceMore = true;

                    break;
                } // End Link Check

            } while (onceMore);
        }

        /// <summary>
        /// Depth-first flood over the cells; the recursion can go as deep as the node count, and
        /// both nodes of every cell must be set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetLinked(CircuitNode node){
            node.isLinked = true;

            foreach (var cell in cells)
            {
                if (node == cell.Node1 && cell.Node2.isLinked == false)
                {
                    SetLinked(cell.Node2);
                }
                else if (node == cell.Node2 && cell.Node1.isLinked == false)
                {
                    SetLinked(cell.Node1);
                }
            }
        }


        /// <summary>
        /// Cells take the indices 0..cells-1 and nodes follow; for example, 3 cells and 2 nodes
        /// give cells 0-2 and nodes 3-4, with xCount 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AllocationX(){
            xCount = 0;
            foreach (var cell in cells)
            {
                cell.xID = xCount++;
            }

            foreach (var n in nodes)
            {
                n.xID = xCount++;
            }
        }

        /// <summary>
        /// Writes one branch row per cell in list order, then one current-balance row per node. The
        /// last node row is then replaced by the ground equation for nodes[0].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillHLS(float delta){
            int i, j;
            float oldEu;
            CircuitCellType type;

            i = 0;

            foreach (var cell in cells)
            {
                type = cell.Type;

                switch (type)
                {
                    case CircuitCellType.C:
                        A[i, cell.Node1.xID] = 1;
                        A[i, cell.Node2.xID] = -1;
                        A[i, cell.xID] = -cell.r;
                        // Trapezoidal update of the source voltage: old_e plus the mean of the
                        // last two currents times delta over the capacitance. Example: old_e=1,
                        // i=old_i=0.02, delta=0.01, value=0.001 gives 1.2.
                        oldEu = cell.old_e + (cell.i + cell.old_i) * 0.5f * delta / cell.value;

                        // If old_u lies between old_e and the new value, that value is replaced by
                        // old_u and the stored u and i are zeroed. With the example above and
                        // old_u=1.1, it is clamped to 1.1.
                        if ((cell.old_u - cell.old_e > 0 && cell.old_u - oldEu < 0) ||
                            (cell.old_u - cell.old_e < 0 && cell.old_u - oldEu > 0))
                        {
                            oldEu = cell.old_u;
                            A[i, cell.xID] = -1;
                            cell.u = 0;
                            cell.i = 0;
                        }

                        B[i] = oldEu;
                        // The history is advanced here, so each fill moves a capacitor one step
                        // forward.
                        cell.old_e = oldEu;
                        cell.old_u = cell.u;
                        cell.old_i = cell.i;
                        i++;
                        ElectricsCommon.hasChanged = true;
                        break;

                    case CircuitCellType.I:
                        A[i, cell.xID] = 1;
                        // The cell's current unknown is fixed directly to -value.
                        B[i] = -cell.value;
                        i++;
                        break;

                    case CircuitCellType.L:
                        A[i, cell.Node1.xID] = 1;
                        A[i, cell.Node2.xID] = -1;
                        // Backward Euler for V1-V2 = r*I + value*(I-i_prev)/delta. With value=0.1
                        // and delta=0.01, the coefficient is -r-10 and B is -10*i_prev.
                        A[i, cell.xID] = -cell.r - cell.value / delta;
                        B[i] = -cell.value / delta * cell.i;
                        cell.old_u = cell.u;
                        cell.old_i = cell.i;
                        i++;
                        ElectricsCommon.hasChanged = true;
                        break;

                    case CircuitCellType.R:
                        A[i, cell.Node1.xID] = 1;
                        A[i, cell.Node2.xID] = -1;
                        // Ohm's law with value as the resistance; for example, value=10 and a
                        // 5-volt drop give I=0.5.
                        A[i, cell.xID] = -cell.value;
                        B[i] = 0;
                        i++;
                        break;

                    case CircuitCellType.D:
                        A[i, cell.Node1.xID] = 1;
                        A[i, cell.Node2.xID] = -1;
                        // The sign of the last current picks the resistance: r after a positive
                        // current, value otherwise. B stays 0 from the reset.
                        if (cell.i > 0)
                        {
                            A[i, cell.xID] = -cell.r;
                        }
                        else
                        {
                            A[i, cell.xID] = -cell.value;
                        }
                        i++;
                        ElectricsCommon.hasChanged = true;
                        break;

                    case CircuitCellType.U:
                        A[i, cell.Node1.xID] = 1;
                        A[i, cell.Node2.xID] = -1;
                        A[i, cell.xID] = -cell.r;
                        // Voltage source: V1-V2 = value + r*I.
                        B[i] = cell.value;
                        i++;
                        break;
                }
            }

            // Fill extra equation
            foreach (var node in nodes)
            {
                foreach (var cell in cells)
                {
                    if (node == cell.Node1)
                    {
                        // Current leaving through Node1 counts +1 and current arriving at Node2
                        // counts -1. Every cell column therefore sums to zero over the node rows,
                        // so one of these rows is redundant.
                        A[i, cell.xID] = 1;
                    }
                    else if (node == cell.Node2)
                    {
                        A[i, cell.xID] = -1;
                    }
                }

                i++;
            }

            // Steps back to the last node row, which is overwritten below.
            i--;

            // start = zero node's ID.
            j = nodes[0].xID;

            // ensure this node on ground.
            A[i, j] = 1;

            // This leaves the row as x[j]=1*V(nodes[0]) with a zero right-hand side from the
            // reset, which fixes nodes[0] at 0.
            for (var n = 0; n < xCount; n++)
            {
                if (n == j)
                {
                    continue;
                }

                A[i, n] = 0;
            }

            B[j] = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start(){
            // Forces the next Update to link, number and fill the system from scratch.
            needRebuild = true;
        }

        /// <summary>
        /// Runs one solve step; with DEBUG set, it also logs each cell between its nodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(float delta){

            Doing(delta);

            if (DEBUG == false)
            {
                return;
            }

            Debug.Log("<unreadable>");
            for (int a = 0; a < cells.Count; a++)
            {
                var cell = cells[a];
                Debug.Log(a.ToString("<unreadable>") + "<unreadable>" + cell.Node1 + "<unreadable>" + cell + "<unreadable>" + cell.Node2 );
            }

            Debug.Log(float.MaxValue + "<unreadable>" + float.MinValue);
            Debug.Log("");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop(){
        }
    }
}
