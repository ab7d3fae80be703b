/*
 * Unparents its child objects at Start, records the container object's name as the parent name of
 * seven lab objects looked up by their GameObjects, then destroys itself and refreshes player
 * control. The other methods are empty.
 */
using System;
using UnityEngine;
using Lab;
using Object = UnityEngine.Object;

public class __FaMaXiang_FaMa_S : MonoBehaviour
{
    public GameObject gmeFaMaXiang;
    public GameObject gmeFaMa5g;
    public GameObject gmeFaMa5g2;
    public GameObject gmeFaMa10g;
    public GameObject gmeFaMa10g2;
    public GameObject gmeFaMa20g;
    public GameObject gmeFaMa50g;
    public GameObject gmeFaMa100g;
    private void Awake()
    {
    }
    private void Start()
    {
        // This must come before DestroyImmediate, because destroying this object would otherwise
        // destroy its children too.
        this.transform.DetachChildren();
        // Each of the seven fields must be assigned and registered with Lab3D, or the lookup
        // result is dereferenced here.
        Lab3D.FindLabObjectByGameObject(gmeFaMa5g).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa5g2).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa10g).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa10g2).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa20g).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa50g).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa100g).parentName = gmeFaMaXiang.name;
        // Unity does not abort the running method when the object is destroyed, so the next line
        // still runs.
        DestroyImmediate(this.gameObject);
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    private void Update()
    {
    }
    public void UpdateLinkByPropertys()
    {
    }
    public void UpdateLinkToPropertys()
    {
    }
}
