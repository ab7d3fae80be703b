/*
 * Holds process-wide settings and state for the electrics scene as static fields, so every caller
 * reads and writes one shared copy. Save and Load persist the display settings and the notes
 * object in a fixed sequence, while the change flags, the wire flag and the three object lists are
 * kept only in memory. UpdateJieXianZhus rebuilds one of those lists from the scene on demand.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ElectricsCommon
{
    public static Color colWire = new Color(0.6f, 0.0f, 0.0f, 1f);

    public static float fWidthWire = 2f;

    public static float fMaxDirectI = 1f;

    public static float fMinDirectI = 0.01f;

    public static int iDirectIShowType = 0;

    public static Color colDirectI = new Color(1f, 1f, 0.0f, 0.5f);

    public static Color colDirectDZ = new Color(0.0f, 1f, 1f, 0.5f);

    public static string strBackgroundType = "Backgrounds/背景白";

    public static Color colBackground = new Color(0.2f, 0.2f, 0.2f);

    public static Color colDesktopColor = new Color(0f, 0.3764706f, 0.34901962f, 1f);

    public static DiscoveryNotes discoveryNotes = new DiscoveryNotes();

    public static string nameDY = "电源";   // name stem of a new power source

    public static bool hasChanged = true;

    public static bool hasObjBurnout = false;

    public static bool isOperateWire = false;

    public static List<GameObject> JieXianZhus = new List<GameObject>();

    public static List<GameObject> QiTa_GuangYuans = new List<GameObject>();

    public static List<GameObject> QiTa_ReYuans = new List<GameObject>();

    public static void UpdateJieXianZhus()
    {
        GameObject[] JieXianZhus2 = GameObject.FindGameObjectsWithTag("JieXianZhu");
        // Clearing first makes the list a snapshot of the scene at this call rather than an
        // accumulation, and Unity's tag search returns only active objects, so inactive ones drop
        // out.
        ElectricsCommon.JieXianZhus.Clear();
        int i = 0;
        while (i < JieXianZhus2.Length)
        {
            ElectricsCommon.JieXianZhus.Add(JieXianZhus2[i]);
            i++;
        }
    }

    /// <summary>
    /// The write order here is the file format: Load reads the same fields in the same order, so
    /// adding, removing or reordering a field must be done in both methods or every later value is
    /// misread.
    /// </summary>
    public static void Save(BinaryWriter bw)
    {
        Lab3D.SaveColor(bw, ElectricsCommon.colWire);
        bw.Write(fWidthWire);
        bw.Write(fMaxDirectI);
        bw.Write(fMinDirectI);
        bw.Write(iDirectIShowType);
        Lab3D.SaveColor(bw, ElectricsCommon.colDirectI);
        Lab3D.SaveColor(bw, ElectricsCommon.colDirectDZ);
        bw.Write(strBackgroundType);
        Lab3D.SaveColor(bw, ElectricsCommon.colBackground);
        Lab3D.SaveColor(bw, ElectricsCommon.colDesktopColor);
        ElectricsCommon.discoveryNotes.Save(bw);
    }

    public static void Load(BinaryReader br)
    {
        Lab3D.LoadColor(br, out ElectricsCommon.colWire);
        fWidthWire = br.ReadSingle();
        fMaxDirectI = br.ReadSingle();
        fMinDirectI = br.ReadSingle();
        iDirectIShowType = br.ReadInt32();
        Lab3D.LoadColor(br, out ElectricsCommon.colDirectI);
        Lab3D.LoadColor(br, out ElectricsCommon.colDirectDZ);
        strBackgroundType = br.ReadString();
        Lab3D.LoadColor(br, out ElectricsCommon.colBackground);
        Lab3D.LoadColor(br, out ElectricsCommon.colDesktopColor);
        ElectricsCommon.discoveryNotes.Load(br);
    }
}
