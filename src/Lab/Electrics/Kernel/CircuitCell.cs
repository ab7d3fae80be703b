using System;

namespace Lab.Electrics.Kernel
{
    /// <summary>
    /// 电路节点
    /// </summary>
    [Serializable]
    public class CircuitNode
    {
        public Single v;//电位
        
        /// <summary>
        /// isLinked and xID are internal, so only this assembly sets them.
        /// </summary>
        internal Boolean isLinked;
        internal Int32 xID;

        public override string ToString()
        {
            return "Node:" + xID + ",v:" + v;
        }
    }

    /// <summary>
    /// 电路单元
    /// </summary>
    [Serializable]
    public partial class CircuitCell
    {
        internal CircuitCellType Type;//类型
        public CircuitNode Node1;
        public CircuitNode Node2;

        /// <summary>
        /// old_e, old_u and old_i hold the previous values of e, u and i.
        /// </summary>
        public Single r, e, old_e, value, i, u;
        internal Single old_u;
        internal Single old_i;

        internal Int32 xID;

        /// <summary>
        /// r is the internal resistance; arg is the value: resistance (R, D reverse), voltage (U),
        /// current (I), capacitance (C) or inductance (L).
        /// </summary>
        public CircuitCell(CircuitNode node1, CircuitNode node2, CircuitCellType type, Single r, Single arg)
        {
            Node1 = node1;
            Node2 = node2;
            Type = type;
            this.r = r;
            value = arg;
        }

        public override string ToString()
        {
            return Type.ToString() + xID + ",r " + r + ",i " + i + ",u " + u + ",v " + value;
        }
    }

    internal class TempCircuitCell : CircuitCell
    {
        /// <summary>
        /// All arguments are passed unchanged to the CircuitCell constructor.
        /// </summary>
        public TempCircuitCell(CircuitNode node1, CircuitNode node2, CircuitCellType type,
            Single r, Single arg) : base(node1, node2, type, r, arg)
        {
        }
    }
}
