/*
 * Draws, every render, a fan of lineCount segments from the object's origin out to evenly spaced
 * points on a circle of the given radius in its local XY plane. It uses immediate-mode GL with one
 * static material.
 */
using UnityEngine;

public class ExampleClass : MonoBehaviour
{
    public Color m_lineColor = Color.white;
    public int lineCount = 36;
    public float radius = 3.0f;

    static Material lineMaterial;

    /// <summary>
    /// The material is static, so it is built once and shared by every instance. HideAndDontSave
    /// keeps it out of the hierarchy and stops it from being saved.
    /// </summary>
    static void CreateLineMaterial()
    {
        if (!lineMaterial)
        {
            lineMaterial = new Material(Shader.Find("Hidden/Internal-Colored"));
            lineMaterial.hideFlags = HideFlags.HideAndDontSave;
            // Standard alpha blending with culling off and depth writes off, so the lines blend
            // over the scene and show from either side.
            lineMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            lineMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            lineMaterial.SetInt("_Cull", (int)UnityEngine.Rendering.CullMode.Off);
            lineMaterial.SetInt("_ZWrite", 0);
        }
    }

    public void OnRenderObject()
    {
        CreateLineMaterial();
        // set the current material
        lineMaterial.SetPass(0);

        GL.PushMatrix();

        // Set transformation matrix for drawing to
        // match our transform
        GL.MultMatrix(transform.localToWorldMatrix);

        // Draw lines
        GL.Begin(GL.LINES);
        for (int i = 0; i < lineCount; ++i)
        {
            // With lineCount 36, i = 9 gives 9/36 · 2π = π/2, so that segment ends at (0, radius);
            // a lineCount of 0 draws nothing.
            float a = i / (float)lineCount * Mathf.PI * 2;
            GL.Color(m_lineColor);
            GL.Vertex3(0f, 0f, 0f);
            GL.Vertex3(Mathf.Cos(a) * radius, Mathf.Sin(a) * radius, 0);
        }
        GL.End();
        GL.PopMatrix();

    }
}
