/*
 * Keeps a diagram of placed components and the wires joining them, along with its canvas size,
 * view offset and scale, colours, grid and button flags, and thirteen integer mark fields. SubSave
 * writes all of this to a binary stream in one fixed order. SubLoad reads it back in exactly that
 * order, and SubCopy rebuilds the same state from another diagram without a stream. All three
 * handle components before wires, because a wire keeps its endpoints as guids and gets its
 * component references back by looking those guids up in the component list just rebuilt. Each
 * component also carries its own LabObject, which is passed through that object's Save, Load and
 * Copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// The three overrides below must stay in step: a new field has to be written in SubSave, read at
/// the same point in SubLoad, and assigned in SubCopy.
/// </summary>
public class LabObjectDianLuTu : LabObject
{

    public float fWidth;
    public float fHeight;
    public float fCenterX, fCenterY;//图纸中心对应窗口左下角的偏移
    public float fScalePixel;

    /// <summary>
    /// In the stream colObj and colWire follow colBG and colFront. SubLoad reads them only from
    /// files whose version number is above 2.
    /// </summary>
    public Color colBG, colFront, colObj, colWire;


    public bool isShowGrid;

    //显示时放大缩小倍数的信息记录
    public Vector2 anchoredPosition;
    public float fScale;

    public bool isShowBtns;//显示确定取消按钮

    //菜单
    public int iMark_R;
    /// <summary>
    /// SubSave and SubLoad handle these thirteen fields as consecutive 32-bit ints in the order R,
    /// E, S, L, M, A, uA, G, V, OuMu, C, T, D. Changing that order on one side only would shift
    /// every value after it.
    /// </summary>
    public int iMark_E;
    public int iMark_S;
    public int iMark_L;
    public int iMark_M;
    public int iMark_A;
    public int iMark_uA;
    public int iMark_G;
    public int iMark_V;
    public int iMark_OuMu;//欧姆
    public int iMark_C;
    public int iMark_T;
    public int iMark_D;

    /// <summary>
    /// One placed component. Wires find it by guid after a load or copy, so guid must not be null
    /// (BinaryWriter.Write(string) throws on null) and should differ between components, since the
    /// lookup takes the first match.
    /// </summary>
    public class ElecObject
    {
        public string guid;//唯一标识id
        public string strType;//电路图电器的类型，决定绘制那种图形
        public string strMark;//图中显示的文字

        public string strImageName;//探头Text里的字符串
        /// <summary>
        /// SubSave does not write this and neither SubLoad nor SubCopy sets it, so a loaded or
        /// copied component starts with no sprite.
        /// </summary>
        public Sprite sprImage;//探头Text形成的图像，横或竖

        public Vector2 position;//位置
        public bool isReplaceH;//横竖状态是否发生改变
        public bool isCan45;//是否可以斜放
        public bool isCanReplaceH;//是否可以旋转90度

        public int iRotate;//旋转
        public int iState;//打开关闭，三联绘

        /// <summary>
        /// Sets how many entries of each of the three arrays below are saved, loaded and copied.
        /// SubSave indexes all three up to this count, so none may be shorter than it.
        /// </summary>
        public int iJXZCount;
        public Vector2[] vctJXZ;
        public Vector2[] vctJXZ_Position;//结点相对位置，非图像状态下
        public bool[] vctJXZ_Enable;//节段是否可用


        //虚拟仪器
        public LabObject labObj = null;//仪器
        public bool islabObjDataFromReal;//仪器数据是来自实物

        /// <summary>
        /// This is not part of the saved stream or of a copy, so it is null on every loaded or
        /// copied component.
        /// </summary>
        public LabObject labObjToReal = null;//虚拟仪器转换为实物后的仪器




        /// <summary>
        /// Open-ended extra data. Each list is stored as a 32-bit count followed by its items, in
        /// the type order int, float, string, bool, Vector3, Color. For example, two ints 5 and 7
        /// are written as count 2, then 5, then 7.
        /// </summary>
        public List<int> intDates = new List<int>();
        public List<float> floatDates = new List<float>();
        public List<string> strDates = new List<string>();
        public List<bool> boolDates = new List<bool>();
        public List<Vector3> vector3Dates = new List<Vector3>();
        public List<Color> colorDates = new List<Color>();


        /// <summary>
        /// Editing state only: it is neither saved nor copied, so it is false after a load or copy.
        /// </summary>
        public bool isSelected;//编辑，单选框




    }

    /// <summary>
    /// A connection between two components. Only the guid strings and indices are persisted; the
    /// component references are relinked from the guids.
    /// </summary>
    public class WireObject
    {

        /// <summary>
        /// If a guid matches no component in the list, the matching reference stays null, and the
        /// wire is still kept.
        /// </summary>
        public ElecObject JXZ_From_ElecObj;
        public ElecObject JXZ_To_ElecObj;
        public string str_From_guid;
        public string str_To_guid;
        public int JXZ_From_Index;
        public int JXZ_To_Index;



        //单线
        public List<Vector2> JieControlDots = new List<Vector2>();//连接线的控制点
        public Color col;//导线颜色

        //单线上的反应变量
        public Color colReal;//真实值对应的颜色
        public bool isShowArrow;


        public List<int> intDates = new List<int>();
        public List<float> floatDates = new List<float>();
        public List<string> strDates = new List<string>();
        public List<bool> boolDates = new List<bool>();
        public List<Vector3> vector3Dates = new List<Vector3>();
        public List<Color> colorDates = new List<Color>();

        /// <summary>
        /// Neither saved nor copied, so it is false on every loaded or copied wire.
        /// </summary>
        public bool isSelected;//编辑，单选框

    }


    /// <summary>
    /// Components are saved and rebuilt in list order, and wire guids are looked up against this
    /// list, so any load or copy must fill it before wireObjs.
    /// </summary>
    public List<ElecObject> elecObjs = new();
    public List<WireObject> wireObjs = new();



    /// <summary>
    /// Writes the diagram-wide fields, then the component count and each component, then the wire
    /// count and each wire. Each list is preceded by its count, which tells SubLoad how many
    /// records to read; an empty diagram ends with two zero counts.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SubSave(BinaryWriter bw)
    {
        bw.Write(fWidth);
        bw.Write(fHeight);
        bw.Write(fCenterX);
        bw.Write(fCenterY);
        bw.Write(fScalePixel);

        Lab3D.SaveColor(bw, colBG);
        Lab3D.SaveColor(bw, colFront);
        Lab3D.SaveColor(bw, colObj);
        Lab3D.SaveColor(bw, colWire);

        bw.Write(isShowGrid);
        Lab3D.SaveVector2(bw, anchoredPosition);
        bw.Write(fScale);

        bw.Write(isShowBtns);

        bw.Write(iMark_R);
        bw.Write(iMark_E);
        bw.Write(iMark_S);
        bw.Write(iMark_L);
        bw.Write(iMark_M);
        bw.Write(iMark_A);
        bw.Write(iMark_uA);
        bw.Write(iMark_G);
        bw.Write(iMark_V);
        bw.Write(iMark_OuMu);
        bw.Write(iMark_C);
        bw.Write(iMark_T);
        bw.Write(iMark_D);

        // The count is written as a 32-bit int, and SubLoad uses it to size its component loop.
        bw.Write(elecObjs.Count);

        for (int i = 0; i < elecObjs.Count; i++)
        {
            // BinaryWriter prefixes each string with its length, so these four strings can be read
            // back one after another.
            bw.Write(elecObjs[i].guid);
            bw.Write(elecObjs[i].strType);
            bw.Write(elecObjs[i].strMark);
            bw.Write(elecObjs[i].strImageName);
            Lab3D.SaveVector2(bw, elecObjs[i].position);
            bw.Write(elecObjs[i].isReplaceH);
            bw.Write(elecObjs[i].isCan45);
            bw.Write(elecObjs[i].isCanReplaceH);
            bw.Write(elecObjs[i].iRotate);
            bw.Write(elecObjs[i].iState);
            bw.Write(elecObjs[i].iJXZCount);
            // Example: a component with iJXZCount 2 writes vctJXZ[0], vctJXZ_Position[0] and
            // vctJXZ_Enable[0], then the same three for index 1.
            for (int m = 0; m < elecObjs[i].iJXZCount; m++)
            {
                Lab3D.SaveVector2(bw, elecObjs[i].vctJXZ[m]);
                Lab3D.SaveVector2(bw, elecObjs[i].vctJXZ_Position[m]);
                bw.Write(elecObjs[i].vctJXZ_Enable[m]);
            }

            // Logs the instrument to the Unity console, then writes it inline through its own
            // Save, so its bytes sit between the terminals and islabObjDataFromReal. labObj must
            // be set on every component, or the Save call throws NullReferenceException.
            Debug.Log(elecObjs[i].labObj);
            elecObjs[i].labObj.Save(bw);

            bw.Write(elecObjs[i].islabObjDataFromReal);





            //存储其他数据
            bw.Write(elecObjs[i].intDates.Count);
            for (int j = 0; j < elecObjs[i].intDates.Count; j++)
            {
                bw.Write(elecObjs[i].intDates[j]);
            }

            bw.Write(elecObjs[i].floatDates.Count);
            for (int j = 0; j < elecObjs[i].floatDates.Count; j++)
            {
                bw.Write(elecObjs[i].floatDates[j]);
            }

            bw.Write(elecObjs[i].strDates.Count);
            for (int j = 0; j < elecObjs[i].strDates.Count; j++)
            {
                bw.Write(elecObjs[i].strDates[j]);
            }

            bw.Write(elecObjs[i].boolDates.Count);
            for (int j = 0; j < elecObjs[i].boolDates.Count; j++)
            {
                bw.Write(elecObjs[i].boolDates[j]);
            }


            bw.Write(elecObjs[i].vector3Dates.Count);
            for (int j = 0; j < elecObjs[i].vector3Dates.Count; j++)
            {
                Lab3D.SaveVector3(bw, elecObjs[i].vector3Dates[j]);
            }

            bw.Write(elecObjs[i].colorDates.Count);
            for (int j = 0; j < elecObjs[i].colorDates.Count; j++)
            {
                Lab3D.SaveColor(bw, elecObjs[i].colorDates[j]);
            }

        }

        bw.Write(wireObjs.Count);

        for (int i = 0; i < wireObjs.Count; i++)
        {
            // A wire stores its endpoints only as guids plus terminal indices, never as the
            // ElecObject references; SubLoad and SubCopy find those again by guid.
            bw.Write(wireObjs[i].str_From_guid);
            bw.Write(wireObjs[i].str_To_guid);

            bw.Write(wireObjs[i].JXZ_From_Index);
            bw.Write(wireObjs[i].JXZ_To_Index);

            // Control points are stored as a count plus the points, so a wire with no control
            // points writes just a zero.
            bw.Write(wireObjs[i].JieControlDots.Count);
            for (int j = 0; j < wireObjs[i].JieControlDots.Count; j++)
            {
                Lab3D.SaveVector2(bw, wireObjs[i].JieControlDots[j]);//导线的控制点

            }

            Lab3D.SaveColor(bw, wireObjs[i].col);

            Lab3D.SaveColor(bw, wireObjs[i].colReal);
            bw.Write(wireObjs[i].isShowArrow);




            //存储其他数据
            bw.Write(wireObjs[i].intDates.Count);
            for (int j = 0; j < wireObjs[i].intDates.Count; j++)
            {
                bw.Write(wireObjs[i].intDates[j]);
            }

            bw.Write(wireObjs[i].floatDates.Count);
            for (int j = 0; j < wireObjs[i].floatDates.Count; j++)
            {
                bw.Write(wireObjs[i].floatDates[j]);
            }

            bw.Write(wireObjs[i].strDates.Count);
            for (int j = 0; j < wireObjs[i].strDates.Count; j++)
            {
                bw.Write(wireObjs[i].strDates[j]);
            }

            bw.Write(wireObjs[i].boolDates.Count);
            for (int j = 0; j < wireObjs[i].boolDates.Count; j++)
            {
                bw.Write(wireObjs[i].boolDates[j]);
            }


            bw.Write(wireObjs[i].vector3Dates.Count);
            for (int j = 0; j < wireObjs[i].vector3Dates.Count; j++)
            {
                Lab3D.SaveVector3(bw, wireObjs[i].vector3Dates[j]);
            }

            bw.Write(wireObjs[i].colorDates.Count);
            for (int j = 0; j < wireObjs[i].colorDates.Count; j++)
            {
                Lab3D.SaveColor(bw, wireObjs[i].colorDates[j]);
            }



        }


    }


    /// <summary>
    /// Reads exactly what SubSave writes, field by field in the same order. A change to either side
    /// must be mirrored on the other, or every later read lands on the wrong bytes. The component
    /// and wire lists are replaced, not extended.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SubLoad(BinaryReader br)
    {
        fWidth = br.ReadSingle();
        fHeight = br.ReadSingle();
        fCenterX = br.ReadSingle();
        fCenterY = br.ReadSingle();
        fScalePixel = br.ReadSingle();

        Lab3D.LoadColor(br, out colBG);
        Lab3D.LoadColor(br, out colFront);

        // int.Parse throws FormatException if the current file version string is not an integer.
        // At version 2 or lower, colObj and colWire are not in the stream and keep the values this
        // object already held.
        if (int.Parse(Lab3D.strNowFileVersion) > 2)
        {
            Lab3D.LoadColor(br, out colObj);
            Lab3D.LoadColor(br, out colWire);
        }

        isShowGrid = br.ReadBoolean();
        Lab3D.LoadVector2(br, out anchoredPosition);
        fScale = br.ReadSingle();

        isShowBtns = br.ReadBoolean();

        iMark_R = br.ReadInt32();
        iMark_E = br.ReadInt32();
        iMark_S = br.ReadInt32();
        iMark_L = br.ReadInt32();
        iMark_M = br.ReadInt32();
        iMark_A = br.ReadInt32();
        iMark_uA = br.ReadInt32();
        iMark_G = br.ReadInt32();
        iMark_V = br.ReadInt32();
        iMark_OuMu = br.ReadInt32();
        iMark_C = br.ReadInt32();
        iMark_T = br.ReadInt32();
        iMark_D = br.ReadInt32();

        // Cleared first so that loading replaces the current components instead of adding to them.
        elecObjs.Clear();
        int iElecCount = br.ReadInt32();
        for (int i = 0; i < iElecCount; i++)
        {
            // A new ElecObject starts with empty extra-data lists, so the Add calls below produce
            // exactly the counts read from the stream.
            ElecObject elecObj = new();

            elecObj.guid = br.ReadString();

            elecObj.strType = br.ReadString();
            elecObj.strMark = br.ReadString();
            elecObj.strImageName = br.ReadString();
            Lab3D.LoadVector2(br, out elecObj.position);
            elecObj.isReplaceH = br.ReadBoolean();
            elecObj.isCan45 = br.ReadBoolean();
            elecObj.isCanReplaceH = br.ReadBoolean();
            elecObj.iRotate = br.ReadInt32();
            elecObj.iState = br.ReadInt32();
            elecObj.iJXZCount = br.ReadInt32();
            // The terminal arrays are made for the count read just above, then filled element by
            // element.
            elecObj.vctJXZ = new Vector2[elecObj.iJXZCount];
            elecObj.vctJXZ_Position = new Vector2[elecObj.iJXZCount];
            elecObj.vctJXZ_Enable = new bool[elecObj.iJXZCount];
            for (int m = 0; m < elecObj.iJXZCount; m++)
            {
                Lab3D.LoadVector2(br, out elecObj.vctJXZ[m]);
                Lab3D.LoadVector2(br, out elecObj.vctJXZ_Position[m]);
                elecObj.vctJXZ_Enable[m] = br.ReadBoolean();
            }

            // Every component is loaded with an instrument block, because SubSave always writes
            // one. A plain LabObject is created here to receive that data; like a placed part's, it
            // stands on the diagram's own object, whose transform Save reads.
            if (elecObj.labObj == null)
            {
                elecObj.labObj = new LabObject();
            }
            elecObj.labObj.Load(br);
            elecObj.labObj.gmeObj = gmeObj;

            elecObj.islabObjDataFromReal = br.ReadBoolean();




            //读取其他数据
            int iCount = br.ReadInt32();
            for (int j = 0; j < iCount; j++)
            {
                elecObj.intDates.Add(br.ReadInt32());
            }

            iCount = br.ReadInt32();
            for (int j = 0; j < iCount; j++)
            {
                elecObj.floatDates.Add(br.ReadSingle());
            }

            iCount = br.ReadInt32();
            for (int j = 0; j < iCount; j++)
            {
                elecObj.strDates.Add(br.ReadString());
            }

            iCount = br.ReadInt32();
            for (int j = 0; j < iCount; j++)
            {
                elecObj.boolDates.Add(br.ReadBoolean());
            }

            iCount = br.ReadInt32();
            for (int j = 0; j < iCount; j++)
            {
                Vector3 v3;
                Lab3D.LoadVector3(br, out v3);
                elecObj.vector3Dates.Add(v3);
            }

            iCount = br.ReadInt32();
            for (int j = 0; j < iCount; j++)
            {
                Color c;
                Lab3D.LoadColor(br, out c);
                elecObj.colorDates.Add(c);
            }



            elecObjs.Add(elecObj);

        }

        // Wires are read only after every component has been added, so the guid lookups below can
        // see the whole component list.
        wireObjs.Clear();
        int iWireCount = br.ReadInt32();
        for (int i = 0; i < iWireCount; i++)
        {
            WireObject wire = new();

            wire.str_From_guid = br.ReadString();
            wire.str_To_guid = br.ReadString();
            // List.Find returns the first component with that guid, or null when none has it.
            wire.JXZ_From_ElecObj = elecObjs.Find(e => e.guid == wire.str_From_guid);
            wire.JXZ_To_ElecObj = elecObjs.Find(e => e.guid == wire.str_To_guid);

            wire.JXZ_From_Index = br.ReadInt32();
            wire.JXZ_To_Index = br.ReadInt32();

            // Control points are appended in stream order, so the wire keeps the sequence it was
            // saved with.
            int wireTJieCount = br.ReadInt32();
            for (int j = 0; j < wireTJieCount; j++)
            {
                Vector2 v2;
                Lab3D.LoadVector2(br, out v2);
                wire.JieControlDots.Add(v2);//导线的控制点

            }

            Lab3D.LoadColor(br, out wire.col);

            Lab3D.LoadColor(br, out wire.colReal);
            wire.isShowArrow = br.ReadBoolean();




            //读取其他数据
            int iCount = br.ReadInt32();
            for (int j = 0; j < iCount; j++)
            {
                wire.intDates.Add(br.ReadInt32());
            }

            iCount = br.ReadInt32();
            for (int j = 0; j < iCount; j++)
            {
                wire.floatDates.Add(br.ReadSingle());
            }

            iCount = br.ReadInt32();
            for (int j = 0; j < iCount; j++)
            {
                wire.strDates.Add(br.ReadString());
            }

            iCount = br.ReadInt32();
            for (int j = 0; j < iCount; j++)
            {
                wire.boolDates.Add(br.ReadBoolean());
            }

            iCount = br.ReadInt32();
            for (int j = 0; j < iCount; j++)
            {
                Vector3 v3;
                Lab3D.LoadVector3(br, out v3);
                wire.vector3Dates.Add(v3);
            }

            iCount = br.ReadInt32();
            for (int j = 0; j < iCount; j++)
            {
                Color c;
                Lab3D.LoadColor(br, out c);
                wire.colorDates.Add(c);
            }




            wireObjs.Add(wire);
        }



    }




    /// <summary>
    /// Rebuilds this diagram from another one without a stream, in the same field order as SubLoad.
    /// The argument from must be a LabObjectDianLuTu; otherwise the as cast gives null and the
    /// first field access throws NullReferenceException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SubCopy(LabObject from)
    {
        LabObjectDianLuTu froml = from as LabObjectDianLuTu;

        fWidth = froml.fWidth;
        fHeight = froml.fHeight;
        fCenterX = froml.fCenterX;
        fCenterY = froml.fCenterY;
        fScalePixel = froml.fScalePixel;

        Lab3D.CopyColor(out colBG, froml.colBG);
        Lab3D.CopyColor(out colFront, froml.colFront);

        // The check uses the version of the current file, not anything on from. At version 2 or
        // lower, colObj and colWire keep this object's own values.
        if (int.Parse(Lab3D.strNowFileVersion) > 2)
        {
            Lab3D.CopyColor(out colObj, froml.colObj);
            Lab3D.CopyColor(out colWire, froml.colWire);
        }

        isShowGrid = froml.isShowGrid;

        Lab3D.CopyVector2(out anchoredPosition, froml.anchoredPosition);
        fScale = froml.fScale;

        isShowBtns = froml.isShowBtns;

        iMark_R = froml.iMark_R;
        iMark_E = froml.iMark_E;
        iMark_S = froml.iMark_S;
        iMark_L = froml.iMark_L;
        iMark_M = froml.iMark_M;
        iMark_A = froml.iMark_A;
        iMark_uA = froml.iMark_uA;
        iMark_G = froml.iMark_G;
        iMark_V = froml.iMark_V;
        iMark_OuMu = froml.iMark_OuMu;
        iMark_C = froml.iMark_C;
        iMark_T = froml.iMark_T;
        iMark_D = froml.iMark_D;

        // Cleared so the copy replaces the existing components. New ElecObject instances are
        // built, so the two diagrams never share component objects, while Vector2 and Color values
        // are copied as structs.
        elecObjs.Clear();
        int iElecCount = froml.elecObjs.Count;
        for (int i = 0; i < iElecCount; i++)
        {
            ElecObject elecObj = new();

            elecObj.guid = froml.elecObjs[i].guid;

            elecObj.strType = froml.elecObjs[i].strType;
            elecObj.strMark = froml.elecObjs[i].strMark;
            elecObj.strImageName = froml.elecObjs[i].strImageName;
            elecObj.position = froml.elecObjs[i].position;
            elecObj.isReplaceH = froml.elecObjs[i].isReplaceH;
            elecObj.isCan45 = froml.elecObjs[i].isCan45;
            elecObj.isCanReplaceH = froml.elecObjs[i].isCanReplaceH;
            elecObj.iRotate = froml.elecObjs[i].iRotate;
            elecObj.iState = froml.elecObjs[i].iState;
            elecObj.iJXZCount = froml.elecObjs[i].iJXZCount;
            // The terminal arrays of the new ElecObject are made for, and receive, the source's
            // first iJXZCount values.
            elecObj.vctJXZ = new Vector2[elecObj.iJXZCount];
            elecObj.vctJXZ_Position = new Vector2[elecObj.iJXZCount];
            elecObj.vctJXZ_Enable = new bool[elecObj.iJXZCount];
            for (int m = 0; m < elecObj.iJXZCount; m++)
            {
                Lab3D.CopyVector2(out elecObj.vctJXZ[m], froml.elecObjs[i].vctJXZ[m]);
                Lab3D.CopyVector2(out elecObj.vctJXZ_Position[m], froml.elecObjs[i].vctJXZ_Position[m]);
                elecObj.vctJXZ_Enable[m] = froml.elecObjs[i].vctJXZ_Enable[m];
            }

            if (elecObj.labObj == null)
            {
                elecObj.labObj = new();
            }
            // Instrument data goes through the LabObject's own Copy, just as SubSave and SubLoad
            // pass it through Save and Load.
            elecObj.labObj.Copy(froml.elecObjs[i].labObj);

            elecObj.islabObjDataFromReal = froml.elecObjs[i].islabObjDataFromReal;





            //其他数据
            int iCount = froml.elecObjs[i].intDates.Count;
            // Extra-data items are copied one by one into the new component's own lists, so later
            // changes to one diagram's lists do not appear in the other.
            for (int j = 0; j < iCount; j++)
            {
                elecObj.intDates.Add(froml.elecObjs[i].intDates[j]);
            }

            iCount = froml.elecObjs[i].floatDates.Count;
            for (int j = 0; j < iCount; j++)
            {
                elecObj.floatDates.Add(froml.elecObjs[i].floatDates[j]);
            }

            iCount = froml.elecObjs[i].strDates.Count;
            for (int j = 0; j < iCount; j++)
            {
                elecObj.strDates.Add(froml.elecObjs[i].strDates[j]);
            }

            iCount = froml.elecObjs[i].boolDates.Count;
            for (int j = 0; j < iCount; j++)
            {
                elecObj.boolDates.Add(froml.elecObjs[i].boolDates[j]);
            }

            iCount = froml.elecObjs[i].vector3Dates.Count;
            for (int j = 0; j < iCount; j++)
            {
                elecObj.vector3Dates.Add(froml.elecObjs[i].vector3Dates[j]);
            }

            iCount = froml.elecObjs[i].colorDates.Count;
            for (int j = 0; j < iCount; j++)
            {
                elecObj.colorDates.Add(froml.elecObjs[i].colorDates[j]);
            }

            elecObjs.Add(elecObj);

        }

        wireObjs.Clear();
        int iWireCount = froml.wireObjs.Count;
        for (int i = 0; i < iWireCount; i++)
        {
            // Wire endpoints point at the copy's own components, found by guid as in SubLoad.
            WireObject wire = new();

            wire.str_From_guid = froml.wireObjs[i].str_From_guid;
            wire.str_To_guid = froml.wireObjs[i].str_To_guid;
            wire.JXZ_From_ElecObj = elecObjs.Find(e => e.guid == wire.str_From_guid);
            wire.JXZ_To_ElecObj = elecObjs.Find(e => e.guid == wire.str_To_guid);

            wire.JXZ_From_Index = froml.wireObjs[i].JXZ_From_Index;
            wire.JXZ_To_Index = froml.wireObjs[i].JXZ_To_Index;

            // Control points are added to the new wire's own list; Vector2 is a struct, so each
            // point is an independent value.
            int jieCount = froml.wireObjs[i].JieControlDots.Count;
            for (int j = 0; j < jieCount; j++)
            {
                wire.JieControlDots.Add(froml.wireObjs[i].JieControlDots[j]);//导线的控制点
            }

            wire.col = froml.wireObjs[i].col;

            wire.colReal = froml.wireObjs[i].colReal;
            wire.isShowArrow = froml.wireObjs[i].isShowArrow;





            //其他数据
            int iCount = froml.wireObjs[i].intDates.Count;
            for (int j = 0; j < iCount; j++)
            {
                wire.intDates.Add(froml.wireObjs[i].intDates[j]);
            }

            iCount = froml.wireObjs[i].floatDates.Count;
            for (int j = 0; j < iCount; j++)
            {
                wire.floatDates.Add(froml.wireObjs[i].floatDates[j]);
            }

            iCount = froml.wireObjs[i].strDates.Count;
            for (int j = 0; j < iCount; j++)
            {
                wire.strDates.Add(froml.wireObjs[i].strDates[j]);
            }

            iCount = froml.wireObjs[i].boolDates.Count;
            for (int j = 0; j < iCount; j++)
            {
                wire.boolDates.Add(froml.wireObjs[i].boolDates[j]);
            }

            iCount = froml.wireObjs[i].vector3Dates.Count;
            for (int j = 0; j < iCount; j++)
            {
                wire.vector3Dates.Add(froml.wireObjs[i].vector3Dates[j]);
            }

            iCount = froml.wireObjs[i].colorDates.Count;
            for (int j = 0; j < iCount; j++)
            {
                wire.colorDates.Add(froml.wireObjs[i].colorDates[j]);
            }



            wireObjs.Add(wire);
        }


    }


}
