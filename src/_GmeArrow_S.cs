/*
 * Colours an arrow mesh and a cylinder mesh with the shared colDirectI colour and draws both in
 * the transparent queue.
 */
using UnityEngine;

public class _GmeArrow_S : MonoBehaviour
{
    public GameObject gmeArrow, gmeCylinder;

    void Start()
    {
        // Queue 3000 is Unity's transparent queue, so both meshes draw after opaque geometry.
        gmeArrow.GetComponent<MeshRenderer>().material.renderQueue = 3000;
        gmeCylinder.GetComponent<MeshRenderer>().material.renderQueue = 3000;

        gmeArrow.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colDirectI;
        gmeCylinder.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colDirectI;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// colDirectI is read only here and in Start, so later changes show only once this is called.
    /// </summary>
    public void SetColor()
    {
        gmeArrow.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colDirectI;
        gmeCylinder.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colDirectI;
    }
}
