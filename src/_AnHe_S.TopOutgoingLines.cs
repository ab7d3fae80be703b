/*
 * Builds five matching line objects from a single prefab loaded through Resources. It stacks them
 * side by side beside CubLine_0, halfway between CubLine_0 and CubLine_1 in depth. Each one gets a
 * TCControler span from CubLine_0 across to CubLine_6, a distinct color on one child, and a second
 * child with its renderer and collider turned off. That second child is recorded in TopLine_C_End
 * at the same index. CubLine_0, CubLine_1, CubLine_6 and Top_EMP_C must already exist, and
 * TopLine_C and TopLine_C_End need at least five slots.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public partial class _AnHe_S : MonoBehaviour
{
   
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CreatTopLine_C()
    {

        // The cast only succeeds if the loaded asset is a GameObject.
        TopLine_C[0] = (GameObject)Instantiate(Resources.Load(business.c("AQRbEAxODw4sWllPCkhcVVhPEw0TTlJYQkpbCFwHDBU=")));


        // The object has no parent yet, so its localPosition is its world position, and world
        // coordinates are used here. For example, CubLine_0 at (2,1,0) and CubLine_1 at (2,1,4)
        // put this line at (2.4,1,2).
        TopLine_C[0].transform.localPosition = new Vector3(CubLine_0.transform.position.x + 0.4f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

        TopLine_C[0].transform.localEulerAngles = new Vector3(270, 90, 0);

        // SetParent with one argument keeps the world position just set, so the ordering with the
        // line above is safe.
        TopLine_C[0].transform.SetParent(Top_EMP_C.transform);


        // Begin and end use local, not world, coordinates and share CubLine_0's y with z forced to
        // 0. That makes the span a horizontal run from CubLine_0's x to CubLine_6's x.
        TopLine_C[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);


        TopLine_C[0].GetComponent<TCControler>().lineEnd = new Vector3((CubLine_6.transform.localPosition.x), CubLine_0.transform.localPosition.y, 0);

        // Refresh is called after both ends are set, so TCControler works from the final values.
        TopLine_C[0].GetComponent<TCControler>().Refresh();


        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_C[0], business.c("FxQVFUFQEBURU09dXkNOQFBaRhU="));
        // Reading material gives this renderer its own material instance, so each line's color
        // change stays local to that line. Index 0 is red.
        JianTou.GetComponent<MeshRenderer>().material.SetColor(business.c("OxIVFUFIORMVQVVBQHNJSEttSlxaXA4OExUVFQ=="), new Color(1, 0, 0, 1));




        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_C[0], business.c("FxQVFUFQEBURU09dXkNOQFA="));



        // Both the mesh and the collider are disabled, so this child is neither drawn nor hit by
        // physics queries.
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;



        // TopLine_C_End keeps the child for each index, because AnglPoint itself is overwritten by
        // the next block.
        TopLine_C_End[0] = AnglPoint;



        TopLine_C[1] = (GameObject)Instantiate(Resources.Load(business.c("AQRbEAxODw4sWllPCkhcVVhPEw0TTlJYQkpbCFwHDBU=")));


        // This is 0.1 closer to CubLine_0's x than index 0. The only other differences from index
        // 0 are this offset and the color.
        TopLine_C[1].transform.localPosition = new Vector3(CubLine_0.transform.position.x + 0.3f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

        TopLine_C[1].transform.localEulerAngles = new Vector3(270, 90, 0);

        TopLine_C[1].transform.SetParent(Top_EMP_C.transform);


        TopLine_C[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);


        TopLine_C[1].GetComponent<TCControler>().lineEnd = new Vector3((CubLine_6.transform.localPosition.x), CubLine_0.transform.localPosition.y, 0);

        TopLine_C[1].GetComponent<TCControler>().Refresh();


        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_C[1], business.c("FxQVFUFQEBURU09dXkNOQFBaRhU="));
        // Index 1 gets magenta.
        JianTou.GetComponent<MeshRenderer>().material.SetColor(business.c("OxIVFUFIORMVQVVBQHNJSEttSlxaXA4OExUVFQ=="), new Color(1, 0, 1, 1));




        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_C[1], business.c("FxQVFUFQEBURU09dXkNOQFA="));



        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;



        TopLine_C_End[1] = AnglPoint;




        TopLine_C[2] = (GameObject)Instantiate(Resources.Load(business.c("AQRbEAxODw4sWllPCkhcVVhPEw0TTlJYQkpbCFwHDBU=")));


        // The offset here is 0.2.
        TopLine_C[2].transform.localPosition = new Vector3(CubLine_0.transform.position.x + 0.2f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

        TopLine_C[2].transform.localEulerAngles = new Vector3(270, 90, 0);

        TopLine_C[2].transform.SetParent(Top_EMP_C.transform);


        TopLine_C[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);


        TopLine_C[2].GetComponent<TCControler>().lineEnd = new Vector3((CubLine_6.transform.localPosition.x), CubLine_0.transform.localPosition.y, 0);

        TopLine_C[2].GetComponent<TCControler>().Refresh();


        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_C[2], business.c("FxQVFUFQEBURU09dXkNOQFBaRhU="));
        // Index 2 gets blue.
        JianTou.GetComponent<MeshRenderer>().material.SetColor(business.c("OxIVFUFIORMVQVVBQHNJSEttSlxaXA4OExUVFQ=="), new Color(0, 0, 1, 1));




        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_C[2], business.c("FxQVFUFQEBURU09dXkNOQFA="));



        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;



        TopLine_C_End[2] = AnglPoint;



        TopLine_C[3] = (GameObject)Instantiate(Resources.Load(business.c("AQRbEAxODw4sWllPCkhcVVhPEw0TTlJYQkpbCFwHDBU=")));


        // The offset here is 0.1.
        TopLine_C[3].transform.localPosition = new Vector3(CubLine_0.transform.position.x + 0.1f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

        TopLine_C[3].transform.localEulerAngles = new Vector3(270, 90, 0);

        TopLine_C[3].transform.SetParent(Top_EMP_C.transform);


        TopLine_C[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);


        TopLine_C[3].GetComponent<TCControler>().lineEnd = new Vector3((CubLine_6.transform.localPosition.x), CubLine_0.transform.localPosition.y, 0);

        TopLine_C[3].GetComponent<TCControler>().Refresh();


        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_C[3], business.c("FxQVFUFQEBURU09dXkNOQFBaRhU="));
        // Index 3 gets green.
        JianTou.GetComponent<MeshRenderer>().material.SetColor(business.c("OxIVFUFIORMVQVVBQHNJSEttSlxaXA4OExUVFQ=="), new Color(0, 1, 0, 1));




        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_C[3], business.c("FxQVFUFQEBURU09dXkNOQFA="));



        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;



        TopLine_C_End[3] = AnglPoint;








        TopLine_C[4] = (GameObject)Instantiate(Resources.Load(business.c("AQRbEAxODw4sWllPCkhcVVhPEw0TTlJYQkpbCFwHDBU=")));


        // With no offset, index 4 sits exactly at CubLine_0's x.
        TopLine_C[4].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

        TopLine_C[4].transform.localEulerAngles = new Vector3(270, 90, 0);

        TopLine_C[4].transform.SetParent(Top_EMP_C.transform);


        TopLine_C[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);


        TopLine_C[4].GetComponent<TCControler>().lineEnd = new Vector3((CubLine_6.transform.localPosition.x), CubLine_0.transform.localPosition.y, 0);

        TopLine_C[4].GetComponent<TCControler>().Refresh();


        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_C[4], business.c("FxQVFUFQEBURU09dXkNOQFBaRhU="));
        // Index 4 gets white.
        JianTou.GetComponent<MeshRenderer>().material.SetColor(business.c("OxIVFUFIORMVQVVBQHNJSEttSlxaXA4OExUVFQ=="), new Color(1, 1, 1, 1));




        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_C[4], business.c("FxQVFUFQEBURU09dXkNOQFA="));



        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;



        // This is the last write, so AnglPoint and TopLine_C_End[4] refer to the same object after
        // the method ends.
        TopLine_C_End[4] = AnglPoint;
    }









}
