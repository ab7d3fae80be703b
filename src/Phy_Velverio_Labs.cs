/*
 * Holds a fixed catalogue of 107 labs in four parallel arrays that share one index: scene id,
 * display name, node label and demo flag. The static constructor sizes every array to 107 and
 * leaves labCount at 0. init must run before the lookups are useful, because it fills every slot
 * and only then raises labCount to 107. SceneNameToLabName and SceneNameToIndex scan only the
 * first labCount slots. GetLabNameFromUnityNO scans the whole array. The class also keeps shared
 * navigation state (current node and scene, scroll value, network-failure flag) that any caller
 * can read or overwrite.
 */
using Focus.Core;
using UnityEngine;

public static class Phy_Velverio_Labs
{
	/// <summary>
	/// Scene ids, one per lab; index i here matches index i in strLabName, strLabNode and isDemo.
	/// </summary>
	public static string[] strUnityNO;

	/// <summary>
	/// Display names for each lab. Both name lookups drop the first three characters of these, so
	/// every entry must be at least three characters long or Substring throws.
	/// </summary>
	public static string[] strLabName;

	/// <summary>
	/// Node label per lab; neighbouring labs often share a value, which groups several labs under
	/// one node.
	/// </summary>
	public static string[] strLabNode;

	/// <summary>
	/// Per-lab flag; only the indices set in init are true, and all others keep the array default
	/// of false.
	/// </summary>
	public static bool[] isDemo;

	/// <summary>
	/// Number of filled slots the index-based lookups may scan. It is 0 until init ends, so those
	/// lookups miss every scene before then.
	/// </summary>
	public static int labCount;

	/// <summary>
	/// Set once in the static constructor from Xo.Emit; no shown method reads it.
	/// </summary>
	private static string target;

	private static string source;

	/// <summary>
	/// Shared mutable state that starts empty in the static constructor and is left for callers to
	/// assign.
	/// </summary>
	public static string currentNode;

	public static string currentScene;

	/// <summary>
	/// Shared value that starts at 1 in the static constructor.
	/// </summary>
	public static float ScrollbarVerticalValue;

	/// <summary>
	/// Starts false; nothing shown sets it to true.
	/// </summary>
	public static bool isPassNetFailed;

	/// <summary>
	/// Finds the first slot whose scene id equals unityNO and returns that lab's name without its
	/// first three characters. For example, a stored name "ABCDEFG" yields "DEFG" through
	/// Substring(3, 7 - 3). The loop runs to the array length rather than labCount, so it does not
	/// depend on init having raised the count. Unfilled slots simply never match a non-null id. On
	/// a miss it logs an error that includes the requested id and returns an empty string.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static string GetLabNameFromUnityNO(string unityNO)
	{
		for (int i = 0; i < strUnityNO.Length; i++)
		{
			if (strUnityNO[i] == unityNO)
			{
				// The length argument Length - 3 takes everything from index 3 to the end of the
				// name.
				return strLabName[i].Substring(3, strLabName[i].Length - 3);
			}
		}
		// Only this lookup reports a miss; SceneNameToLabName returns "" on a miss without
		// logging.
		Debug.LogError(Xo.Emit(18112) + unityNO);
		return "";
	}

