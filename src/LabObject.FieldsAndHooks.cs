using UnityEngine;
using System.Collections.Generic;
using System.IO;
using static Lab3D;

public partial class LabObject
{
    public Vector3 position0;
    public Vector3 eulerAngles0;
    public Vector3 scale0;
    public Vector3 centerOfMass;

    //限制
    public Vector3 limitMinPosition;
    public Vector3 limitMaxPosition;
    public Vector3 limitMinEulerAngles;
    public Vector3 limitMaxEulerAngles;
    public Vector3 limitMinVelocity;
    public Vector3 limitMaxVelocity;
    public Vector3 limitMinAngleVelocity;
    public Vector3 limitMaxAngleVelocity;

    //共用数据
    public List<bool> boolDates = new List<bool>();
    public List<Vector3> vector3Dates = new List<Vector3>();
    public List<Color> colorDates = new List<Color>();
    public float fSwitch1;
    public float fSwitch2;

    public string strClassName = "";
    public int iSelectOrder;

    //文字
    public LabObject labObjTextLink;
    public string strTextLinkOtherObjectShowName = "";
    public string textString = "";
    public Color textColor = Color.white;
    public float textSize;
    public string textFont = "";
    public string textFontStyle = "";
    public Color textBGColor;
    public Color textShadowColor;
    public Vector3 textPosition;
    public Vector3 textEulerAngles;
    public bool isTextActive;
    public bool isTextShadow;
    public bool isText3D;
    public bool isTextPositionLock;
    public int iTextLookAtType;
    public float fShadowDeep;
    public bool isChanged;

    public const string GUANGXIAN = "光线";

    /// <summary>
    /// Values of the limit types: 0 and 1 leave an axis free, 2 keeps it between its min and max
    /// (Lab3D.FixPosition, Lab3D.FixVelocity).
    /// </summary>
    public static class LabLimitPosition
    {
        public const int POSITION_NONE = 0;
        public const int POSITION_LESS_AND_GREATER = 2;
    }

    public static class LabLimitEuler
    {
        public const int EULER_NONE = 0;
    }

    public static class DLimitType
    {
        public const int NoLimit = 1;
        public const int FixedMinToMax = 2;
    }

    /// <summary>
    /// Makes the link lists and a guid of its own, names its class in strClassName, and sets the
    /// strings Save writes to "".
    /// </summary>
    public LabObject()
    {
        name = showName = parentName = prefabName = settingDialogName = type = "";
        guid = System.Guid.NewGuid().ToString();
        strClassName = GetType().Name;
        linkByPropertys = new List<LinkByProperty>();
        linkToPropertys = new List<LinkToProperty>();
        linkedTos = new List<LinkedTo>();
        linkedBys = new List<LinkedBy>();
        gmeLinkByColliders = new List<GameObject>();
    }

    /// <summary>
    /// The data of a subclass, written after LabObject's own; the base class has none.
    /// </summary>
    public virtual void SubSave(BinaryWriter bw)
    {
    }

    public virtual void SubLoad(BinaryReader br)
    {
    }

    public virtual void SubCopy(LabObject from)
    {
    }
}
