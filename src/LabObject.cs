/*
 * Holds the settings of one object on a Unity GameObject: names, shadow, collider and rigidbody
 * options, per-axis limit codes and ranges, four link lists and six typed custom-data lists. It
 * moves these settings between instances and binary streams. Copy overwrites this object's fields
 * from another instance, Save writes them to a BinaryWriter and Load reads them back from a
 * BinaryReader. The stream has no field tags, so Save and Load must walk the same types in the
 * same order. Each method ends by calling its Sub counterpart, so that data always comes last.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using static Lab3D;

public partial class LabObject
{
    /// <summary>
    /// Save reads this object's world position, world euler angles and local scale. Copy and Load
    /// never assign or read it.
    /// </summary>
    public GameObject gmeObj;
    public string name;
    public string showName;
    public string parentName;
    public string prefabName;
    public string settingDialogName;

    public string type;
    /// <summary>
    /// Copy takes the source's guid as it is, so after a Copy both objects hold the same value.
    /// </summary>
    public string guid;
    public bool isCastShadows;

    //Collider
    public bool isCollider;
    public bool isTrigger;
    public bool isSeparateXZ;

    //Rigidbody
    public bool isRigidbody;
    public bool isUseGravity;
    public bool isKinematic;
    public float mass;
    public bool isDetectCollisions;
    public int collisionDetectionMode;
    public int interpolationMode;

    /// <summary>
    /// Integer codes, one per axis, written in the stream just ahead of limitMinPosition through
    /// limitMaxEulerAngles and read back as Int32 in the same order.
    /// </summary>
    public int limitPXType;
    public int limitPYType;
    public int limitPZType;
    public int limitEXType;
    public int limitEYType;
    public int limitEZType;

    /// <summary>
    /// Six more per-axis codes, written just ahead of limitMinVelocity through
    /// limitMaxAngleVelocity.
    /// </summary>
    public int limitVXType;
    public int limitVYType;
    public int limitVZType;
    public int limitAVXType;
    public int limitAVYType;
    public int limitAVZType;

    //关联属性
    public List<LinkByProperty> linkByPropertys; //关联属性
    public List<LinkToProperty> linkToPropertys; //关联属性
    public List<LinkedTo> linkedTos; //连接被关联的物体
    public List<LinkedBy> linkedBys; //连接关联物体
    /// <summary>
    /// Not part of Copy, Save or Load.
    /// </summary>
    public List<GameObject> gmeLinkByColliders; //连接关联物体的碰撞器

    //共用数据
    public List<int> intDates = new List<int>();
    public List<float> floatDates = new List<float>();
    public List<string> strDates = new List<string>();

    public bool isMenuEnable;
    public LabMenu labMenu; //管理自己的MENU

    /// <summary>
    /// Copy, Save and Load do not touch this flag, labMenu, isMenuEnable or the two flags below in
    /// their own bodies.
    /// </summary>
    public bool isUpdatedLinkTosPosition;

    public bool isPlayerControlSelected;
    public bool isMouseOperateEnable;

    /// <summary>
    /// Overwrites this object's settings from another instance but never assigns gmeObj, so the
    /// copy stays on its own GameObject. Each list is cleared before it is refilled, so its count
    /// ends up equal to the source's. Without the clear, entries would pile up on every Copy.
    /// </summary>
    public void Copy(LabObject from)
    {
        name = from.name;
        parentName = from.parentName;
        type = from.type;
        guid = from.guid;
        isCastShadows = from.isCastShadows;

        // The pose comes from the source's stored position0, eulerAngles0 and scale0, not from its
        // transform. Save refreshes those fields from the transform and Load sets them from the
        // stream. A source moved since either call therefore hands over its older pose.
        position0 = from.position0;
        eulerAngles0 = from.eulerAngles0;
        scale0 = from.scale0;
        isCollider = from.isCollider;
        isTrigger = from.isTrigger;

        isRigidbody = from.isRigidbody;
        isKinematic = from.isKinematic;
        isUseGravity = from.isUseGravity;
        mass = from.mass;
        isDetectCollisions = from.isDetectCollisions;
        collisionDetectionMode = from.collisionDetectionMode;
        interpolationMode = from.interpolationMode;

        centerOfMass = from.centerOfMass;
        limitMinPosition = from.limitMinPosition;
        limitMaxPosition = from.limitMaxPosition;
        limitMinEulerAngles = from.limitMinEulerAngles;
        limitMaxEulerAngles = from.limitMaxEulerAngles;

        limitMinVelocity = from.limitMinVelocity;
        limitMaxVelocity = from.limitMaxVelocity;
        limitMinAngleVelocity = from.limitMinAngleVelocity;
        limitMaxAngleVelocity = from.limitMaxAngleVelocity;

        limitPXType = from.limitPXType;
        limitPYType = from.limitPYType;
        limitPZType = from.limitPZType;
        limitEXType = from.limitEXType;
        limitEYType = from.limitEYType;
        limitEZType = from.limitEZType;

        limitVXType = from.limitVXType;
        limitVYType = from.limitVYType;
        limitVZType = from.limitVZType;
        limitAVXType = from.limitAVXType;
        limitAVYType = from.limitAVYType;
        limitAVZType = from.limitAVZType;

        linkByPropertys.Clear();
        foreach (LinkByProperty linkByProperty in from.linkByPropertys)
        {
            linkByPropertys.Add(linkByProperty);
        }

        linkToPropertys.Clear();
        foreach (LinkToProperty linkToProperty in from.linkToPropertys)
        {
            linkToPropertys.Add(linkToProperty);
        }

        linkedTos.Clear();
        foreach (LinkedTo linkedTo in from.linkedTos)
        {
            linkedTos.Add(linkedTo);
        }

        linkedBys.Clear();
        foreach (LinkedBy linkedBy in from.linkedBys)
        {
            linkedBys.Add(linkedBy);
        }

        // Ints, floats, strings, bools, vectors and colours are copied by value into this object's
        // own lists, so later edits to the source's custom data do not show up here.
        intDates.Clear();
        foreach (int intDate in from.intDates)
        {
            intDates.Add(intDate);
        }

        floatDates.Clear();
        foreach (float floatDate in from.floatDates)
        {
            floatDates.Add(floatDate);
        }

        strDates.Clear();
        foreach (string strDate in from.strDates)
        {
            strDates.Add(strDate);
        }

        boolDates.Clear();
        foreach (bool boolDate in from.boolDates)
        {
            boolDates.Add(boolDate);
        }

        vector3Dates.Clear();
        foreach (Vector3 vector3Date in from.vector3Dates)
        {
            vector3Dates.Add(vector3Date);
        }

        colorDates.Clear();
        foreach (Color colorDate in from.colorDates)
        {
            colorDates.Add(colorDate);
        }

        prefabName = from.prefabName;
        // SubCopy runs last, after every field above has been set.
        SubCopy(from);
    }

    /// <summary>
    /// Writes every persisted field in a fixed order with no tags; if Load does not read the same
    /// types in the same order, every later value is misread. BinaryWriter puts a length prefix
    /// before each string and throws on a null string, so name, parentName, prefabName, type and
    /// guid must all be non-null before saving.
    /// </summary>
    public void Save(BinaryWriter bw)
    {
        bw.Write(name);
        bw.Write(parentName);
        bw.Write(prefabName);
        bw.Write(type);
        bw.Write(guid);

        // The pose is taken from gmeObj before writing, so the stored fields and the stream both
        // reflect where the object is now. transform.eulerAngles comes back in the 0 to 360 range,
        // so a rotation of -90 about Y is written as 270.
        position0 = gmeObj.transform.position;
        bw.Write(position0.x);
        bw.Write(position0.y);
        bw.Write(position0.z);

        eulerAngles0 = gmeObj.transform.eulerAngles;
        bw.Write(eulerAngles0.x);
        bw.Write(eulerAngles0.y);
        bw.Write(eulerAngles0.z);

        scale0 = gmeObj.transform.localScale;
        bw.Write(scale0.x);
        bw.Write(scale0.y);
        bw.Write(scale0.z);
        bw.Write(isCastShadows);
        bw.Write(isCollider);
        bw.Write(isTrigger);

        bw.Write(isRigidbody);
        bw.Write(isUseGravity);
        bw.Write(isKinematic);
        // mass is one four-byte float. collisionDetectionMode and interpolationMode are written as
        // four-byte ints and must be read with ReadInt32.
        bw.Write(mass);
        bw.Write(centerOfMass.x);
        bw.Write(centerOfMass.y);
        bw.Write(centerOfMass.z);
        bw.Write(isDetectCollisions);
        bw.Write(collisionDetectionMode);
        bw.Write(interpolationMode);

        bw.Write(limitPXType);
        bw.Write(limitPYType);
        bw.Write(limitPZType);
        bw.Write(limitEXType);
        bw.Write(limitEYType);
        bw.Write(limitEZType);

        bw.Write(limitMinPosition.x);
        bw.Write(limitMinPosition.y);
        bw.Write(limitMinPosition.z);
        bw.Write(limitMaxPosition.x);
        bw.Write(limitMaxPosition.y);
        bw.Write(limitMaxPosition.z);
        bw.Write(limitMinEulerAngles.x);
        bw.Write(limitMinEulerAngles.y);
        bw.Write(limitMinEulerAngles.z);
        bw.Write(limitMaxEulerAngles.x);
        bw.Write(limitMaxEulerAngles.y);
        bw.Write(limitMaxEulerAngles.z);

        bw.Write(limitVXType);
        bw.Write(limitVYType);
        bw.Write(limitVZType);
        bw.Write(limitAVXType);
        bw.Write(limitAVYType);
        bw.Write(limitAVZType);

        bw.Write(limitMinVelocity.x);
        bw.Write(limitMinVelocity.y);
        bw.Write(limitMinVelocity.z);
        bw.Write(limitMaxVelocity.x);
        bw.Write(limitMaxVelocity.y);
        bw.Write(limitMaxVelocity.z);
        bw.Write(limitMinAngleVelocity.x);
        bw.Write(limitMinAngleVelocity.y);
        bw.Write(limitMinAngleVelocity.z);
        bw.Write(limitMaxAngleVelocity.x);
        bw.Write(limitMaxAngleVelocity.y);
        bw.Write(limitMaxAngleVelocity.z);

        // Each list is written as an Int32 count followed by its elements. For example, intDates
        // holding 3 and 7 becomes 2, 3, 7, twelve bytes in all, and an empty list writes only a 0.
        bw.Write(linkByPropertys.Count);
        foreach (LinkByProperty linkByProperty in linkByPropertys)
        {
            linkByProperty.Save(bw);
        }

        bw.Write(linkToPropertys.Count);
        foreach (LinkToProperty linkToProperty in linkToPropertys)
        {
            linkToProperty.Save(bw);
        }

        // linkedBys goes before linkedTos here, the reverse of their field order, and Load reads
        // them in this same order.
        bw.Write(linkedBys.Count);
        foreach (LinkedBy linkedBy in linkedBys)
        {
            linkedBy.Save(bw);
        }

        bw.Write(linkedTos.Count);
        foreach (LinkedTo linkedTo in linkedTos)
        {
            linkedTo.Save(bw);
        }

        bw.Write(intDates.Count);
        foreach (var d in intDates)
        {
            bw.Write(d);
        }

        bw.Write(floatDates.Count);
        foreach (var d in floatDates)
        {
            bw.Write(d);
        }

        bw.Write(strDates.Count);
        foreach (var d in strDates)
        {
            bw.Write(d);
        }

        bw.Write(boolDates.Count);
        foreach (var d in boolDates)
        {
            bw.Write(d);
        }

        bw.Write(vector3Dates.Count);
        foreach (var d in vector3Dates)
        {
            // Vector3 and Color entries go through the Lab3D helpers, so Lab3D.LoadVector3 and
            // Lab3D.LoadColor must mirror their layout.
            Lab3D.SaveVector3(bw, d);
        }

        bw.Write(colorDates.Count);
        foreach (var d in colorDates)
        {
            Lab3D.SaveColor(bw, d);
        }
        // SubSave writes last, so anything it adds sits after the colour list. Load must call
        // SubLoad at the matching point.
        SubSave(bw);
    }

    /// <summary>
    /// Reads the fields in Save's order straight into this object. It sets no transform on gmeObj,
    /// so the pose it reads stays in position0, eulerAngles0 and scale0. If the stream ends early,
    /// the reader throws EndOfStreamException partway through, leaving some fields updated and the
    /// rest unchanged.
    /// </summary>
    public void Load(BinaryReader br)
    {
        name = br.ReadString();
        parentName = br.ReadString();
        prefabName = br.ReadString();
        type = br.ReadString();
        guid = br.ReadString();

        position0.x = br.ReadSingle();
        position0.y = br.ReadSingle();
        position0.z = br.ReadSingle();

        eulerAngles0.x = br.ReadSingle();
        eulerAngles0.y = br.ReadSingle();
        eulerAngles0.z = br.ReadSingle();

        scale0.x = br.ReadSingle();
        scale0.y = br.ReadSingle();
        scale0.z = br.ReadSingle();
        isCastShadows = br.ReadBoolean();
        isCollider = br.ReadBoolean();
        isTrigger = br.ReadBoolean();

        isRigidbody = br.ReadBoolean();
        isUseGravity = br.ReadBoolean();
        isKinematic = br.ReadBoolean();
        mass = br.ReadSingle();
        centerOfMass.x = br.ReadSingle();
        centerOfMass.y = br.ReadSingle();
        centerOfMass.z = br.ReadSingle();
        isDetectCollisions = br.ReadBoolean();
        collisionDetectionMode = br.ReadInt32();
        interpolationMode = br.ReadInt32();

        limitPXType = br.ReadInt32();
        limitPYType = br.ReadInt32();
        limitPZType = br.ReadInt32();
        limitEXType = br.ReadInt32();
        limitEYType = br.ReadInt32();
        limitEZType = br.ReadInt32();

        limitMinPosition.x = br.ReadSingle();
        limitMinPosition.y = br.ReadSingle();
        limitMinPosition.z = br.ReadSingle();
        limitMaxPosition.x = br.ReadSingle();
        limitMaxPosition.y = br.ReadSingle();
        limitMaxPosition.z = br.ReadSingle();
        limitMinEulerAngles.x = br.ReadSingle();
        limitMinEulerAngles.y = br.ReadSingle();
        limitMinEulerAngles.z = br.ReadSingle();
        limitMaxEulerAngles.x = br.ReadSingle();
        limitMaxEulerAngles.y = br.ReadSingle();
        limitMaxEulerAngles.z = br.ReadSingle();

        limitVXType = br.ReadInt32();
        limitVYType = br.ReadInt32();
        limitVZType = br.ReadInt32();
        limitAVXType = br.ReadInt32();
        limitAVYType = br.ReadInt32();
        limitAVZType = br.ReadInt32();

        limitMinVelocity.x = br.ReadSingle();
        limitMinVelocity.y = br.ReadSingle();
        limitMinVelocity.z = br.ReadSingle();
        limitMaxVelocity.x = br.ReadSingle();
        limitMaxVelocity.y = br.ReadSingle();
        limitMaxVelocity.z = br.ReadSingle();
        limitMinAngleVelocity.x = br.ReadSingle();
        limitMinAngleVelocity.y = br.ReadSingle();
        limitMinAngleVelocity.z = br.ReadSingle();
        limitMaxAngleVelocity.x = br.ReadSingle();
        limitMaxAngleVelocity.y = br.ReadSingle();
        limitMaxAngleVelocity.z = br.ReadSingle();

        // Each count prefix sets how many elements are read. A count of 0, or any negative value,
        // leaves the loop unrun and reads nothing for that list. New entries are appended after
        // whatever the link lists already hold.
        int count = br.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            var linkByProperty = new LinkByProperty();
            linkByProperty.Load(br);
            linkByPropertys.Add(linkByProperty);
        }

        count = br.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            var linkToProperty = new LinkToProperty();
            linkToProperty.Load(br);
            linkToPropertys.Add(linkToProperty);
        }

        count = br.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            var linkedBy = new LinkedBy();
            linkedBy.Load(br);
            linkedBys.Add(linkedBy);
        }

        count = br.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            var linkedTo = new LinkedTo();
            linkedTo.Load(br);
            linkedTos.Add(linkedTo);
        }

        // Custom data follows the links: int, float, string, bool, Vector3 and Color lists, each
        // count-prefixed.
        count = br.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            int d = br.ReadInt32();
            intDates.Add(d);
        }

        count = br.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            float d = br.ReadSingle();
            floatDates.Add(d);
        }

        count = br.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            string d = br.ReadString();
            strDates.Add(d);
        }

        count = br.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            bool d = br.ReadBoolean();
            boolDates.Add(d);
        }

        count = br.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            Vector3 d;
            Lab3D.LoadVector3(br, out d);
            vector3Dates.Add(d);
        }

        count = br.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            Color d;
            Lab3D.LoadColor(br, out d);
            colorDates.Add(d);
        }
        // SubLoad reads last, mirroring SubSave at the end of Save.
        SubLoad(br);
    }
}