	/// <summary>
	/// Fills all 107 slots of the parallel arrays, then sets labCount and the demo flags. It writes
	/// into arrays the static constructor has already allocated, so it neither resizes nor clears
	/// them. A second call writes the same values again. Because slots are matched by position, an
	/// entry added here needs the same index in all three arrays and a larger array size in the
	/// static constructor.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void init()
	{
		// Each lab takes three assignments at one index. Some scene ids are plain literals and
		// others come from Xo.Emit; the lookups compare both kinds the same way.
		strUnityNO[0] = Xo.Emit(18146);
		strLabName[0] = Xo.Emit(18172);
		strLabNode[0] = Xo.Emit(18198);
		strUnityNO[1] = Xo.Emit(18282);
		strLabName[1] = Xo.Emit(18308);
		// The node value is reused from slot 0, so labs 0 and 1 fall under the same node.
		strLabNode[1] = Xo.Emit(18198);
		strUnityNO[2] = Xo.Emit(18332);
		strLabName[2] = Xo.Emit(18358);
		strLabNode[2] = Xo.Emit(18388);
		strUnityNO[3] = Xo.Emit(18466);
		strLabName[3] = Xo.Emit(18492);
		strLabNode[3] = Xo.Emit(18388);
		strUnityNO[4] = Xo.Emit(18516);
		strLabName[4] = Xo.Emit(18542);
		strLabNode[4] = Xo.Emit(18388);
		strUnityNO[5] = "phy_velverio_097";
		strLabName[5] = Xo.Emit(18570);
		strLabNode[5] = Xo.Emit(18388);
		strUnityNO[6] = "phy_velverio_011";
		strLabName[6] = Xo.Emit(18602);
		strLabNode[6] = Xo.Emit(18388);
		strUnityNO[7] = "phy_velverio_010";
		strLabName[7] = Xo.Emit(18620);
		strLabNode[7] = Xo.Emit(18388);
		strUnityNO[8] = Xo.Emit(18644);
		strLabName[8] = Xo.Emit(18670);
		strLabNode[8] = Xo.Emit(18696);
		strUnityNO[9] = Xo.Emit(18796);
		strLabName[9] = Xo.Emit(18822);
		strLabNode[9] = Xo.Emit(18696);
		strUnityNO[10] = Xo.Emit(18844);
		strLabName[10] = Xo.Emit(18870);
		strLabNode[10] = Xo.Emit(18894);
		strUnityNO[11] = Xo.Emit(19000);
		strLabName[11] = Xo.Emit(19026);
		strLabNode[11] = Xo.Emit(19046);
		strUnityNO[12] = Xo.Emit(19110);
		strLabName[12] = Xo.Emit(19136);
		strLabNode[12] = Xo.Emit(19046);
		strUnityNO[13] = Xo.Emit(19176);
		strLabName[13] = Xo.Emit(19202);
		strLabNode[13] = Xo.Emit(19228);
		strUnityNO[14] = Xo.Emit(19296);
		strLabName[14] = Xo.Emit(19322);
		strLabNode[14] = Xo.Emit(19228);
		strUnityNO[15] = Xo.Emit(19350);
		strLabName[15] = Xo.Emit(19376);
		strLabNode[15] = Xo.Emit(19394);
		strUnityNO[16] = Xo.Emit(19462);
		strLabName[16] = Xo.Emit(19488);
		strLabNode[16] = Xo.Emit(19394);
		strUnityNO[17] = Xo.Emit(19506);
		strLabName[17] = Xo.Emit(19532);
		strLabNode[17] = Xo.Emit(19394);
		strUnityNO[18] = Xo.Emit(19554);
		strLabName[18] = Xo.Emit(19580);
		strLabNode[18] = Xo.Emit(19394);
		strUnityNO[19] = "phy_velverio_036";
		strLabName[19] = Xo.Emit(19598);
		strLabNode[19] = Xo.Emit(19622);
		strUnityNO[20] = "phy_velverio_086";
		strLabName[20] = Xo.Emit(19690);
		strLabNode[20] = Xo.Emit(19622);
		strUnityNO[21] = Xo.Emit(19720);
		strLabName[21] = Xo.Emit(19746);
		strLabNode[21] = Xo.Emit(19770);
		strUnityNO[22] = Xo.Emit(19826);
		strLabName[22] = Xo.Emit(19852);
		strLabNode[22] = Xo.Emit(19770);
		strUnityNO[23] = "phy_velverio_016";
		strLabName[23] = Xo.Emit(19870);
		strLabNode[23] = Xo.Emit(19894);
		strUnityNO[24] = Xo.Emit(19946);
		strLabName[24] = Xo.Emit(19972);
		strLabNode[24] = Xo.Emit(19894);
		strUnityNO[25] = Xo.Emit(19994);
		strLabName[25] = Xo.Emit(20020);
		strLabNode[25] = Xo.Emit(20046);
		strUnityNO[26] = Xo.Emit(20100);
		strLabName[26] = Xo.Emit(20126);
		strLabNode[26] = Xo.Emit(20046);
		strUnityNO[27] = Xo.Emit(20156);
		strLabName[27] = Xo.Emit(20182);
		strLabNode[27] = Xo.Emit(20210);
		strUnityNO[28] = Xo.Emit(20262);
		strLabName[28] = Xo.Emit(20288);
		strLabNode[28] = Xo.Emit(20210);
		strUnityNO[29] = Xo.Emit(20314);
		strLabName[29] = Xo.Emit(20340);
		strLabNode[29] = Xo.Emit(20210);
		strUnityNO[30] = Xo.Emit(20374);
		strLabName[30] = Xo.Emit(20400);
		strLabNode[30] = Xo.Emit(20414);
		strUnityNO[31] = Xo.Emit(4902);
		strLabName[31] = Xo.Emit(20466);
		strLabNode[31] = Xo.Emit(20414);
		strUnityNO[32] = Xo.Emit(20494);
		strLabName[32] = Xo.Emit(20520);
		strLabNode[32] = Xo.Emit(20544);
		strUnityNO[33] = "phy_velverio_023";
		strLabName[33] = Xo.Emit(20600);
		strLabNode[33] = Xo.Emit(20544);
		strUnityNO[34] = "phy_velverio_026";
		strLabName[34] = Xo.Emit(20640);
		strLabNode[34] = Xo.Emit(20544);
		strUnityNO[35] = Xo.Emit(20670);
		strLabName[35] = Xo.Emit(20696);
		strLabNode[35] = Xo.Emit(20720);
		strUnityNO[36] = Xo.Emit(20776);
		strLabName[36] = Xo.Emit(20802);
		strLabNode[36] = Xo.Emit(20720);
		strUnityNO[37] = "phy_velverio_030";
		strLabName[37] = Xo.Emit(20826);
		strLabNode[37] = Xo.Emit(20720);
		strUnityNO[38] = Xo.Emit(20848);
		strLabName[38] = Xo.Emit(20874);
		strLabNode[38] = Xo.Emit(20894);
		strUnityNO[39] = Xo.Emit(20962);
		strLabName[39] = Xo.Emit(20988);
		strLabNode[39] = Xo.Emit(21036);
		strUnityNO[40] = Xo.Emit(21094);
		strLabName[40] = Xo.Emit(21120);
		strLabNode[40] = Xo.Emit(21144);
		strUnityNO[41] = Xo.Emit(21214);
		strLabName[41] = Xo.Emit(21240);
		strLabNode[41] = Xo.Emit(21144);
		strUnityNO[42] = Xo.Emit(21262);
		strLabName[42] = Xo.Emit(21288);
		strLabNode[42] = Xo.Emit(21316);
		strUnityNO[43] = "phy_velverio_090";
		strLabName[43] = Xo.Emit(21378);
		strLabNode[43] = Xo.Emit(21316);
		strUnityNO[44] = Xo.Emit(21406);
		strLabName[44] = Xo.Emit(21432);
		strLabNode[44] = Xo.Emit(21460);
		strUnityNO[45] = "phy_velverio_062";
		strLabName[45] = Xo.Emit(21522);
		strLabNode[45] = Xo.Emit(21544);
		strUnityNO[46] = Xo.Emit(21598);
		strLabName[46] = Xo.Emit(21624);
		strLabNode[46] = Xo.Emit(21648);
		strUnityNO[47] = "phy_velverio_063";
		strLabName[47] = Xo.Emit(21704);
		strLabNode[47] = Xo.Emit(21734);
		strUnityNO[48] = Xo.Emit(21798);
		strLabName[48] = Xo.Emit(21824);
		strLabNode[48] = Xo.Emit(21734);
		strUnityNO[49] = Xo.Emit(21844);
		strLabName[49] = Xo.Emit(21870);
		strLabNode[49] = Xo.Emit(21898);
		strUnityNO[50] = Xo.Emit(21958);
		strLabName[50] = Xo.Emit(21984);
		strLabNode[50] = Xo.Emit(22022);
		strUnityNO[51] = Xo.Emit(22080);
		strLabName[51] = Xo.Emit(22106);
		strLabNode[51] = Xo.Emit(22140);
		strUnityNO[52] = Xo.Emit(22204);
		strLabName[52] = Xo.Emit(22230);
		strLabNode[52] = Xo.Emit(22140);
		strUnityNO[53] = Xo.Emit(22258);
		strLabName[53] = Xo.Emit(22284);
		strLabNode[53] = Xo.Emit(22306);
		strUnityNO[54] = Xo.Emit(22368);
		strLabName[54] = Xo.Emit(22394);
		strLabNode[54] = Xo.Emit(22306);
		strUnityNO[55] = Xo.Emit(15968);
		strLabName[55] = Xo.Emit(22426);
		strLabNode[55] = Xo.Emit(22306);
		strUnityNO[56] = Xo.Emit(22450);
		strLabName[56] = Xo.Emit(22476);
		strLabNode[56] = Xo.Emit(22516);
		strUnityNO[57] = Xo.Emit(22584);
		strLabName[57] = Xo.Emit(22610);
		strLabNode[57] = Xo.Emit(22636);
		strUnityNO[58] = Xo.Emit(22710);
		strLabName[58] = Xo.Emit(22736);
		strLabNode[58] = Xo.Emit(22636);
		strUnityNO[59] = Xo.Emit(22764);
		strLabName[59] = Xo.Emit(22790);
		strLabNode[59] = Xo.Emit(22636);
		strUnityNO[60] = Xo.Emit(22814);
		strLabName[60] = Xo.Emit(22840);
		strLabNode[60] = Xo.Emit(22872);
		strUnityNO[61] = Xo.Emit(22930);
		strLabName[61] = Xo.Emit(22956);
		strLabNode[61] = Xo.Emit(22976);
		strUnityNO[62] = Xo.Emit(23040);
		strLabName[62] = Xo.Emit(23066);
		strLabNode[62] = Xo.Emit(22872);
		strUnityNO[63] = Xo.Emit(23086);
		strLabName[63] = Xo.Emit(23112);
		strLabNode[63] = Xo.Emit(23140);
		strUnityNO[64] = Xo.Emit(23196);
		strLabName[64] = Xo.Emit(23222);
		strLabNode[64] = Xo.Emit(23246);
		strUnityNO[65] = Xo.Emit(23306);
		strLabName[65] = Xo.Emit(23332);
		// Slots 65 and 66 are assigned their node in crossed order, but both receive the same
		// Xo.Emit(23246) value, so each slot still ends up with that node.
		strLabNode[66] = Xo.Emit(23246);
		strUnityNO[66] = Xo.Emit(23356);
		strLabName[66] = Xo.Emit(23382);
		strLabNode[65] = Xo.Emit(23246);
		strUnityNO[67] = "phy_velverio_076";
		strLabName[67] = Xo.Emit(23416);
		strLabNode[67] = Xo.Emit(23246);
		strUnityNO[68] = Xo.Emit(23452);
		strLabName[68] = Xo.Emit(23478);
		strLabNode[68] = Xo.Emit(23508);
		strUnityNO[69] = Xo.Emit(23562);
		strLabName[69] = Xo.Emit(23588);
		strLabNode[69] = Xo.Emit(23508);
		strUnityNO[70] = Xo.Emit(23622);
		strLabName[70] = Xo.Emit(23648);
		strLabNode[70] = Xo.Emit(23674);
		strUnityNO[71] = Xo.Emit(23728);
		strLabName[71] = Xo.Emit(23754);
		strLabNode[71] = Xo.Emit(23786);
		strUnityNO[72] = Xo.Emit(23842);
		strLabName[72] = Xo.Emit(23868);
		strLabNode[72] = Xo.Emit(23786);
		strUnityNO[73] = Xo.Emit(23904);
		strLabName[73] = Xo.Emit(23930);
		strLabNode[73] = Xo.Emit(23948);
		strUnityNO[74] = Xo.Emit(24018);
		strLabName[74] = Xo.Emit(24044);
		strLabNode[74] = Xo.Emit(23948);
		strUnityNO[75] = "phy_velverio_038";
		strLabName[75] = Xo.Emit(24070);
		strLabNode[75] = Xo.Emit(23948);
		strUnityNO[76] = Xo.Emit(24106);
		strLabName[76] = Xo.Emit(24132);
		strLabNode[76] = Xo.Emit(23948);
		strUnityNO[77] = Xo.Emit(24166);
		strLabName[77] = Xo.Emit(24192);
		strLabNode[77] = Xo.Emit(24226);
		strUnityNO[78] = Xo.Emit(24298);
		strLabName[78] = Xo.Emit(24324);
		strLabNode[78] = Xo.Emit(24346);
		strUnityNO[79] = Xo.Emit(24416);
		strLabName[79] = Xo.Emit(24442);
		strLabNode[79] = Xo.Emit(24478);
		strUnityNO[80] = Xo.Emit(24546);
		strLabName[80] = Xo.Emit(24572);
		strLabNode[80] = Xo.Emit(24594);
		strUnityNO[81] = "phy_velverio_041";
		strLabName[81] = Xo.Emit(24660);
		strLabNode[81] = Xo.Emit(24714);
		strUnityNO[82] = Xo.Emit(24782);
		strLabName[82] = Xo.Emit(24808);
		strLabNode[82] = Xo.Emit(24842);
		strUnityNO[83] = Xo.Emit(24910);
		strLabName[83] = Xo.Emit(24936);
		strLabNode[83] = Xo.Emit(24842);
		strUnityNO[84] = Xo.Emit(24962);
		strLabName[84] = Xo.Emit(24988);
		strLabNode[84] = Xo.Emit(24842);
		strUnityNO[85] = Xo.Emit(25022);
		strLabName[85] = Xo.Emit(25048);
		strLabNode[85] = Xo.Emit(25074);
		strUnityNO[86] = Xo.Emit(25152);
		strLabName[86] = Xo.Emit(25178);
		strLabNode[86] = Xo.Emit(25204);
		strUnityNO[87] = "phy_velverio_046";
		strLabName[87] = Xo.Emit(25258);
		strLabNode[87] = Xo.Emit(25204);
		strUnityNO[88] = "phy_velverio_047";
		strLabName[88] = Xo.Emit(25286);
		strLabNode[88] = Xo.Emit(25204);
		strUnityNO[89] = Xo.Emit(25314);
		strLabName[89] = Xo.Emit(25340);
		strLabNode[89] = Xo.Emit(25374);
		strUnityNO[90] = Xo.Emit(25430);
		strLabName[90] = Xo.Emit(25456);
		strLabNode[90] = Xo.Emit(25374);
		strUnityNO[91] = Xo.Emit(25492);
		strLabName[91] = Xo.Emit(25518);
		strLabNode[91] = Xo.Emit(25374);
		strUnityNO[92] = Xo.Emit(25556);
		strLabName[92] = Xo.Emit(25582);
		strLabNode[92] = Xo.Emit(25374);
		strUnityNO[93] = Xo.Emit(25620);
		strLabName[93] = Xo.Emit(25646);
		strLabNode[93] = Xo.Emit(25668);
		strUnityNO[94] = Xo.Emit(25724);
		strLabName[94] = Xo.Emit(25750);
		strLabNode[94] = Xo.Emit(25774);
		strUnityNO[95] = "phy_velverio_052";
		strLabName[95] = Xo.Emit(25842);
		strLabNode[95] = Xo.Emit(25774);
		strUnityNO[96] = Xo.Emit(25866);
		strLabName[96] = Xo.Emit(25892);
		strLabNode[96] = Xo.Emit(25914);
		strUnityNO[97] = Xo.Emit(25970);
		strLabName[97] = Xo.Emit(25996);
		strLabNode[97] = Xo.Emit(25914);
		strUnityNO[98] = Xo.Emit(26022);
		strLabName[98] = Xo.Emit(26048);
		strLabNode[98] = Xo.Emit(25914);
		strUnityNO[99] = Xo.Emit(26064);
		strLabName[99] = Xo.Emit(26090);
		strLabNode[99] = Xo.Emit(26124);
		strUnityNO[100] = "phy_velverio_057";
		strLabName[100] = Xo.Emit(26180);
		strLabNode[100] = Xo.Emit(26214);
		strUnityNO[101] = Xo.Emit(26270);
		strLabName[101] = Xo.Emit(26296);
		strLabNode[101] = Xo.Emit(26214);
		strUnityNO[102] = Xo.Emit(26324);
		strLabName[102] = Xo.Emit(26350);
		strLabNode[102] = Xo.Emit(26214);
		strUnityNO[103] = Xo.Emit(26374);
		strLabName[103] = Xo.Emit(26400);
		strLabNode[103] = Xo.Emit(26428);
		strUnityNO[104] = Xo.Emit(26492);
		strLabName[104] = Xo.Emit(26518);
		strLabNode[104] = Xo.Emit(26542);
		strUnityNO[105] = Xo.Emit(26608);
		strLabName[105] = Xo.Emit(26634);
		strLabNode[105] = Xo.Emit(26652);
		strUnityNO[106] = "phy_velverio_112";
		strLabName[106] = Xo.Emit(26718);
		strLabNode[106] = Xo.Emit(22872);
		// Set only after every slot is filled, so the lookups that are bounded by labCount never
		// reach a slot init has not yet written.
		labCount = 107;
		// Twenty indices are marked, in no particular order and without repeats, and each lies
		// within 0–106.
		isDemo[1] = true;
		isDemo[22] = true;
		isDemo[27] = true;
		isDemo[30] = true;
		isDemo[34] = true;
		isDemo[76] = true;
		isDemo[88] = true;
		isDemo[90] = true;
		isDemo[93] = true;
		isDemo[96] = true;
		isDemo[97] = true;
		isDemo[98] = true;
		isDemo[38] = true;
		isDemo[51] = true;
		isDemo[53] = true;
		isDemo[43] = true;
		isDemo[31] = true;
		isDemo[70] = true;
		isDemo[69] = true;
		isDemo[106] = true;
	}

