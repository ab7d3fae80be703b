/*
 * Holds a 2D visual element's corner coordinate strings, scale, relative offset, handle text, two
 * colours and a handle vector, and moves them to and from a binary stream or another instance.
 * Save and load go field by field in one fixed order.
 */
using System.IO;
using UnityEngine;

public class LabObject2DVisualData : LabObject
{
    public string strBL_x;
    public string strBL_y;
    public float fScale_x;
    public float fScale_y;

    public float fRelativeX;
    public float fRelativeY;

    public string strHandleText;

    public Color colRect;
    public Color colControl;

    public Vector3 vctHandleRelation;


    /// <summary>
    /// SubLoad reads these values back in exactly this order, so adding, removing or reordering a
    /// write here needs the same change there.
    /// </summary>
    public override void SubSave(BinaryWriter bw)
    {
        // BinaryWriter.Write(string) throws on null, so every string field must be set before
        // saving.
        bw.Write(strBL_x);
        bw.Write(strBL_y);

        bw.Write(fScale_x);
        bw.Write(fScale_y);

        bw.Write(fRelativeX);
        bw.Write(fRelativeY);

        bw.Write(strHandleText);

        Lab3D.SaveColor(bw, colRect);
        Lab3D.SaveColor(bw, colControl);

        Lab3D.SaveVector3(bw, vctHandleRelation);
    }

    public override void SubLoad(BinaryReader br)
    {
        strBL_x = br.ReadString();
        strBL_y = br.ReadString();

        fScale_x = br.ReadSingle();
        fScale_y = br.ReadSingle();

        fRelativeX = br.ReadSingle();
        fRelativeY = br.ReadSingle();

        strHandleText = br.ReadString();

        Lab3D.LoadColor(br, out colRect);
        Lab3D.LoadColor(br, out colControl);

        Lab3D.LoadVector3(br, out vctHandleRelation);
    }

    public override void SubCopy(LabObject from)
    {
        // The `as` cast yields null for any other LabObject type, so callers must pass a
        // LabObject2DVisualData.
        LabObject2DVisualData fromcast = from as LabObject2DVisualData;

        strBL_x = fromcast.strBL_x;
        strBL_y = fromcast.strBL_y;

        fScale_x = fromcast.fScale_x;
        fScale_y = fromcast.fScale_y;

        fRelativeX = fromcast.fRelativeX;
        fRelativeY = fromcast.fRelativeY;

        strHandleText = fromcast.strHandleText;

        Lab3D.CopyColor(out colRect, fromcast.colRect);
        Lab3D.CopyColor(out colControl, fromcast.colControl);

        Lab3D.CopyVector3(out vctHandleRelation, fromcast.vctHandleRelation);
    }
}
