/*
 * Tests the lab script interpreter. Each test resets the player loop, loads variables and script
 * lines through Load, runs the script with LabProgram.runcx(0) and reads variables back as text
 * through Value. runcx returns 1 when the script runs to its end. It returns 0 when an assignment
 * fails; the variable being assigned and every later line then keep their old values.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Lab.Tests
{
	public class LabProgramTests
	{
		// Variables (name = value) and one script, in the order LabProgram.Save writes them, read back by Load.
		static void Load(string[] vars, params string[] lines)
		{
			// Each "name=value" is split at '=' and becomes a common-type variable whose current
			// and initial values are both the given text.
			Frames.LoadLabProgram(vars.Select(v => v.Split('=')).Select(nv => new LabProgram.BL { name = nv[0], strType = LabProgram.strType_Common, strNote = "", strValue = nv[1], strInitValue = nv[1] }), lines);
		}

		static string Value(string name) => LabProgram.BLs[LabProgram.NameToIndex(name)].strValue;

		[Fact]
		public void AssignmentEvaluatesBracketsFunctionsAndNegativeValues()
		{
			UnityEngine.PlayerLoop.Reset();
			// With a=3 and b=-2: 2*(3+1)=8, sqrt(16)=4, pow(-2;2)=4 and 4*-2=-8, so 8+4-(-8)=20.
			// The ';' separates function arguments.
			Load(new[] { "a=3", "b=-2", "y=0" }, "// y", "y = 2*(a+1) + sqrt(16) - pow(b;2)*b");

			Assert.Equal(1, LabProgram.runcx(0));
			Assert.Equal("20", Value("y"));
		}

		[Fact]
		public void IfBlockRunsOnlyWhenItsConditionHolds()
		{
			UnityEngine.PlayerLoop.Reset();
			Load(new[] { "a=3", "y=0", "z=0" },
				"if(a>2&&a!=5)", "y=1", "endif",
				"if(a<=2)", "z=1", "endif",
				"z=z+10");

			Assert.Equal(1, LabProgram.runcx(0));
			Assert.Equal("1", Value("y"));
			Assert.Equal("10", Value("z"));
		}

		[Fact]
		public void FailedAssignmentStopsTheScriptAndKeepsTheValue()
		{
			UnityEngine.PlayerLoop.Reset();
			Load(new[] { "a=3", "y=5" }, "y=sqrt(0-a)", "a=0");

			Assert.Equal(0, LabProgram.runcx(0));
			Assert.Equal("5", Value("y"));
			Assert.Equal("3", Value("a"));
		}

		[Fact]
		public void AMistypedNumberInAProduct_FailsTheAssignmentInsteadOfUsingAnEarlierValue()
		{
			UnityEngine.PlayerLoop.Reset();
			Load(new[] { "a=3", "y=5" }, "y=(a+1)*2+1..5*3");

			Assert.Equal(0, LabProgram.runcx(0));
			Assert.Equal("5", Value("y"));
		}
	}
}