	/// <summary>
	/// Same match-and-trim as GetLabNameFromUnityNO, but bounded by labCount, so it returns "" for
	/// every scene until init has run. It also returns "" silently when no slot matches. With
	/// duplicate scene ids, the lowest index wins.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static string SceneNameToLabName(string strSceneName)
	{
		// labCount never exceeds the array size of 107, so indexing stays in range.
		for (int i = 0; i < labCount; i++)
		{
			if (strUnityNO[i] == strSceneName)
			{
				return strLabName[i].Substring(3, strLabName[i].Length - 3);
			}
		}
		return "";
	}

	/// <summary>
	/// Returns the position of the first slot whose scene id equals strSceneName. That position can
	/// index strLabName, strLabNode or isDemo directly for the same lab.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static int SceneNameToIndex(string strSceneName)
	{
		for (int i = 0; i < labCount; i++)
		{
			if (strUnityNO[i] == strSceneName)
			{
				return i;
			}
		}
		// The value -1 signals no match, including every call made before init sets labCount;
		// callers must check for it before indexing the arrays.
		return -1;
	}

	/// <summary>
	/// Runs once before the first use of the class. It allocates the four arrays at a fixed size of
	/// 107 and sets labCount to 0, so every index-based lookup misses until init runs.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static Phy_Velverio_Labs()
	{
		// The size 107 must match the highest index written in init plus one, because init writes
		// slots 0 through 106 directly.
		strUnityNO = new string[107];
		strLabName = new string[107];
		strLabNode = new string[107];
		isDemo = new bool[107];
		labCount = 0;
		target = Xo.Emit(26892);
		source = Xo.Emit(26936);
		currentNode = "";
		currentScene = "";
		ScrollbarVerticalValue = 1f;
		isPassNetFailed = false;
	}
}
