/*
 * Initialises this object under a given parent: it suffixes its name, stores it and its emission
 * colour in inherited slots at the current indices, and creates an inactive arrow instance under
 * the same parent.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _FanSheGuangXian_S : _GuangXian_S
{
    private GameObject[] FanSheJiGuang;
    public Vector3 EndStarpos;
    GameObject EndPoint;
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void VelverioShiHua(GameObject ParetObj)
    {
        ParentGamobj = ParetObj;
        gmeObjMain = gameObject;
        gmeObjMain.name = gmeObjMain.name + Lab3D.ObjNameNO;
        JiGuangClone[JiGuangNumber] = gmeObjMain;
        // Reading .material gives this renderer its own material instance, so the colour comes
        // from that copy.
        JGColor = gameObject.GetComponent<MeshRenderer>().material.GetColor("_EmissionColor");
        HuanJingPoint[HJPointNum] = Lab3D.GetChildGameObjectStartsWith(gameObject, "HuanJing");
        // The arrow's name combines the already suffixed object name with the index, so each
        // clone's arrow gets a distinct name.
        JianTou[JiGuangNumber] = Instantiate(Resources.Load("JianTou")) as GameObject;
        JianTou[JiGuangNumber].name = gmeObjMain.name + "JianTou" + JiGuangNumber;
        JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
        // The arrow is parented first and then hidden, so it stays inactive under the parent.
        JianTou[JiGuangNumber].SetActive(false);

    }

}
