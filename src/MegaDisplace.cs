/*
 * Pushes each vertex along its normal by an amount read from one colour channel of a texture,
 * sampled at the vertex's UV. Prepare fills the UV and normal arrays when they are empty, and
 * returns false when UVs, normals or the texture are missing. Init and MeshChanged reload both
 * arrays from the cached mesh. Modify runs Map over every vertex, working in the space given by tm
 * and mapping back through invtm.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

[AddComponentMenu("Modifiers/Displace")]
public class MegaDisplace : MegaModifier
{
    public Texture2D map;
    public float amount = 30.0f;
    public Vector2 offset;
    public float vertical;
    public Vector2 scale = Vector2.one;
    public MegaChannel channel = MegaChannel.Blue;
    /// <summary>
    /// When set, the channel value is multiplied by itself plus CentVal instead of by itself.
    /// </summary>
    public bool CentLum = false;
    public float CentVal = 0.5f;
    /// <summary>
    /// Zero turns off falloff; otherwise displacement shrinks exponentially with the point's
    /// distance from the origin of the tm space.
    /// </summary>
    public float Decay = 1.0f;

    [HideInInspector]
    public Vector2[] uvs;			// mesh uvs

    [MethodImpl(MethodImplOptions.NoInlining)]public override string ModName() { return "Displace"; }
    [MethodImpl(MethodImplOptions.NoInlining)]public override string GetHelpURL() { return "http://www.docs.example/mf/?page_id=3537"; }

    [MethodImpl(MethodImplOptions.NoInlining)]public override MegaModChannel ChannelsReq() { return MegaModChannel.Verts | MegaModChannel.Normals; }
    [MethodImpl(MethodImplOptions.NoInlining)]public override MegaModChannel ChannelsChanged() { return MegaModChannel.Verts; }

    [ContextMenu("Init")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Init()
    {
        MegaModifyObject mf = GetComponent<MegaModifyObject>();
        uvs = mf.cachedMesh.uv;
        normals = mf.cachedMesh.normals;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void MeshChanged()
    {
        Init();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override Vector3 Map(int i, Vector3 p)
    {
        Vector2 uv;
        Color c;
        float lum;
        float amp;

        Vector3 tp;

        tp = tm.MultiplyPoint3x4(p);

        // A negative index skips displacement, so the point only goes through tm and back through
        // invtm.
        if (i >= 0)
        {
            amp = amount;
            // For example, amount 30, Decay 1 and a point at distance 1 give 30 × e⁻¹ ≈ 11.0.
            if (Decay != 0.0f)
                amp *= Mathf.Exp(-Decay * tp.magnitude);

            // The offset is added before scaling, so it is in unscaled UV units.
            uv = Vector2.Scale(uvs[i] + offset, scale);

            c = map.GetPixelBilinear(uv.x, uv.y);
            lum = c[(int)channel];

            // A channel value of 0.5 with CentVal 0.5 gives 0.5 × 1.0 = 0.5; without CentLum it
            // gives 0.25.
            if (CentLum)
                lum *= (c[(int)channel] + CentVal);
            else
                lum *= c[(int)channel];

            lum *= amp;

            // vertical adds a fixed shift along the normal that ignores the texture and Decay.
            tp.x += normals[i].x * lum + normals[i].x * vertical;
            tp.y += normals[i].y * lum + normals[i].y * vertical;
            tp.z += normals[i].z * lum + normals[i].z * vertical;
        }

        return invtm.MultiplyPoint3x4(tp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Modify(MegaModifiers mc)
    {
        // Map indexes uvs and normals by vertex index, so both arrays must be at least as long as
        // verts.
        for (int i = 0; i < verts.Length; i++)
            sverts[i] = Map(i, verts[i]);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool ModLateUpdate(MegaModContext mc)
    {
        return Prepare(mc);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Prepare(MegaModContext mc)
    {

        // Arrays are filled only when empty, so a changed mesh needs Init or MeshChanged to reload
        // them.
        if (uvs == null || uvs.Length == 0)
            uvs = mc.mod.mesh.uv;

        if (normals == null || normals.Length == 0)
        {
            MegaModifyObject mf = GetComponent<MegaModifyObject>();
            if (mf)
                normals = mf.cachedMesh.normals;
            else
                normals = mc.mod.mesh.normals;
        }

        if (uvs.Length == 0)
            return false;

        if (normals.Length == 0)
            return false;

        if (map == null)
            return false;

        return true;
    }
}
