/*
 * Holds the lab's user variables and small scripts, saves and loads them, and runs one script line
 * by line. runcx walks a program's lines: "if(" lines go to pd, which splits on && and ||, and
 * then to jdpd, which splits on a comparison; other lines go to nowzx, which splits at '='. Every
 * arithmetic side ends in pancal, which swaps variable names for their current values and hands
 * the text to alltreecal. alltreecal builds a tree of sub-expressions in the shared myallcaltree
 * through allstotree and stotree, then folds it back into one number. Text is handled as
 * NUL-terminated char buffers, so NewString cuts them back to strings throughout, and runcx
 * reports the first failure through errortype, errorbh and errorhs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Runtime.CompilerServices;

public static class LabProgram
{
    /// <summary>
    /// A user variable. Its value is kept as text in strValue and parsed each time an expression
    /// reads it, and every assignment writes the new number back as text.
    /// </summary>
    public class BL
    {
        public string name;
        /// <summary>
        /// Set to a value such as strType_Common; within this class only Init, Save and Load touch
        /// it.
        /// </summary>
        public string strType;
        /// <summary>
        /// Holds "objectName description", split at the first space; Change_Name_In_BLs rewrites
        /// the first word when an object is renamed.
        /// </summary>
        public string strNote;
        /// <summary>
        /// Defaults to "0" so a variable read before any assignment evaluates as zero.
        /// </summary>
        public string strValue="0";
        public string strInitValue;
    }
    /// <summary>
    /// A program: cxs holds its lines in the order runcx runs them, while type, qjtype and qjbh are
    /// read and written only by Save and Load in this class.
    /// </summary>
    private class CX
    {
        public int type;
        public int qjtype;
        public int qjbh;
        public List<string> cxs = new List<string>();
    }
    /// <summary>
    /// Kept in lookup order: NameToIndex returns the first match, and Init puts the default
    /// variable at index 0, which Change_Name_In_BLs never renames.
    /// </summary>
    public static List<BL> BLs = new List<BL>();
    /// <summary>
    /// Programs indexed by the number passed to runcx; only Init and Load fill it.
    /// </summary>
    private static List<CX> CXs = new List<CX>();

    // Names are "object.property", or "object_property" for the variables Load drops with their object.
    public const string BLSplit = ".";
    public const string BLNameMark = "_";
    // Variable types: an ordinary number as Init makes, and a value read from the circuit.
    public const string strType_Common = "number";
    public const string strType_Power = "power";
    // Kinds of the rows of Lab3D.propertySets, as _CommonPropertySetting_S reads them.
    public const string strLabel = "[T]";
    public const string strTextBox = "[S]";
    public const string strToggle = "[B]";
    public const string strDropdown = "[S_D]";
    public const string strEditBox = "[D]";
    // Lab object types.
    public const string strLaZhu = "LaZhu";
    public const string strLuSaiBan = "LuSaiBan";
    public const string strIntelligentLaZhu = "IntelligentLaZhu";
    public const string strGuangYuan = "GuangYuan";
    public const string strTouJing = "TouJing";
    // A value handed to SetParameter, which SendMessage cannot pass along with the name.
    public static string strValue_tmp = "";

    /// <summary>
    /// One node of an expression tree. s1 holds its NUL-terminated text, first the sub-expression
    /// and after evaluation the number; father is the parent's index; cc is the group id shared by
    /// the operands of one split; cal is the operator char in front of the operand, or a function
    /// code from stotree's table.
    /// </summary>
    private class caltree
    {
        public int son;
        public int father;
        public int cc;
        public int cal;
        public int value;
        public char[] s1;
    }

    /// <summary>
    /// A fixed pool of 1000 nodes reused by every evaluation; an expression that needs more nodes
    /// throws, and alltreecal catches that and reports failure.
    /// </summary>
    private class allcaltree
    {
        public int count;       // 节点的个数
        public int cccount;     // 括号的个数
        public caltree[] mycaltree = new caltree[1000];

        public allcaltree()
        {
            for (int i = 0; i < mycaltree.Length; i++) mycaltree[i] = new caltree();
        }
    }

    /// <summary>
    /// Set by runcx when a run fails: 1 for an exception, 5 for a failed assignment, 30 for a
    /// failed condition, 31 for an if without its end line; errorbh gets the program index and
    /// errorhs the line index.
    /// </summary>
    private static int errortype;

    private static int errorbh;

    private static int errorhs;

    /// <summary>
    /// Scratch state for one assignment: s is the whole line, s0 the target name, s1 the expression
    /// text and blbh the target's index in BLs.
    /// </summary>
    private class zx
    {
        public int type;
        public int blbh;
        public string s;
        public string s0;
        public string s1;
    }

    /// <summary>
    /// Shared by every evaluation, so two evaluations cannot overlap; each alltreecal call rebuilds
    /// it from node 0.
    /// </summary>
    private static allcaltree myallcaltree = new allcaltree();
    /// <summary>
    /// Shared by nowzx and sto01 for the assignment being run.
    /// </summary>
    private static zx myzx = new zx();
    /// <summary>
    /// A linear search that returns the index of the first variable with exactly this name, or -1.
    /// The scan stops with -1 at the first empty name it meets, so a variable placed after one with
    /// an empty name cannot be found.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int NameToIndex(string name)
    {
        for (int i = 0; i < BLs.Count; i++)
        {
            if (BLs[i].name == "")
            {
                Debug.LogError("BL 程序中有空名！！！！");
                return -1;
            }
            else if (BLs[i].name == name)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Indices of all later variables shift down by one after the removal.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void DeleteBL(int n)
    {
        BLs.RemoveAt(n);
    }

    /// <summary>
    /// Removes every variable whose name starts with str, for example every "Obj_" variable of one
    /// object. An empty str returns at once, since every name starts with the empty string.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeleteBLsStartsWith(string str)
    {
        if (str == "") return;

        for (int i = 0; i < BLs.Count; i++)
        {
            if (BLs[i].name.StartsWith(str))
            {
                BLs.RemoveAt(i);
                // Steps back so the element that slid into slot i after the removal is also
                // checked.
                i--;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void DeleteCX(int n)
    {
        CXs.RemoveAt(n);
    }

    /// <summary>
    /// Writes all variables and then all programs, each list preceded by its count. Load reads the
    /// same fields in the same order, so the two must change together. BinaryWriter.Write(string)
    /// throws on null, so every string field must be set before saving.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Save(BinaryWriter bw)
    {
        int i, j; int k;
        bw.Write(BLs.Count);
        for (i = 0; i < BLs.Count; i++)
        {
            bw.Write(BLs[i].name);
            bw.Write(BLs[i].strType);
            bw.Write(BLs[i].strNote);
            bw.Write(BLs[i].strValue);
            bw.Write(BLs[i].strInitValue);
        }
        bw.Write(CXs.Count);
        for (j = 0; j < CXs.Count; j++)
        {
            bw.Write(CXs[j].type);
            bw.Write(CXs[j].qjtype);
            bw.Write(CXs[j].qjbh);
            bw.Write(CXs[j].cxs.Count);
            for (k = 0; k < CXs[j].cxs.Count; k++)
            {
                bw.Write(CXs[j].cxs[k]);
            }
        }
    }

    /// <summary>
    /// Replaces BLs and CXs with what Save wrote. A variable is skipped when its name starts with
    /// the showName of an object already in Lab3D.labObjs followed by "_", so only objects present
    /// at load time cause their variables to be dropped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Load(BinaryReader br)
    {
        int i, j, k;
        BL abl;
        CX acx;

        // Cleared before reading, so a stream that fails partway leaves the lists partly filled.
        BLs.Clear();
        j = br.ReadInt32();
        for (i = 0; i < j; i++)
        {
            abl = new BL();
            abl.name = br.ReadString();
            abl.strType = br.ReadString();
            abl.strNote = br.ReadString();
            abl.strValue = br.ReadString();
            abl.strInitValue = br.ReadString();
            int boos = 0;
            // With an object whose showName is "Cup", a saved "Cup_h" is dropped, while "Cup.h"
            // and "Cupboard_h" are kept.
            foreach(LabObject m in Lab3D.labObjs)
            {
                if (abl.name.StartsWith(m.showName+"_"))
                {
                    boos = 1;
                    break;
                }
            }
            if (boos == 0) BLs.Add(abl);
        }

        CXs.Clear();
        k = br.ReadInt32();
        for (i = 0; i < k; i++)
        {
            acx = new CX();
            acx.type = br.ReadInt32();
            acx.qjtype = br.ReadInt32();
            acx.qjbh = br.ReadInt32();
            int var_num = br.ReadInt32();
            for (j = 0; j < var_num; j++)
            {
                acx.cxs.Add(br.ReadString());
            }
            CXs.Add(acx);
        }
    }

    /// <summary>
    /// Resets to the starting state: one number variable whose initial and current value are "0",
    /// and one program with a single empty line, which runcx skips.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Init()
    {
        BL abl;
        CX acx;
        // abl
        abl = new BL();
        abl.name = "默认变量";
        abl.strType = "number";
        abl.strNote = "";
        abl.strInitValue = "0";
        abl.strValue = abl.strInitValue;
        BLs.Clear();
        BLs.Insert(0, abl);
        // acx
        acx = new CX();
        acx.cxs.Add("");
        CXs.Clear();
        CXs.Add(acx);
    }

    /// <summary>
    /// Converts a NUL-terminated char buffer to a string, taking the characters up to the first
    /// '\0', or the whole array when there is none. For {'a','b','\0','c'} it returns "ab", and the
    /// fixed-size buffers below rely on this to drop their unused tail.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string NewString(char[] c)
    {
        int i, n; char[] c1;
        n = c.Length;
        for (i = 0; i < c.Length; i++)
        {
            if (c[i] == 0)
            {
                n = i;
                break;
            }
        }
        c1 = new char[n];
        for (i = 0; i < n; i++)
        {
            c1[i] = c[i];
        }
        return new string(c1);
    }

    /// <summary>
    /// Renames an object inside variable names and notes when the object old_name becomes new_name.
    /// Both passes start at index 1, so the default variable Init creates keeps its name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Change_Name_In_BLs(string old_name, string new_name)
    {
        char[] c, c1;
        int i, j, k;
        string gg, ggg;
        c1 = new char[1024];
        ggg = "";
        // 变量名: 对象名.属性
        for (i = 1; i < BLs.Count; i++)
        {
            // gg is reset on each pass so that a name without '.' falls to the BLNameMark branch;
            // ggg is not reset, but it is only read when gg is set.
            gg = "";
            c = BLs[i].name.ToCharArray();
            for (j = 0; j < BLs[i].name.Length; j++)
            {
                if (c[j] == '.')
                {
                    // The name is cut at its first '.': c is truncated there to give gg, the
                    // object part, and c1 receives the '.' plus the rest to give ggg. For
                    // "Obj.speed", gg is "Obj" and ggg is ".speed". The '.' is written into c1
                    // explicitly because c[j] has just been overwritten with '\0'.
                    c[j] = '\0';
                    for (k = 0; j < BLs[i].name.Length; j++, k++)
                    {
                        if (k == 0) c1[k] = '.';
                        else c1[k] = c[j];
                    }
                    // Terminates c1 so that leftovers from a longer earlier name in the reused
                    // 1024-char buffer are cut off by NewString.
                    c1[k] = '\0';
                    ggg = NewString(c1);
                    gg = NewString(c);
                    break;
                }
            }
            // Only an exact match of the part before the first '.' renames. With old "Obj" and new
            // "Box", "Obj.speed" becomes "Box.speed"; a name without a '.' is matched the same way
            // on the part before its first BLNameMark, so "Obj_I" becomes "Box_I".
            if (gg != "" && gg == old_name)
            {
                BLs[i].name = new_name + ggg;
            }
            else if (gg == "" && BLs[i].name.IndexOf(BLNameMark) == old_name.Length && BLs[i].name.StartsWith(old_name))
            {
                // IndexOf must equal old_name.Length so the first '_' sits right after the old
                // name: with old "Obj", "Obj_I" matches but "Obj2_I" does not.
                BLs[i].name = new_name + BLs[i].name.Substring(old_name.Length);
            }
        }
        // 备注: 对象名 说明
        for (i = 1; i < BLs.Count; i++)
        {
            // A note of the form "object description" is split at its first space the same way and
            // rewritten when the first word equals old_name, so "Obj speed" becomes "Box speed". A
            // note with no space is left alone.
            gg = "";
            c = BLs[i].strNote.ToCharArray();
            for (j = 0; j < BLs[i].strNote.Length; j++)
            {
                if (c[j] == ' ')
                {
                    c[j] = '\0';
                    for (k = 0; j < BLs[i].strNote.Length; j++, k++)
                    {
                        if (k == 0) c1[k] = ' ';
                        else c1[k] = c[j];
                    }
                    c1[k] = '\0';
                    ggg = NewString(c1);
                    gg = NewString(c);
                    break;
                }
            }
            if (gg != "" && gg == old_name)
            {
                BLs[i].strNote = new_name + ggg;
            }
        }
    }
    //===============================
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool panisdouble(object str)
    {
        // Reports whether the text parses as a double; a parse failure is caught and becomes
        // false.
        try
        {
            double i1 = double.Parse((string)str);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// A prefix test on two NUL-terminated buffers: true when s, cut at its first '\0', starts with
    /// s1. An empty s1 always gives true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool sheadhave(object s, object s1)
    {
        return NewString((char[])s).StartsWith(NewString((char[])s1));
    }

    /// <summary>
    /// Splits node bh into child nodes appended at the end of the pool. It tries, in turn,
    /// top-level '+' and '-', then top-level '*' and '/', then a leading one-argument function,
    /// then pow, and returns false when none applies, which leaves the node a leaf. Because the
    /// lowest-precedence operators are split first, tighter operators end up deeper in the tree.
    /// All operands of one split get father = bh and a new shared cc.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool stotree(int bh)
    {
        int i, j, k, grn, tempint, cnt, cal;
        char ch;
        char[] ss, s1;
        caltree node;
        string[] fnames;
        int[] fcals;
        s1 = new char[500];
        ss = NewString(myallcaltree.mycaltree[bh].s1).ToCharArray();
        // 去掉最外层的括号
        k = NewString(ss).Length;
        // Outer parentheses come off only when the first '(' closes at the last character: "(1+2)"
        // becomes "1+2", while "(1)+(2)" stays as it is because its first '(' closes at index 2.
        if (k > 0 && ss[0] == '(' && ss[k - 1] == ')')
        {
            tempint = 1;
            for (j = 1; j < ss.Length && ss[j] != 0; j++)
            {
                if (ss[j] == '(') tempint++;
                else if (ss[j] == ')') tempint--;
                if (tempint == 0) break;
            }
            if (j == k - 1)
            {
                for (i = 1; i < j; i++)
                {
                    ss[i - 1] = ss[i];
                }
                ss[j - 1] = '\0';
            }
        }
        // 按括号外的加减号拆分
        tempint = 0; cnt = 0; grn = 0; ch = '+';
        for (i = 0; i < ss.Length && ss[i] != 0; i++)
        {
            if (ss[i] == '(') tempint++;
            else if (ss[i] == ')') tempint--;
            else if ((ss[i] == '+' || ss[i] == '-') && tempint == 0
                && (i == 0 || (ss[i - 1] != 'e' && ss[i - 1] != 'E')))
            {
                // A sign right after 'e' or 'E' belongs to a number such as 1E-05, the form
                // double.ToString gives small values, so it does not split. Each operand gets the
                // sign in front of it as cal, and the first gets the initial '+'. "2-3+4" yields
                // "2" '+', "3" '-' and "4" '+', while a leading sign as in "-5" yields an empty
                // first operand that evaluates to 0.
                cnt++;
                for (k = grn; k < i; k++) s1[k - grn] = ss[k];
                s1[i - grn] = '\0';
                myallcaltree.count++;
                // cccount rises once per split, so all operands of this split share the id cccount
                // - 1.
                if (cnt == 1) myallcaltree.cccount++;
                node = myallcaltree.mycaltree[myallcaltree.count - 1];
                node.father = bh;
                node.cc = myallcaltree.cccount - 1;
                node.s1 = NewString(s1).ToCharArray();
                node.cal = ch;
                ch = ss[i];
                grn = i + 1;
            }
        }
        // The text after the last sign becomes the final operand, and the method returns so that
        // '*' and '/' inside the operands are left to their own stotree calls.
        if (cnt > 0)
        {
            for (k = grn; k < i; k++) s1[k - grn] = ss[k];
            s1[i - grn] = '\0';
            myallcaltree.count++;
            node = myallcaltree.mycaltree[myallcaltree.count - 1];
            node.father = bh;
            node.cc = myallcaltree.cccount - 1;
            node.s1 = NewString(s1).ToCharArray();
            node.cal = ch;
            return true;
        }
        // 按括号外的乘除号拆分
        tempint = 0; cnt = 0; grn = 0; ch = '*';
        // Reached only when there is no top-level '+' or '-'. The first operand is tagged '*',
        // which alltreecal ignores because it starts the group from the first operand's value.
        // "6/2*3" yields "6", "2" '/' and "3" '*', which evaluate left to right to 9.
        for (i = 0; i < ss.Length && ss[i] != 0; i++)
        {
            if (ss[i] == '(') tempint++;
            else if (ss[i] == ')') tempint--;
            else if ((ss[i] == '*' || ss[i] == '/') && tempint == 0)
            {
                cnt++;
                for (k = grn; k < i; k++) s1[k - grn] = ss[k];
                s1[i - grn] = '\0';
                myallcaltree.count++;
                if (cnt == 1) myallcaltree.cccount++;
                node = myallcaltree.mycaltree[myallcaltree.count - 1];
                node.father = bh;
                node.cc = myallcaltree.cccount - 1;
                node.s1 = NewString(s1).ToCharArray();
                node.cal = ch;
                ch = ss[i];
                grn = i + 1;
            }
        }
        if (cnt > 0)
        {
            for (k = grn; k < i; k++) s1[k - grn] = ss[k];
            s1[i - grn] = '\0';
            myallcaltree.count++;
            node = myallcaltree.mycaltree[myallcaltree.count - 1];
            node.father = bh;
            node.cc = myallcaltree.cccount - 1;
            node.s1 = NewString(s1).ToCharArray();
            node.cal = ch;
            return true;
        }
        // 函数
        fnames = new string[] { "vrval(", "cos(", "acos(", "arccos(", "sin(", "asin(", "arcsin(", "tan(", "tg(", "atan(", "arctan(", "signum(", "sg(", "exp(", "fabs(", "abs(", "log10(", "log(", "random(", "sqrt(" };
        fcals = new int[] { 201, 150, 160, 160, 151, 161, 161, 162, 162, 163, 163, 164, 164, 152, 153, 153, 155, 154, 158, 156 };
        cal = 0; grn = 0;
        // Function names are matched only at the start of the node, so a call is recognised once
        // the node is nothing but that call, such as "sqrt(16)", or "(sqrt(16))" after stripping;
        // "sqrt(16)*2" was already split by the '*' pass.
        for (k = 0; k < fnames.Length; k++)
        {
            if (sheadhave(ss, fnames[k].ToCharArray()))
            {
                cal = fcals[k];
                grn = fnames[k].Length;
                break;
            }
        }
        if (cal == 0)
        {
            // Neither a function nor pow: the node is a leaf whose text alltreecal parses as a
            // number.
            if (!sheadhave(ss, "pow(".ToCharArray()))
            {
                return false;
            }
            // pow(底数;指数)
            grn = 4;
            // pow(a;b) becomes two siblings, both tagged 157: the base, copied up to ';', and the
            // exponent, copied to the end with the closing ')' dropped. For "pow(2;3)" the
            // children are "2" and "3".
            myallcaltree.cccount++;
            for (i = grn; i < ss.Length && ss[i] != ';' && ss[i] != 0; i++)
            {
                s1[i - grn] = ss[i];
            }
            s1[i - grn] = '\0';
            myallcaltree.count++;
            node = myallcaltree.mycaltree[myallcaltree.count - 1];
            node.father = bh;
            node.cc = myallcaltree.cccount - 1;
            node.s1 = NewString(s1).ToCharArray();
            node.cal = 157;
            i++;
            grn = i;
            for (; i < ss.Length && ss[i] != 0; i++)
            {
                s1[i - grn] = ss[i];
            }
            s1[i - grn - 1] = '\0';
            myallcaltree.count++;
            node = myallcaltree.mycaltree[myallcaltree.count - 1];
            node.father = bh;
            node.cc = myallcaltree.cccount - 1;
            node.s1 = NewString(s1).ToCharArray();
            node.cal = 157;
            return true;
        }
        // A one-argument function gets its own group with a single child holding the text between
        // the name's '(' and the final character, which is dropped as the closing ')'. For
        // "sqrt(16)", grn is 5 and the child is "16", with cal set to that function's code.
        myallcaltree.cccount++;
        for (i = grn; i < ss.Length && ss[i] != 0; i++)
        {
            s1[i - grn] = ss[i];
        }
        s1[i - grn - 1] = '\0';
        myallcaltree.count++;
        node = myallcaltree.mycaltree[myallcaltree.count - 1];
        node.father = bh;
        node.cc = myallcaltree.cccount - 1;
        node.s1 = NewString(s1).ToCharArray();
        node.cal = cal;
        return true;
    }

    /// <summary>
    /// Builds the tree breadth first: node 0 gets the whole text, then stotree runs on each node in
    /// index order while count grows. Children therefore always have higher indices than their
    /// parent, and the operands of one split sit next to each other. cccount starts at 1, so child
    /// groups get ids from 1 up and never the 0 that node 0 keeps.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void allstotree(object trees1)
    {
        int j;
        myallcaltree.count = 0;
        myallcaltree.cccount = 1;
        myallcaltree.count++;
        myallcaltree.mycaltree[0].s1 = NewString((char[])trees1).ToCharArray();
        for (j = 0; j < myallcaltree.count; j++)
        {
            stotree(j);
        }
    }
    //============================
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool alltreecal(object s1, ref double result)
    {
        // Evaluates the expression into result and returns false on any failure. It walks the
        // sibling groups from the last node back to node 1; because children are appended after
        // their parent, each group is reached after all groups below it, so every operand's s1
        // already holds a number. Each group's value is written into its father's s1. For "2+3*4",
        // group {"3","4"} gives 12 in node 2, then group {"2","12"} gives 14 in node 0.
        int a0; double b; string s; char[] ch; int father; int ss; int i, j;
        double tempd;
        father = 0;
        b = 0;
        try
        {
            allstotree(((string)s1).ToCharArray());
            i = myallcaltree.count - 1;
            while (i > 0)
            {
                ss = myallcaltree.mycaltree[i].cc;
                // Moves i to the node just before the group's first member; node 0 keeps cc 0,
                // which no group id equals, so the walk stops there.
                while (myallcaltree.mycaltree[i].cc == ss)
                {
                    i--;
                }
                for (j = i + 1; myallcaltree.mycaltree[j].cc == ss && j < myallcaltree.count; j++)
                {
                    // 同一层的第一个节点: 取值并计算函数
                    if (j == i + 1)
                    {
                        father = myallcaltree.mycaltree[j].father;
                        s = NewString(myallcaltree.mycaltree[j].s1);
                        ch = s.ToCharArray();
                        // Empty text, as left by a leading sign, and text starting with a double
                        // quote both count as 0.
                        if (s == "" || ch[0] == '"')
                        {
                            b = 0;
                        }
                        else
                        {
                            try
                            {
                                b = double.Parse(s);
                            }
                            catch
                            {
                                Debug.Log("double.parse变量出错!");
                                return false;
                            }
                        }
                        // Function codes act on the first operand only, which is the sole child of
                        // a function node. vrval passes the value through unless
                        // Lab3D.iPlayStation is 0, in which case it yields 0.
                        if (myallcaltree.mycaltree[j].cal == 201)
                        {
                            if (Lab3D.iPlayStation == 0)
                            {
                                b = 0;
                            }
                        }
                        else if (myallcaltree.mycaltree[j].cal == 150)
                        {
                            b = Math.Cos(b);
                        }
                        else if (myallcaltree.mycaltree[j].cal == 160)
                        {
                            // acos and asin fail outside [-1, 1]; further down, log, log10 and
                            // sqrt fail unless the argument is above zero, so sqrt(0) fails too.
                            if (Math.Abs(b) > 1)
                            {
                                return false;
                            }
                            b = Math.Acos(b);
                        }
                        else if (myallcaltree.mycaltree[j].cal == 151)
                        {
                            b = Math.Sin(b);
                        }
                        else if (myallcaltree.mycaltree[j].cal == 161)
                        {
                            if (Math.Abs(b) > 1)
                            {
                                return false;
                            }
                            b = Math.Asin(b);
                        }
                        else if (myallcaltree.mycaltree[j].cal == 162)
                        {
                            b = Math.Tan(b);
                        }
                        else if (myallcaltree.mycaltree[j].cal == 163)
                        {
                            b = Math.Atan(b);
                        }
                        else if (myallcaltree.mycaltree[j].cal == 164)
                        {
                            if (b == 0) { b = 0; } else if (b > 0) { b = 1; } else if (b < 0) { b = -1; }
                        }
                        else if (myallcaltree.mycaltree[j].cal == 152)
                        {
                            b = Math.Exp(b);
                        }
                        else if (myallcaltree.mycaltree[j].cal == 153)
                        {
                            b = Math.Abs(b);
                        }
                        else if (myallcaltree.mycaltree[j].cal == 154)
                        {
                            if (b > 0) { b = Math.Log(b); } else { return false; }
                        }
                        else if (myallcaltree.mycaltree[j].cal == 155)
                        {
                            if (b > 0) { b = Math.Log10(b); } else { return false; }
                        }
                        else if (myallcaltree.mycaltree[j].cal == 158)
                        {
                            // random(n) gives an integer from 0 up to but not including n through
                            // UnityEngine.Random.Range(int, int); a non-integer n makes int.Parse
                            // throw, and the outer catch turns that into false.
                            b = UnityEngine.Random.Range(0,int.Parse( b.ToString()));
                        }
                        else if (myallcaltree.mycaltree[j].cal == 156)
                        {
                            if (b > 0) { b = Math.Sqrt(b); } else { return false; }
                        }
                        continue;
                    }
                    // Later operands fold into b left to right with their own operator; text here
                    // that does not parse throws into the outer catch.
                    s = NewString(myallcaltree.mycaltree[j].s1);
                    if (myallcaltree.mycaltree[j].cal == '+')
                    {
                        b += double.Parse(s);
                    }
                    else if (myallcaltree.mycaltree[j].cal == '-')
                    {
                        b -= double.Parse(s);
                    }
                    else if (myallcaltree.mycaltree[j].cal == '*')
                    {
                        b *= double.Parse(s);
                    }
                    else if (myallcaltree.mycaltree[j].cal == '/')
                    {
                        b /= double.Parse(s);
                    }
                    else if (myallcaltree.mycaltree[j].cal == 157)
                    {
                        // The base is the group's first operand, left as parsed because 157 is not
                        // among the function codes above. An exponent written as an integer is
                        // passed to Math.Pow as that int, so pow(2;3) gives 8.
                        tempd = double.Parse(s);
                        // 指数为整数时按整数计算
                        if (int.TryParse(s, out a0) && Math.Abs(tempd - a0) < 1e-20)
                        {
                            b = Math.Pow(b, a0);
                        }
                        else
                        {
                            b = Math.Pow(b, tempd);
                        }
                    }
                }
                // The group's value replaces the father's text, so the father's own group reads it
                // as a plain number.
                s = b.ToString();
                myallcaltree.mycaltree[father].s1 = s.ToCharArray();
            }
            s = NewString(myallcaltree.mycaltree[0].s1);
            // After the walk node 0 holds the answer; a lone number is never split and is parsed
            // directly, while an empty expression fails here.
            result = double.Parse(s);
            return true;
        }
        catch
        {
            return false;
        }
    }

    //================================

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static int pancal(object s1, ref double result)
    {
        char[] ss;
        char[] ss1;
        char[] ch;
        string str, str1, sssr;
        int i, j, k, n;
        string[] fnames;

        fnames = new string[] { "vrval(", "k_rt(", "cos(", "acos(", "arccos(", "sin(", "asin(", "arcsin(", "tan(", "tg(", "atan(", "arctan(", "signum(", "sg(", "x2y", "exp(", "fabs(", "abs(", "log(", "log10(", "random(", "sqrt(", "pow(" };
        ss = ((string)s1).ToCharArray();

        for (i = 0; i < ss.Length && ss[i] != 0; i++)
        {
            // 科学计数法中的 e+ e-
            if (i > 0 && (ss[i] == 'e' || ss[i] == 'E') && ss[i - 1] >= '0' && ss[i - 1] <= '9'
                && (ss[i + 1] == '+' || ss[i + 1] == '-'))
            {
                continue;
            }
            // 数字和符号
            if ((ss[i] >= '0' && ss[i] <= '9') || "><=;.,+-*/() ".IndexOf(ss[i]) >= 0)
            {
                continue;
            }
            // 函数名
            sssr = NewString(ss);
            n = -1;
            for (k = 0; k < fnames.Length; k++)
            {
                if (sheadhave(sssr.Substring(i, sssr.Length - i).ToCharArray(), fnames[k].ToCharArray()))
                {
                    n = k;
                    break;
                }
            }
            if (n >= 0)
            {
                // Jumps past the function name so its letters, such as "sin" in "sin(", are not
                // read as a variable.
                i += fnames[n].Length - 1;
                continue;
            }
            // 变量名换成变量的值
            ch = new char[100];
            j = 0;
            while (i + j < ss.Length && ss[i + j] != 0 && "><=;+-*/() ".IndexOf(ss[i + j]) < 0)
            {
                ch[j] = ss[i + j];
                j++;
            }
            ch[j] = '\0';
            k = NameToIndex(NewString(ch));
            if (k != -1)
            {
                str = BLs[k].strValue;
                try
                {
                    // A value below 1e-20 in size is written as 0, and a negative one is wrapped
                    // in parentheses, so "2-b" with b = -3 becomes "2-(-3)" and splits only on the
                    // outer '-'; stotree later turns "(-3)" into 0 - 3.
                    if (Math.Abs(double.Parse(str)) < 1e-20)
                    {
                        str = "0";
                    }
                    if (double.Parse(str) >= 0)
                    {
                        ch = str.ToCharArray();
                    }
                    else
                    {
                        str = "(" + str + ")";
                        ch = str.ToCharArray();
                    }
                }
                catch
                {
                    // A stored value that does not parse is logged and ch keeps the name, so the
                    // text is rebuilt unchanged.
                    Debug.Log("变量出错!");
                }
            }
            // Rebuilds ss as the text before the name, then the value, then the text after it. i
            // is not moved past the inserted value, so later passes step through its digits, which
            // are skipped.
            str1 = NewString(ss);
            ss1 = str1.Substring(i + j, str1.Length - i - j).ToCharArray();
            ss[i] = '\0';
            ss = (NewString(ss) + NewString(ch)).ToCharArray();
            ss = (NewString(ss) + NewString(ss1)).ToCharArray();
        }
        if (alltreecal(NewString(ss), ref result))
        {
            return 1;
        }
        return 0;
    }

    //==========
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static int jdpd(object pds)
    {
        // Evaluates one comparison, returning 1 when it holds, 0 when it does not and -1 when
        // either side fails to evaluate. It splits at the first comparison operator, testing the
        // two-character >=, <= and != before the single >, < and =, so "a>=1" is not read as "a>"
        // and "=1".
        int i, j, k, tempint, type;
        char[] ss;
        double d, d1;
        char[] ss1;
        char[] ss2;

        ss1 = new char[100];
        ss2 = new char[100];
        d = 0; d1 = 0; type = 0;
        ss = NewString((char[])pds).ToCharArray();
        // 去掉最外层的括号
        k = NewString(ss).Length;
        if (ss[0] == '(' && ss[k - 1] == ')')
        {
            tempint = 1;
            for (j = 1; j < ss.Length && ss[j] != 0; j++)
            {
                if (ss[j] == '(') tempint++;
                else if (ss[j] == ')') tempint--;
                if (tempint == 0) break;
            }
            if (j == k - 1)
            {
                for (i = 1; i < j; i++)
                {
                    ss[i - 1] = ss[i];
                }
                ss[j - 1] = '\0';
            }
        }
        // 剥离比较符号的左右两边
        for (j = 0; j < ss.Length && ss[j] != 0; j++)
        {
            if (ss[j + 1] == '=' && (ss[j] == '>' || ss[j] == '<' || ss[j] == '!'))
            {
                for (i = 0; i < j; i++)
                {
                    ss1[i] = ss[i];
                }
                ss1[i] = '\0';
                ss2 = NewString(ss).Substring(j + 2, NewString(ss).Length - j - 2).ToCharArray();
                if (ss[j] == '>') type = 4;
                else if (ss[j] == '<') type = 5;
                else type = 6;
                break;
            }
            if (ss[j] == '>' || ss[j] == '<' || ss[j] == '=')
            {
                for (i = 0; i < j; i++)
                {
                    ss1[i] = ss[i];
                }
                ss1[i] = '\0';
                for (i = j + 1; i < ss.Length && ss[i] != 0; i++)
                {
                    ss2[i - j - 1] = ss[i];
                }
                ss2[i - j - 1] = '\0';
                if (ss[j] == '>') type = 1;
                else if (ss[j] == '<') type = 2;
                else type = 3;
                break;
            }
        }
        // With no comparison operator ss1 stays empty, which alltreecal cannot parse, so such a
        // condition returns -1.
        if (pancal(NewString(ss1), ref d) == 0)
        {
            return -1;
        }
        if (pancal(NewString(ss2), ref d1) == 0)
        {
            return -1;
        }
        if (type == 1)
        {
            if (d > d1) return 1;
        }
        else if (type == 2)
        {
            if (d < d1) return 1;
        }
        else if (type == 3)
        {
            // '=' compares with a tolerance of 0.01: 3.004=3 holds, 3.02=3 does not.
            if (Math.Abs(d - d1) < 0.01) return 1;
        }
        else if (type == 4)
        {
            if (d >= d1) return 1;
        }
        else if (type == 5)
        {
            if (d <= d1) return 1;
        }
        else if (type == 6)
        {
            if (d != d1) return 1;
        }
        return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static int pd(object pds)
    {
        // Evaluates a condition built with && and ||, returning 1, 0 or -1 as jdpd does. Parts are
        // split at top-level && and || and combined strictly left to right with no precedence, so
        // "a>1||b>1&&c>1" is computed as (a>1 || b>1) && c>1. ff records the operator before the
        // next part, 0 for AND and 1 for OR, and i1 starts at 1 so the first part is taken as it
        // is.
        int i, k, tempint, ff, i1, i2;
        char[] ss;
        char[] ss1 = new char[100];
        string sssr;

        i1 = 1;
        ff = 0;
        ss = ((string)pds).ToCharArray();
        // 去掉最外层的括号
        k = ((string)pds).Length;
        if (ss[0] == '(' && ss[k - 1] == ')')
        {
            tempint = 1;
            for (i = 1; i < ss.Length && ss[i] != 0; i++)
            {
                if (ss[i] == '(') tempint++;
                else if (ss[i] == ')') tempint--;
                if (tempint == 0) break;
            }
            if (i == k - 1)
            {
                for (k = 1; k < i; k++)
                {
                    ss[k - 1] = ss[k];
                }
                ss[i - 1] = '\0';
            }
        }
        // 没有与或时直接判断
        for (i = 0; i < ss.Length && ss[i] != 0; i++)
        {
            sssr = NewString(ss);
            if (sheadhave(sssr.Substring(i, sssr.Length - i).ToCharArray(), "&&".ToCharArray())) break;
            if (sheadhave(sssr.Substring(i, sssr.Length - i).ToCharArray(), "||".ToCharArray())) break;
        }
        // With no && or || anywhere, a plain comparison goes straight to jdpd.
        if (i == ss.Length || ss[i] == 0)
        {
            return jdpd(ss);
        }
        // 按括号外的与或拆分
        tempint = 0;
        k = 0;
        for (i = 0; i < ss.Length && ss[i] != 0; i++)
        {
            if (ss[i] == '(') tempint++;
            else if (ss[i] == ')') tempint--;
            // Each character is copied into ss1 before the operator test, so on a match the first
            // '&' or '|' already in ss1 is cut off and i++ skips the second one.
            ss1[k] = ss[i];
            k++;
            if (tempint != 0) continue;
            sssr = NewString(ss);
            if (sheadhave(sssr.Substring(i, sssr.Length - i).ToCharArray(), "&&".ToCharArray()))
            {
                ss1[k - 1] = '\0';
                k = 0;
                i2 = pd(NewString(ss1));
                // A -1 from any part ends the whole evaluation with -1.
                if (i2 == -1) return -1;
                if (ff == 0) i1 &= i2; else i1 |= i2;
                ff = 0;
                i++;
            }
            if (sheadhave(sssr.Substring(i, sssr.Length - i).ToCharArray(), "||".ToCharArray()))
            {
                ss1[k - 1] = '\0';
                k = 0;
                i2 = pd(NewString(ss1));
                if (i2 == -1) return -1;
                if (ff == 0) i1 &= i2; else i1 |= i2;
                ff = 1;
                i++;
            }
        }
        // The text after the last operator is the final part.
        ss1[k] = '\0';
        i2 = pd(NewString(ss1));
        if (i2 == -1) return -1;
        if (ff == 0) i1 &= i2; else i1 |= i2;
        return i1;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool sto01()
    {
        // Splits myzx.s at its first '=' into the target name s0 and the expression s1, and sets
        // blbh to the target's index. It returns false when no variable has that name, so an
        // assignment never creates a variable. A line without '=' makes Substring throw, which
        // runcx reports as error type 1.
        int i;
        char[] ss;
        char[] ss1;
        char[] ss2;
        int j;

        ss = myzx.s.ToCharArray();
        ss1 = new char[100];
        for (j = 0; j < ss.Length && ss[j] != '=' && ss[j] != 0; j++)
        {
            ss1[j] = ss[j];
        }
        ss1[j] = '\0';
        ss2 = NewString(ss).Substring(j + 1, NewString(ss).Length - j - 1).ToCharArray();
        myzx.s0 = NewString(ss1);
        myzx.s1 = NewString(ss2);

        i = NameToIndex(myzx.s0);
        if (i >= 0)
        {
            myzx.blbh = i;
            return true;
        }
        return false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool nowzx(object zxs)
    {
        // Runs one assignment line: sto01 parses it, pancal evaluates the right side, and the
        // number is stored as text in the target. On failure the target keeps its old value. With
        // a = 2, "a=a+1" stores "3".
        double tempd = 0;

        myzx.s = (string)zxs;

        if (sto01() == false)
        {
            return false;
        }

        if (pancal(myzx.s1, ref tempd) == 0)
        {
            return false;
        }

        BLs[myzx.blbh].strValue = tempd.ToString();
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int runcx(int bhbh)
    {
        // Runs program bhbh once, from its first line to its last, and returns 1, or 0 after
        // recording errortype, errorbh and errorhs. An index outside CXs throws inside the try and
        // is reported as error type 1.
        int i, k;
        int cxi, bhcx, ret;
        char[] ss;
        char[] bg;
        char[] ct;
        char[] ct1;

        ss = new char[100];
        ct = new char[100];
        ct1 = new char[100];
        bg = new char[100];
        i = 0;
        bhcx = bhbh;
        try
        {
            for (i = 0; i < CXs[bhcx].cxs.Count; i++)
            {
                // Spaces are removed before a line is classified, so "if (a > 1)" and "if(a>1)"
                // are the same. Lines starting with the skipped prefixes, such as "endif", "gb",
                // "//" or a brace, do nothing, so an assignment to a variable whose name starts
                // with one of them is skipped as well.
                bg = CXs[bhcx].cxs[i].Replace(" ", "").ToCharArray();
                // For "if(a>1)", the text before '(' is "if", which gives the end marker "endif";
                // the condition is the text after the first '(' with everything from the last ')'
                // on removed, here "a>1".
                if (sheadhave(bg, "if(".ToCharArray()))
                {
                    // 结束语句为 end 加上 if 关键字
                    for (k = 0; bg[k] != '('; k++)
                    {
                        ct[k] = bg[k];
                    }
                    ct[k] = '\0';
                    ct1 = NewString(ct).ToCharArray();
                    ct = ("end" + NewString(ct1)).ToCharArray();
                    // 括号里的条件
                    ss = NewString(bg).Substring(k + 1, NewString(bg).Length - k - 1).ToCharArray();
                    for (k = 0; k < ss.Length && ss[k] != 0; k++)
                    {
                    }
                    for (k--; ss[k] != ')'; k--)
                    {
                        ss[k] = '\0';
                    }
                    ss[k] = '\0';
                    cxi = pd(NewString(ss));
                    if (cxi == -1)
                    {
                        errortype = 30;
                        errorbh = bhcx;
                        errorhs = i;
                        Debug.Log("条件判断出错!");
                        return 0;
                    }
                    // A false condition skips forward to the first line whose trimmed text starts
                    // with the end marker, without counting nested ifs, so an inner endif ends the
                    // skip; the for loop's i++ then moves past that line. Only outer spaces are
                    // trimmed here, so the end line must have no inner spaces. A true condition
                    // simply continues, and its endif line is skipped later.
                    if (cxi != 1)
                    {
                        // 条件不成立时跳到结束语句之后
                        while (i < CXs[bhcx].cxs.Count && !sheadhave(CXs[bhcx].cxs[i].Trim().ToCharArray(), ct))
                        {
                            i++;
                        }
                        if (i >= CXs[bhcx].cxs.Count)
                        {
                            errortype = 31;
                            errorbh = bhcx;
                            errorhs = i;
                            Debug.Log("没有找到结束语句!");
                            return 0;
                        }
                    }
                }
                else if (sheadhave(bg, "endif".ToCharArray())
                    || sheadhave(bg, "变量名".ToCharArray())
                    || sheadhave(bg, "变量属性".ToCharArray())
                    || sheadhave(bg, "gb".ToCharArray())
                    || sheadhave(bg, "//".ToCharArray())
                    || sheadhave(bg, "{".ToCharArray())
                    || sheadhave(bg, "}".ToCharArray()))
                {
                    // 不执行的语句
                }
                else if (sheadhave(bg, "魔音绕耳".ToCharArray()))
                {
                    // These two line kinds set Lab3D.iPlayStation to 2 or 0, the value vrval
                    // reads.
                    Lab3D.iPlayStation = 2;
                }
                else if (sheadhave(bg, "老夫笛声悠扬".ToCharArray()))
                {
                    Lab3D.iPlayStation = 0;
                }
                else if (sheadhave(bg, "关闭".ToCharArray()))
                {
                    // 不执行的语句
                }
                else if (sheadhave(bg, "Exit".ToCharArray()))
                {
                    // Application.Quit is called, and the loop still goes on with the next line.
                    UnityEngine.Application.Quit();
                }
                else if (NewString(bg) != "")
                {
                    // 赋值语句
                    if (!nowzx(NewString(bg)))
                    {
                        // Any other non-empty line is an assignment; a false from nowzx stops the
                        // run with error type 5.
                        errortype = 5;
                        errorbh = bhcx;
                        errorhs = i;
                        Debug.Log("赋值语句出错!");
                        return 0;
                    }
                }
            }
            ret = 1;
        }
        catch
        {
            // Exceptions from any step, such as a Substring out of range or a failed double.Parse,
            // land here, with i as the line being run.
            errortype = 1;
            errorbh = bhcx;
            errorhs = i;
            Debug.Log("double.parse变量出错!");
            ret = 0;
        }
        return ret;
    }
}
