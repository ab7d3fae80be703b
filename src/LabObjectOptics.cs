/*
 * Holds an optics object's baseline geometry (the fields ending in 0) and six spare typed lists,
 * and saves, loads or copies them through the LabObject override hooks. SubSave and SubLoad must
 * mirror each other exactly: nine doubles first, then six count-prefixed lists in a fixed order,
 * but only when Lab3D.strNowFileVersion parses above 1. Both methods read the same static version
 * string, so it must match the file being written or read whenever either one runs. SubCopy
 * duplicates the same fields from another instance and does no version check.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class LabObjectOptics : LabObject
{
    // 几何
    public double dLength, dWidth, dHeight;
    /// <summary>
    /// Only these baseline values are saved, loaded and copied by the methods below; dLength, x, rx
    /// and the other current values are left untouched.
    /// </summary>
    public double dLength0, dWidth0, dHeight0;
    public double x, x0, y, y0, z, z0;
    public double rx, rx0, ry, ry0, rz, rz0;
    public int guangXianNum, guangXianNum0;
    public double zheSheLv, zheSheLv0;
    // 备用
    public List<int> optIntDates = new List<int>();
    public List<float> optFloatDates = new List<float>();
    public List<string> optStrDates = new List<string>();
    public List<bool> optBoolDates = new List<bool>();
    public List<Vector3> optVector3Dates = new List<Vector3>();
    public List<Color> optColorDates = new List<Color>();

    /// <summary>
    /// The geometry block is always nine doubles, 72 bytes. For example, a version string of "1.0"
    /// parses to 1, which is not above 1, so the file ends after those 72 bytes; "1.1" also writes
    /// the lists.
    /// </summary>
    public override void SubSave(BinaryWriter bw)
    {
        // geo
        bw.Write(dLength0);
        bw.Write(dWidth0);
        bw.Write(dHeight0);
        bw.Write(x0);
        bw.Write(y0);
        bw.Write(z0);
        bw.Write(rx0);
        bw.Write(ry0);
        bw.Write(rz0);
        // opt params
        if (float.Parse(Lab3D.strNowFileVersion) > 1f)
        {
            // Each list is an Int32 count followed by its items, so an empty list costs four
            // bytes. For example, two ints with the other five lists empty add 4 + 2×4 + 5×4 = 32
            // bytes.
            bw.Write(optIntDates.Count);
            foreach (var m in optIntDates)
                bw.Write(m);
            bw.Write(optFloatDates.Count);
            foreach (var m in optFloatDates)
                bw.Write(m);
            bw.Write(optStrDates.Count);
            // BinaryWriter writes each string with its own length prefix, which ReadString in
            // SubLoad reads back.
            foreach (var m in optStrDates)
                bw.Write(m);
            bw.Write(optBoolDates.Count);
            foreach (var m in optBoolDates)
                bw.Write(m);
            bw.Write(optVector3Dates.Count);
            foreach (var m in optVector3Dates)
            {
                // Each vector is written as three floats, in x, y, z order, and SubLoad rebuilds
                // it in the same order.
                bw.Write(m.x);
                bw.Write(m.y);
                bw.Write(m.z);
            }
            bw.Write(optColorDates.Count);
            foreach (var m in optColorDates)
            {
                // Each colour takes four floats, in r, g, b, a order.
                bw.Write(m.r);
                bw.Write(m.g);
                bw.Write(m.b);
                bw.Write(m.a);
            }
        }
    }
    /// <summary>
    /// Reads exactly in SubSave's order. If the version string differs from the one the data was
    /// written under, the optional block is read from the wrong offset or skipped.
    /// </summary>
    public override void SubLoad(BinaryReader br)
    {
        // geo
        dLength0 = br.ReadDouble();
        dWidth0 = br.ReadDouble();
        dHeight0 = br.ReadDouble();
        x0 = br.ReadDouble();
        y0 = br.ReadDouble();
        z0 = br.ReadDouble();
        rx0 = br.ReadDouble();
        ry0 = br.ReadDouble();
        rz0 = br.ReadDouble();
        // opt params
        if (float.Parse(Lab3D.strNowFileVersion) > 1f)
        {
            int n;
            // Each count sets how many items follow it, so a count of zero moves straight on to
            // the next list's count.
            n = br.ReadInt32();
            for (int i = 0; i < n; i++)
                optIntDates.Add(br.ReadInt32());
            n = br.ReadInt32();
            for (int i = 0; i < n; i++)
                optFloatDates.Add(br.ReadSingle());
            n = br.ReadInt32();
            for (int i = 0; i < n; i++)
                optStrDates.Add(br.ReadString());
            n = br.ReadInt32();
            for (int i = 0; i < n; i++)
                optBoolDates.Add(br.ReadBoolean());
            n = br.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                float nx = br.ReadSingle();
                float ny = br.ReadSingle();
                float nz = br.ReadSingle();
                optVector3Dates.Add(new Vector3(nx, ny, nz));
            }
            n = br.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                float nr = br.ReadSingle();
                float ng = br.ReadSingle();
                float nb = br.ReadSingle();
                float na = br.ReadSingle();
                optColorDates.Add(new Color(nr, ng, nb, na));
            }
        }
    }

    /// <summary>
    /// from must be a LabObjectOptics. Otherwise the as cast yields null, and the first field
    /// access throws.
    /// </summary>
    public override void SubCopy(LabObject from)
    {
        LabObjectOptics from_ = from as LabObjectOptics;
        // geo
        dLength0 = from_.dLength0;
        dWidth0 = from_.dWidth0;
        dHeight0 = from_.dHeight0;
        x0 = from_.x0;
        y0 = from_.y0;
        z0 = from_.z0;
        rx0 = from_.rx0;
        ry0 = from_.ry0;
        rz0 = from_.rz0;
        // opt params
        optIntDates.Clear();
        for (int i = 0; i < from_.optIntDates.Count; i++)
            optIntDates.Add(from_.optIntDates[i]);
        optFloatDates.Clear();
        for (int i = 0; i < from_.optFloatDates.Count; i++)
            optFloatDates.Add(from_.optFloatDates[i]);
        optStrDates.Clear();
        for (int i = 0; i < from_.optStrDates.Count; i++)
            optStrDates.Add(from_.optStrDates[i]);
        optBoolDates.Clear();
        for (int i = 0; i < from_.optBoolDates.Count; i++)
            optBoolDates.Add(from_.optBoolDates[i]);
        optVector3Dates.Clear();
        for (int i = 0; i < from_.optVector3Dates.Count; i++)
        {
            float nx = from_.optVector3Dates[i].x;
            float ny = from_.optVector3Dates[i].y;
            float nz = from_.optVector3Dates[i].z;
            optVector3Dates.Add(new Vector3(nx, ny, nz));
        }
        optColorDates.Clear();
        for (int i = 0; i < from_.optColorDates.Count; i++)
        {
            float nr = from_.optColorDates[i].r;
            float ng = from_.optColorDates[i].g;
            float nb = from_.optColorDates[i].b;
            float na = from_.optColorDates[i].a;
            optColorDates.Add(new Color(nr, ng, nb, na));
        }
    }

}
