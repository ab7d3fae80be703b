/*
 * Rebuilds seven meshes and box colliders from the current positions of eight corner marker
 * objects, CubLine_0 to CubLine_7. For each of six face objects it copies four markers into an
 * eight-slot vertex array and uploads it with a triangle list. It then places a flat box collider
 * at the midpoint of chosen markers and sizes it from distances between them. A seventh object,
 * ForSelect, gets all eight markers as a closed box and a collider around the whole volume.
 * Nothing is cached between calls, so meshes and colliders follow the markers only if CreatMesh
 * runs again after they move.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
	/// <summary>
	/// Handles the face objects one after another, each time writing vertices, then triangles, then
	/// the collider center and size; NoInlining keeps the JIT from folding this body into its
	/// callers. Vertices come from InverseTransformPoint, so they are in this object's local space.
	/// Collider centers are built from the markers' localPosition and sizes from world-space
	/// distances. These agree only when the markers are children of this transform, the face
	/// objects share its frame and the scale is one.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreatMesh()
	{
		// Each Sum value adds one coordinate of two markers and is halved below to give the
		// collider center on that axis. The width, height and depth values are world-space
		// distances between markers.
		float liftSumY;
		float liftSumZ;
		float liftHeight;
		float rightSumY;
		float rightSumZ;
		float rightHeight;
		float houSumY;
		float houSumX;
		float houWidth;
		float houHeight;
		float qianSumY;
		float qianSumX;
		float qianWidth;
		float qianHeight;
		float topSumZ;
		float topSumX;
		float topWidth;
		float topDepth;
		float downSumZ;
		float downSumX;
		float downWidth;
		float downDepth;
		float selectSumX;
		float selectSumY;
		float selectSumZ;
		float selectWidth;
		float selectHeight;
		float selectDepth;
		// Slots 4 to 7 repeat slots 0 to 3, so the box-shaped index list below collapses onto a
		// single quad of four corners.
		MeshVertices_0[0] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
		MeshVertices_0[1] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
		MeshVertices_0[2] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
		MeshVertices_0[3] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
		MeshVertices_0[4] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
		MeshVertices_0[5] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
		MeshVertices_0[6] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
		MeshVertices_0[7] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
		// Vertices are set before triangles so that indices up to 7 are already in range when the
		// triangle list is assigned. Reading .mesh gives each object its own mesh instance rather
		// than editing a shared asset.
		Lift.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_0;
		// With 4 to 7 mapped back to 0 to 3, only four triangles keep any area: (0,3,1) and
		// (0,2,3), plus (1,2,0) and (1,3,2). Together they cover the quad along both diagonals.
		// The other eight triangles repeat an index and draw nothing.
		Lift.GetComponent<MeshFilter>().mesh.triangles = new int[36]
		{
		    0, 3, 1, 0, 2, 3, 0, 1, 5, 0,
		    5, 4, 2, 7, 3, 2, 6, 7, 2, 0,
		    4, 2, 4, 6, 5, 6, 4, 5, 7, 6,
		    5, 1, 3, 5, 3, 7
		};
		// Example: CubLine_0 at local (-1, 2, 0.5), CubLine_2 at (-1, 0, 0.5) and CubLine_1 at
		// (-1, 2, -0.5) give a center of (-1, 1, 0). At unit scale the height is 2, so the size
		// set below is (0, 2, 0.4).
		liftSumY = CubLine_0.transform.localPosition.y + CubLine_2.transform.localPosition.y;
		liftSumZ = CubLine_0.transform.localPosition.z + CubLine_1.transform.localPosition.z;
		Lift.GetComponent<BoxCollider>().center = new Vector3(CubLine_0.transform.localPosition.x, liftSumY / 2f, liftSumZ / 2f);
		liftHeight = UnityEngine.Vector3.Distance(CubLine_0.transform.position, CubLine_2.transform.position);
		// The collider has zero thickness on x and a fixed 0.4 on z instead of a measured depth,
		// so its z extent does not follow the markers.
		Lift.GetComponent<BoxCollider>().size = new Vector3(0f, liftHeight, 0.4f);
		// Same pattern for the quad made of CubLine_4 to CubLine_7, with the same collapsing index
		// list.
		MeshVertices_1[0] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
		MeshVertices_1[1] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
		MeshVertices_1[2] = base.transform.InverseTransformPoint(CubLine_6.transform.position);
		MeshVertices_1[3] = base.transform.InverseTransformPoint(CubLine_7.transform.position);
		MeshVertices_1[4] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
		MeshVertices_1[5] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
		MeshVertices_1[6] = base.transform.InverseTransformPoint(CubLine_6.transform.position);
		MeshVertices_1[7] = base.transform.InverseTransformPoint(CubLine_7.transform.position);
		Right.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
		Right.GetComponent<MeshFilter>().mesh.triangles = new int[36]
		{
		    0, 3, 1, 0, 2, 3, 0, 1, 5, 0,
		    5, 4, 2, 7, 3, 2, 6, 7, 2, 0,
		    4, 2, 4, 6, 5, 6, 4, 5, 7, 6,
		    5, 1, 3, 5, 3, 7
		};
		rightSumY = CubLine_6.transform.localPosition.y + CubLine_4.transform.localPosition.y;
		rightSumZ = CubLine_6.transform.localPosition.z + CubLine_7.transform.localPosition.z;
		// Center x comes from CubLine_6 alone, so it assumes all four of these markers share one
		// x.
		Right.GetComponent<BoxCollider>().center = new Vector3(CubLine_6.transform.localPosition.x, rightSumY / 2f, rightSumZ / 2f);
		rightHeight = UnityEngine.Vector3.Distance(CubLine_6.transform.position, CubLine_4.transform.position);
		Right.GetComponent<BoxCollider>().size = new Vector3(0f, rightHeight, 0.4f);
		// Corners 1, 7, 3 and 5 form this face's quad.
		MeshVertices_2[0] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
		MeshVertices_2[1] = base.transform.InverseTransformPoint(CubLine_7.transform.position);
		MeshVertices_2[2] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
		MeshVertices_2[3] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
		MeshVertices_2[4] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
		MeshVertices_2[5] = base.transform.InverseTransformPoint(CubLine_7.transform.position);
		MeshVertices_2[6] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
		MeshVertices_2[7] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
		Hou.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
		Hou.GetComponent<MeshFilter>().mesh.triangles = new int[36]
		{
		    0, 3, 1, 0, 2, 3, 0, 1, 5, 0,
		    5, 4, 2, 7, 3, 2, 6, 7, 2, 0,
		    4, 2, 4, 6, 5, 6, 4, 5, 7, 6,
		    5, 1, 3, 5, 3, 7
		};
		// This collider reads markers 0, 2, 3 and 4, not the quad's corners. Its z comes from
		// CubLine_3 alone, and its depth is zero.
		houSumY = CubLine_0.transform.localPosition.y + CubLine_2.transform.localPosition.y;
		houSumX = CubLine_2.transform.localPosition.x + CubLine_4.transform.localPosition.x;
		Hou.GetComponent<BoxCollider>().center = new Vector3(houSumX / 2f, houSumY / 2f, CubLine_3.transform.localPosition.z);
		houWidth = UnityEngine.Vector3.Distance(CubLine_2.transform.position, CubLine_4.transform.position);
		houHeight = UnityEngine.Vector3.Distance(CubLine_2.transform.position, CubLine_0.transform.position);
		Hou.GetComponent<BoxCollider>().size = new Vector3(houWidth, houHeight, 0f);
		// Corners 6, 0, 4 and 2 form this face's quad.
		MeshVertices_3[0] = base.transform.InverseTransformPoint(CubLine_6.transform.position);
		MeshVertices_3[1] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
		MeshVertices_3[2] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
		MeshVertices_3[3] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
		MeshVertices_3[4] = base.transform.InverseTransformPoint(CubLine_6.transform.position);
		MeshVertices_3[5] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
		MeshVertices_3[6] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
		MeshVertices_3[7] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
		Qian.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
		Qian.GetComponent<MeshFilter>().mesh.triangles = new int[36]
		{
		    0, 3, 1, 0, 2, 3, 0, 1, 5, 0,
		    5, 4, 2, 7, 3, 2, 6, 7, 2, 0,
		    4, 2, 4, 6, 5, 6, 4, 5, 7, 6,
		    5, 1, 3, 5, 3, 7
		};
		// This collider reads markers 1, 2, 3 and 5, takes z from CubLine_2 alone and has zero
		// depth.
		qianSumY = CubLine_3.transform.localPosition.y + CubLine_1.transform.localPosition.y;
		qianSumX = CubLine_3.transform.localPosition.x + CubLine_5.transform.localPosition.x;
		Qian.GetComponent<BoxCollider>().center = new Vector3(qianSumX / 2f, qianSumY / 2f, CubLine_2.transform.localPosition.z);
		qianWidth = UnityEngine.Vector3.Distance(CubLine_3.transform.position, CubLine_5.transform.position);
		qianHeight = UnityEngine.Vector3.Distance(CubLine_3.transform.position, CubLine_1.transform.position);
		Qian.GetComponent<BoxCollider>().size = new Vector3(qianWidth, qianHeight, 0f);
		// Corners 6, 7, 0 and 1 form this face's quad.
		MeshVertices_4[0] = base.transform.InverseTransformPoint(CubLine_6.transform.position);
		MeshVertices_4[1] = base.transform.InverseTransformPoint(CubLine_7.transform.position);
		MeshVertices_4[2] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
		MeshVertices_4[3] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
		MeshVertices_4[4] = base.transform.InverseTransformPoint(CubLine_6.transform.position);
		MeshVertices_4[5] = base.transform.InverseTransformPoint(CubLine_7.transform.position);
		MeshVertices_4[6] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
		MeshVertices_4[7] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
		Top.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
		Top.GetComponent<MeshFilter>().mesh.triangles = new int[36]
		{
		    0, 3, 1, 0, 2, 3, 0, 1, 5, 0,
		    5, 4, 2, 7, 3, 2, 6, 7, 2, 0,
		    4, 2, 4, 6, 5, 6, 4, 5, 7, 6,
		    5, 1, 3, 5, 3, 7
		};
		// Center y comes from CubLine_1 alone and the size has zero height, so the collider is a
		// plane at that marker's y.
		topSumZ = CubLine_1.transform.localPosition.z + CubLine_0.transform.localPosition.z;
		topSumX = CubLine_1.transform.localPosition.x + CubLine_7.transform.localPosition.x;
		Top.GetComponent<BoxCollider>().center = new Vector3(topSumX / 2f, CubLine_1.transform.localPosition.y, topSumZ / 2f);
		topWidth = UnityEngine.Vector3.Distance(CubLine_1.transform.position, CubLine_7.transform.position);
		topDepth = UnityEngine.Vector3.Distance(CubLine_1.transform.position, CubLine_0.transform.position);
		Top.GetComponent<BoxCollider>().size = new Vector3(topWidth, 0f, topDepth);
		// Corners 2, 3, 4 and 5 form this face's quad.
		MeshVertices_5[0] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
		MeshVertices_5[1] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
		MeshVertices_5[2] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
		MeshVertices_5[3] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
		MeshVertices_5[4] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
		MeshVertices_5[5] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
		MeshVertices_5[6] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
		MeshVertices_5[7] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
		Down.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
		Down.GetComponent<MeshFilter>().mesh.triangles = new int[36]
		{
		    0, 3, 1, 0, 2, 3, 0, 1, 5, 0,
		    5, 4, 2, 7, 3, 2, 6, 7, 2, 0,
		    4, 2, 4, 6, 5, 6, 4, 5, 7, 6,
		    5, 1, 3, 5, 3, 7
		};
		// Center x and z come from markers 2, 4 and 5, and y from CubLine_4 alone.
		downSumZ = CubLine_4.transform.localPosition.z + CubLine_5.transform.localPosition.z;
		downSumX = CubLine_4.transform.localPosition.x + CubLine_2.transform.localPosition.x;
		Down.GetComponent<BoxCollider>().center = new Vector3(downSumX / 2f, CubLine_4.transform.localPosition.y, downSumZ / 2f);
		// Width and depth are measured between markers 1 and 7 and between markers 1 and 0, the
		// same pairs the top collider uses.
		downWidth = UnityEngine.Vector3.Distance(CubLine_1.transform.position, CubLine_7.transform.position);
		downDepth = UnityEngine.Vector3.Distance(CubLine_1.transform.position, CubLine_0.transform.position);
		Down.GetComponent<BoxCollider>().size = new Vector3(downWidth, 0f, downDepth);
		// Unlike the face arrays, all eight slots hold distinct markers in index order, so the
		// triangle list below can describe a closed solid.
		MeshVertices_Select[0] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
		MeshVertices_Select[1] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
		MeshVertices_Select[2] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
		MeshVertices_Select[3] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
		MeshVertices_Select[4] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
		MeshVertices_Select[5] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
		MeshVertices_Select[6] = base.transform.InverseTransformPoint(CubLine_6.transform.position);
		MeshVertices_Select[7] = base.transform.InverseTransformPoint(CubLine_7.transform.position);
		ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
		// The twelve triangles form six quads on corners {0,1,2,3}, {0,2,4,6}, {0,1,6,7},
		// {2,3,4,5}, {4,5,6,7} and {1,3,5,7}. These are the same corner sets the six face meshes
		// use.
		ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[36]
		{
		    0, 3, 1, 0, 2, 3, 0, 4, 2, 0,
		    6, 4, 0, 1, 7, 0, 7, 6, 2, 5,
		    3, 2, 4, 5, 5, 4, 6, 5, 6, 7,
		    5, 7, 1, 5, 1, 3
		};
		// Each center coordinate is the midpoint of CubLine_0 and one partner marker: 6 for x, 2
		// for y and 1 for z.
		selectSumX = CubLine_0.transform.localPosition.x + CubLine_6.transform.localPosition.x;
		selectSumY = CubLine_0.transform.localPosition.y + CubLine_2.transform.localPosition.y;
		selectSumZ = CubLine_0.transform.localPosition.z + CubLine_1.transform.localPosition.z;
		ForSelect.GetComponent<BoxCollider>().center = new Vector3(selectSumX / 2f, selectSumY / 2f, selectSumZ / 2f);
		selectWidth = UnityEngine.Vector3.Distance(CubLine_0.transform.position, CubLine_6.transform.position);
		selectHeight = UnityEngine.Vector3.Distance(CubLine_0.transform.position, CubLine_2.transform.position);
		selectDepth = UnityEngine.Vector3.Distance(CubLine_0.transform.position, CubLine_1.transform.position);
		// Adding 0.001 on every axis keeps each size above zero even when two markers coincide.
		// For example, distances of 2, 1 and 0.5 become 2.001, 1.001 and 0.501.
		ForSelect.GetComponent<BoxCollider>().size = new Vector3(selectWidth + 0.001f, selectHeight + 0.001f, selectDepth + 0.001f);
	}
}
