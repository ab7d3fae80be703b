/*
 * Stores a 2D image object's file name, sizes, scale-lock flags and four colors, and moves them
 * through a binary stream or from another object of the same type. SubSave writes the fields in a
 * fixed order, then an optional PNG-encoded texture. SubLoad reads them back in exactly that
 * order, so a field added to one method needs the same position in the other. SubCopy duplicates
 * the values but shares the texture.
 */
using System.IO;
using UnityEngine;
using System.Runtime.CompilerServices;

public class LabObject2DRawImage : LabObject
{
	public Texture2D texture2D;

	public string strFileName = "";

	public float fWidth;

	public float fHeight;

	public float fWidth_now;

	public float fHeight_now;

	public float fWidth1;

	public float fHeight1;

	public float fWidth2;

	public float fHeight2;

	public bool isLockScale1;

	public bool isLockScale2;

	public float fSourceScale;

	public Color colRawImage1;

	public Color colBG1;

	public Color colRawImage2;

	public Color colBG2;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SubSave(BinaryWriter bw)
	{
		bw.Write(strFileName);
		bw.Write(fWidth);
		bw.Write(fHeight);
		bw.Write(fWidth_now);
		bw.Write(fHeight_now);
		bw.Write(fWidth1);
		bw.Write(fHeight1);
		bw.Write(fWidth2);
		bw.Write(fHeight2);
		bw.Write(fSourceScale);
		bw.Write(isLockScale1);
		bw.Write(isLockScale2);
		Lab3D.SaveColor(bw, colRawImage1);
		Lab3D.SaveColor(bw, colBG1);
		Lab3D.SaveColor(bw, colRawImage2);
		Lab3D.SaveColor(bw, colBG2);
		// A leading boolean marks whether texture data follows, so with no texture the record ends
		// after that flag and SubLoad returns right after reading false.
		if (!(texture2D != null))
		{
			bw.Write(false);
			return;
		}
		bw.Write(true);
		byte[] data = texture2D.EncodeToPNG();
		// The layout after the flag is byte count, width, height, then the PNG bytes; the count
		// tells the reader exactly how many bytes to take.
		bw.Write(data.Length);
		bw.Write(texture2D.width);
		bw.Write(texture2D.height);
		bw.Write(data);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SubLoad(BinaryReader br)
	{
		strFileName = br.ReadString();
		fWidth = br.ReadSingle();
		fHeight = br.ReadSingle();
		fWidth_now = br.ReadSingle();
		fHeight_now = br.ReadSingle();
		fWidth1 = br.ReadSingle();
		fHeight1 = br.ReadSingle();
		fWidth2 = br.ReadSingle();
		fHeight2 = br.ReadSingle();
		fSourceScale = br.ReadSingle();
		isLockScale1 = br.ReadBoolean();
		isLockScale2 = br.ReadBoolean();
		Lab3D.LoadColor(br, out colRawImage1);
		Lab3D.LoadColor(br, out colBG1);
		Lab3D.LoadColor(br, out colRawImage2);
		Lab3D.LoadColor(br, out colBG2);
		if (!br.ReadBoolean())
		{
			return;
		}
		int count = br.ReadInt32();
		int width = br.ReadInt32();
		int height = br.ReadInt32();
		byte[] data = br.ReadBytes(count);
		// The stored width and height only size the new texture; LoadImage then resizes it to the
		// dimensions in the PNG data.
		texture2D = new Texture2D(width, height);
		texture2D.LoadImage(data);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SubCopy(LabObject from)
	{
		// The cast uses as, so a source of another type gives null and the first field access
		// throws.
		LabObject2DRawImage labObject2DRawImage = (from as LabObject2DRawImage);
		strFileName = labObject2DRawImage.strFileName;
		fWidth = labObject2DRawImage.fWidth;
		fHeight = labObject2DRawImage.fHeight;
		fWidth_now = labObject2DRawImage.fWidth_now;
		fHeight_now = labObject2DRawImage.fHeight_now;
		fWidth1 = labObject2DRawImage.fWidth1;
		fHeight1 = labObject2DRawImage.fHeight1;
		fWidth2 = labObject2DRawImage.fWidth2;
		fHeight2 = labObject2DRawImage.fHeight2;
		fSourceScale = labObject2DRawImage.fSourceScale;
		isLockScale1 = labObject2DRawImage.isLockScale1;
		isLockScale2 = labObject2DRawImage.isLockScale2;
		Lab3D.CopyColor(out colRawImage1, labObject2DRawImage.colRawImage1);
		Lab3D.CopyColor(out colBG1, labObject2DRawImage.colBG1);
		Lab3D.CopyColor(out colRawImage2, labObject2DRawImage.colRawImage2);
		Lab3D.CopyColor(out colBG2, labObject2DRawImage.colBG2);
		// The texture is assigned by reference, so pixel changes through either object show in
		// both.
		texture2D = labObject2DRawImage.texture2D;
	}
}
