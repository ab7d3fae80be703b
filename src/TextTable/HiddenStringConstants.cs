// The named texts that callers read as constants; each has the value of TextLookup.Get, "".
namespace City2020PK_Language
{
	public static class LanguageCollect
	{
		/// <summary>
		/// Being const, this value is copied into each caller at compile time, so a change here
		/// reaches callers only after they are rebuilt.
		/// </summary>
		public const string Pub3019 = "";
	}
}

public static class Str
{
	/// <summary>
	/// Every constant in this declaration holds the same text, so two of them cannot both be case
	/// labels in one switch; the compiler rejects duplicate labels.
	/// </summary>
	public const string B7w = "", BT7 = "", CneX = "", Eewo0x = "", GGrEHX = "", Ii = "", K4m = "", M3PQe7Jv = "", XMzr6Z = "",
		_Fx7e12 = "", _QqZ = "", _X_ = "", i0 = "", p9qN = "", rj3 = "", sKGVSo = "", vE7fRM3 = "",
		t6594 = "", t14890 = "", t16332 = "", t29666 = "", t29816 = "", t29928 = "", t30950 = "", t30964 = "", t32160 = "",
		t32172 = "", t32184 = "", t32830 = "", t32854 = "", t32884 = "", t32894 = "", t32904 = "", t32918 = "", t32954 = "",
		t32972 = "", t32988 = "", t33000 = "", t33010 = "";
}

public static class Base8584
{
	/// <summary>
	/// Comparing any two of these with == gives true, since they hold equal text, so code cannot
	/// use them to tell cases apart.
	/// </summary>
	public const string b6368 = "", b7690 = "", b7746 = "", b8234 = "", b8269 = "", b8272 = "", b8288 = "", b8293 = "",
		b8294 = "", b8298 = "", b8305 = "", b8307 = "", b8308 = "", b8317 = "", b8319 = "", b8334 = "", b8349 = "", b8351 = "",
		b8376 = "", b8406 = "", b8481 = "", b8511 = "", b8689 = "", b9553 = "", b9562 = "", b9646 = "", b33478 = "",
		b33494 = "", b41638 = "";
}

public static class Base8587
{
	public const string b1036 = "", b4419 = "", b6305 = "", b6310 = "", b6329 = "", b8195 = "";
}

public static class _CustomStrings
{
	public const string Name = "", Position = "", Rotation = "", TRQ_NM = "", TZYZRZ_Menu1 = "", TZYZRZ_Menu2 = "",
		ZheGuangBan_S = "", _Che = "", _GuanZhu = "", _NameInput = "", _Separator = "", du = "", mm = "", pValue_RX = "",
		pValue_RY = "", pValue_RZ = "", p_height_cn = "", p_rx_cn = "", p_ry_cn = "", p_rz_cn = "", p_width_cn = "",
		p_x_cn = "", p_y_cn = "", p_z_cn = "";
}

public static class StrRes
{
	/// <summary>
	/// Identifiers may contain any Unicode letter, as txtDW_欧 does, and callers must spell each one
	/// exactly to compile.
	/// </summary>
	public const string txtDW_欧 = "", txt_CiTieDianZuZhi = "", txt_DianZuZhi = "", txt_NiShiZhenFangXiang = "",
		txt_ShiLiMingChen = "", txt_ShunShiZhenFangXiang = "", txt_XiaChaRuDianLiuZhi = "", txt_XiaChaRuDianYaZhi = "",
		txt_XiaChaRuJiDianQiGongLv = "";
}

public static class vars
{
	/// <summary>
	/// Non-ASCII and ASCII names mix freely in one declaration; each is a separate public constant
	/// reachable as vars plus its name.
	/// </summary>
	public const string 电阻元件名称 = "", Rname = "", Rnameq = "", Gnameq = "", Iname = "", Inameq = "", Uname = "", Unameq = "",
		Pname = "", Pnameq = "", ftype = "", ftose = "", ftoj = "", isShowLDnr = "";
}

public static class XiaoFengSan
{
	public const string 电阻 = "", 可改变 = "", KaiShiShuJu = "", StrEnd = "", StrName = "", StrResistance = "", StrTypeB = "",
		StrTypeF = "", StrTypeS = "", Str_isShowParam = "";
}
