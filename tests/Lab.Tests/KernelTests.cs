/*
 * Builds small circuits from CircuitNode and CircuitCell: an ideal source with resistors, a
 * capacitor or a diode. It steps them with ElectricsCircuit.Update and compares currents, cell
 * voltages and node potentials with hand-worked values. Each test adds its cells, calls Start once
 * and then runs one or more frames. Frame hands the shared ElectricsCommon.hasChanged flag to the
 * circuit before each update.
 */
using System;
using Lab.Electrics.Kernel;
using Xunit;

namespace Lab.Tests
{
	public class KernelTests
	{
		// One frame of the circuit as RunElectrics_S.LateUpdate runs it.
		static void Frame(ElectricsCircuit circuit, float dt)
		{
			// The shared flag is cleared once it has been passed on, so a single change marks only
			// the next update.
			if (ElectricsCommon.hasChanged)
			{
				circuit.hasChanged = true;
				ElectricsCommon.hasChanged = false;
			}
			circuit.Update(dt);
		}

		static CircuitCell R(CircuitNode a, CircuitNode b, float ohm) => new CircuitCell(a, b, CircuitCellType.R, 0, ohm);

		[Fact]
		public void SeriesAndParallelResistorsFollowOhmsLaw()
		{
			UnityEngine.PlayerLoop.Reset();
			// 12 V through 2 ohm in series with 6 ohm || 3 ohm (2 ohm): 3 A in all, 6 V on each part.
			var plus = new CircuitNode(); var minus = new CircuitNode(); var mid = new CircuitNode();
			var source = new CircuitCell(plus, minus, CircuitCellType.U, 0, 12);
			var r1 = R(plus, mid, 2); var r2 = R(mid, minus, 6); var r3 = R(mid, minus, 3);
			var circuit = new ElectricsCircuit();
			circuit.AddCell(source, r1, r2, r3);
			circuit.Start();
			Frame(circuit, 0.02f);

			Assert.Equal(3, r1.i, 4);
			Assert.Equal(6, r1.u, 4);
			// 6 V over 6 ohm gives 1 A and 6 V over 3 ohm gives 2 A; together they make r1's 3 A.
			Assert.Equal(1, r2.i, 4);
			Assert.Equal(2, r3.i, 4);
			Assert.Equal(6, r3.u, 4);
			// The source cell runs from plus to minus, and its current is measured that way, so it
			// reads -3 while r1, from plus to mid, reads +3.
			Assert.Equal(-3, source.i, 4);
			Assert.Equal(12, plus.v - minus.v, 4);
		}

		[Fact]
		public void CapacitorChargesThroughResistorAlongTheRcCurve()
		{
			UnityEngine.PlayerLoop.Reset();
			// 10 V, 1 kohm, 1 mF: tau = 1 s.
			var plus = new CircuitNode(); var minus = new CircuitNode(); var mid = new CircuitNode();
			var c = new CircuitCell(mid, minus, CircuitCellType.C, 0, 0.001f);
			var circuit = new ElectricsCircuit();
			circuit.AddCell(new CircuitCell(plus, minus, CircuitCellType.U, 0, 10), R(plus, mid, 1000), c);
			circuit.Start();
			const float dt = 0.01f;
			for (int k = 1; k <= 200; k++)
			{
				Frame(circuit, dt);
				if (k % 50 == 0)
				{
					// Expected u = 10(1 - e^(-t/tau)), with t = k·dt and tau = 1 s. At k = 50, t =
					// 0.5 s gives about 3.93 V, and the stepped solution must fall within 0.1 V of
					// that at every 50th frame.
					Assert.InRange(c.u, 10 * (1 - Math.Exp(-k * dt)) - 0.1, 10 * (1 - Math.Exp(-k * dt)) + 0.1);
				}
			}
		}

		[Fact]
		public void ForwardDiodeTakesItsForwardResistanceOnTheNextFrame()
		{
			UnityEngine.PlayerLoop.Reset();
			// 5 V, 10 ohm and a diode of 0 ohm forward, 1 Mohm reverse: 0.5 A once it conducts.
			var plus = new CircuitNode(); var minus = new CircuitNode(); var mid = new CircuitNode();
			var diode = new CircuitCell(mid, minus, CircuitCellType.D, 0, 1e6f);
			var circuit = new ElectricsCircuit();
			circuit.AddCell(new CircuitCell(plus, minus, CircuitCellType.U, 0, 5), R(plus, mid, 10), diode);
			circuit.Start();
			// Two frames are run: the test expects the forward value to apply only from the second
			// frame, giving 5 V / 10 ohm = 0.5 A.
			Frame(circuit, 0.02f);
			Frame(circuit, 0.02f);

			Assert.Equal(0.5f, diode.i, 4);
		}

		[Fact]
		public void CircuitWithoutSolutionKeepsItsLastValues()
		{
			UnityEngine.PlayerLoop.Reset();
			var plus = new CircuitNode(); var minus = new CircuitNode();
			var load = R(plus, minus, 3);
			var circuit = new ElectricsCircuit();
			circuit.AddCell(new CircuitCell(plus, minus, CircuitCellType.U, 0, 6), load);
			circuit.Start();
			Frame(circuit, 0.02f);
			Assert.Equal(2, load.i, 4);

			// A second ideal source of another voltage across the same nodes: no solution.
			circuit.AddCell(new CircuitCell(plus, minus, CircuitCellType.U, 0, 3));
			// With no solution, the load keeps the 2 A it had from the first frame (6 V / 3 ohm),
			// and the node difference stays at 6 V.
			Frame(circuit, 0.02f);

			Assert.Equal(2, load.i, 4);
			Assert.Equal(6, plus.v - minus.v, 4);
		}
	}
}
