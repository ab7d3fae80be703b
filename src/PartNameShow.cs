/*
 * Builds a floating name label for each child part of this object, in two copies: one on a main
 * canvas and one on a VR canvas. Awake collects the parts, Start creates and names the labels, and
 * Update moves, turns and scales them every frame. Update then highlights the part under a ray
 * cast from the mouse or from a named scene object. Awake must run before Start, and Update needs
 * the arrays that Start fills. The static flag NotShowall and the toggles ShowAll and ShowAllLabel
 * decide whether the labels only follow the hovered part or all stay shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
public class PartNameShow : MonoBehaviour
{
    public int typeNum;
    public List<GameObject> PartNamegme;
    float k;
    public int PartNum;
    public string[] partname;
    /// <summary>
    /// Static, so the label arrays and num are shared by every instance. Each Start replaces them
    /// with its own labels, and the static ShowAll works on whichever set was built last.
    /// </summary>
    static GameObject[] PartNameobj;
    static GameObject[] PartNameobjvr;
    Vector2[] PartPos_2;
    Vector3[] PartPos_3;
    Vector3[] LocalPos;
    Vector3[] VrScale;
    public static bool NotShowall;
    static int num;
    public LayerMask targetingLayerMask;
    GameObject SheXaingJi;
    GameObject canvas;
    GameObject canvasforvr;

    void Awake()
    {

        foreach (Transform item in transform)
        {
            // Children whose name starts with the prefix from key 2802 get no label. Every other
            // direct child becomes part i, and i is the index used in every per-part array below.
            if (item.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2802)))
            {
                continue;
            }

            PartNamegme.Add(item.gameObject);
        }
        // PartNum is set here in Awake, so Start can size its arrays from it.
        PartNum = PartNamegme.Count;
    }

    // Use this for initialization
    void Start()
    {
        // Each of these lookups returns null if no object has that name, and Update then fails on
        // the first use of that object.
        SheXaingJi = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1650));
        canvas = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2916));
        canvasforvr = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2932));
        NotShowall = true;
        num = PartNum;
        PartNameobj = new GameObject[PartNum];
        PartNameobjvr = new GameObject[PartNum];
        PartPos_2 = new Vector2[PartNum];
        PartPos_3 = new Vector3[PartNum];
        partname = new string[PartNum];
        LocalPos = new Vector3[PartNum];
        VrScale = new Vector3[PartNum];
        for (int i = 0; i < PartNum; i++)
        {
            // Each part's name is used three ways: as the raycast match, as the key into
            // Lab3D.languagesDic, and as the start of its label's name.
            partname[i] = PartNamegme[i].name;
            LocalPos[i] = PartNamegme[i].transform.localPosition;
        }
        for (int i = 0; i < PartNum; i++)
        {
            // The same resource is loaded for both label sets. Child 2 of the label carries the
            // Text, and children 1 and 3 carry Images, which ChangeColor and HuiFuColor depend on.
            PartNameobj[i] = (GameObject)Instantiate(Resources.Load(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2954)));
            PartNameobj[i].transform.SetParent(canvas.transform);
            // The label's name is the part name plus the suffix from key 2974. ShowAllLabel
            // matches against this full name, so its arguments must include the suffix.
            PartNameobj[i].name = partname[i] + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2974);
            PartNameobj[i].transform.GetChild(2).GetComponent<Text>().text = Lab3D.languagesDic[partname[i]];
            PartNameobj[i].SetActive(false);
        }
        for (int i = 0; i < PartNum; i++)
        {
            PartNameobjvr[i] = (GameObject)Instantiate(Resources.Load(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2954)));
            PartNameobjvr[i].transform.SetParent(canvasforvr.transform);
            // Read after SetParent, so this is the local scale under the VR canvas. Update puts it
            // back whenever typeNum is neither 0 nor 1.
            VrScale[i] = PartNameobjvr[i].transform.localScale;
            PartNameobjvr[i].name = partname[i] + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2980);
            PartNameobjvr[i].transform.GetChild(2).GetComponent<Text>().text = Lab3D.languagesDic[partname[i]];
            PartNameobjvr[i].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < PartNum; i++)
        {
            // Anchor objects are found by the prefix from key 2988 plus the index, so part 3 uses
            // that prefix followed by "3". When no anchor is found, both positions keep their last
            // value, which is zero before any anchor is seen.
            if (GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2988) + i.ToString()))
            {
                PartPos_3[i] = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2988) + i.ToString()).transform.position;
                PartPos_2[i] = Camera.main.WorldToScreenPoint(PartPos_3[i]);
            }
        }
        float CameraY = SheXaingJi.transform.eulerAngles.y;
        // k is the main label scale. If none of the three cases matches, k keeps last frame's
        // value, and that value is 0 before any case has matched, which shrinks the labels to
        // nothing.
        if (CameraMain_S.Is3D && (Lab3D.typeOf3D == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2994) || Lab3D.typeOf3D == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3000)))
        {
            k = 0.4f;
        }
        else if (CameraMain_S.NowShowModel == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3006))
        {
            k = 0.4f;
        }
        else if (CameraMain_S.NowShowModel == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3014) && Lab3D.typeOf3D == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3030))
        {
            k = 0.7f;
        }

        // eulerAngles.y is in the range 0 to 360, so a yaw of 45 or 300 counts as front and a yaw
        // of 180 does not.
        bool front = (CameraY >= 0 && CameraY <= 90) || (CameraY >= 270 && CameraY <= 360);
        // mirrored is true when this object's name matches key 2814 or 2824. It reverses the
        // z-side rule used for typeNum 0.
        bool mirrored = transform.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2814) || transform.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2824);
        for (int i = 0; i < PartNum; i++)
        {
            // On a screen-space overlay canvas, main labels need screen coordinates. VR labels
            // always use the world position.
            bool overlay = canvas.GetComponent<Canvas>().renderMode == RenderMode.ScreenSpaceOverlay;
            if (overlay)
            {
                PartNameobj[i].transform.position = (Vector3)PartPos_2[i];
                PartNameobjvr[i].transform.position = PartPos_3[i];
            }
            else
            {
                PartNameobj[i].transform.position = PartPos_3[i];
                PartNameobjvr[i].transform.position = PartPos_3[i];
                // On a non-overlay canvas, the whole canvas copies the camera's rotation so that
                // world-placed labels face the viewer.
                canvas.transform.eulerAngles = SheXaingJi.transform.eulerAngles;
            }
            // The VR canvas takes only its yaw from the object found by key 3036, and keeps its
            // own pitch and roll.
            if (GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3036)))
            {
                canvasforvr.transform.eulerAngles = new Vector3(canvasforvr.transform.eulerAngles.x, GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3036)).transform.eulerAngles.y, canvasforvr.transform.eulerAngles.z);
            }

            // typeNum 0 chooses the facing from which side of this object the part sits on along
            // local z. typeNum 1 chooses it by world x compared with this object's position. Any
            // other value leaves rotations untouched.
            if (typeNum == 0 || typeNum == 1)
            {
                float vrAngle;
                if (typeNum == 0)
                {
                    if (mirrored)
                    {
                        // Not mirrored, a part with local z of -0.2 gets 180 and one with z of 0.3
                        // gets 0. Mirrored objects swap the two results.
                        vrAngle = LocalPos[i].z < 0 ? 0 : 180;
                    }
                    else
                    {
                        vrAngle = LocalPos[i].z < 0 ? 180 : 0;
                    }
                }
                else
                {
                    if (PartPos_3[i].x < transform.position.x)
                    {
                        //左边
                        vrAngle = 180;
                    }
                    else
                    {
                        //右边
                        vrAngle = 0;
                    }
                }
                // Seen from behind, the main label is flipped, so 0 becomes 180 and 180 becomes 0.
                // VR labels always keep the unflipped vrAngle.
                float angle = front ? vrAngle : 180 - vrAngle;
                if (overlay)
                {
                    PartNameobj[i].GetComponent<RectTransform>().eulerAngles = new Vector3(0, angle, 0);
                }
                else
                {
                    PartNameobj[i].GetComponent<RectTransform>().localEulerAngles = new Vector3(0, angle, 0);
                }
                PartNameobjvr[i].GetComponent<RectTransform>().localEulerAngles = new Vector3(0, vrAngle, 0);
            }

            // Scale is reset every frame before the raycast, so ChangeColor's x1.1 gives 0.44 for
            // k = 0.4 and does not build up over frames.
            PartNameobj[i].transform.localScale = new Vector3(k, k, k);
            if (typeNum == 0 || typeNum == 1)
            {
                // VR labels are set to a fixed 0.8 here, which becomes 0.88 when highlighted. For
                // other typeNum values they return to the scale they had after Start.
                PartNameobjvr[i].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else
            {
                PartNameobjvr[i].transform.localScale = VrScale[i];
            }
        }

        Ray ray;
        // In changed mode, the ray starts at the object found by key 1912 and points along its
        // forward axis. If that object is missing, Update returns and the labels keep their
        // current visibility and colours.
        if (CameraMain_S.IsChange)
        {
            if (GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1912)) == null)
            {
                return;
            }
            ray = new Ray(GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1912)).transform.position,
                GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1912)).transform.forward);
        }
        else
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        }

        RaycastHit hitt;
        // When nothing is hit, Update returns here and keeps last frame's visibility and colours.
        // The scale reset above has already removed any enlargement from a highlight.
        if (!Physics.Raycast(ray, out hitt))
        {
            return;
        }
        for (int i = 0; i < PartNum; i++)
        {
            // While NotShowall is true, each hit shows only the hit part's label pair. Once
            // everything is shown, only the colours follow the hover.
            if (NotShowall)
            {
                // This branch matches the name of the collider's own object. The other branch uses
                // hitt.transform, which Unity gives as the attached Rigidbody's object when one
                // exists.
                if (hitt.collider.transform.name == partname[i])
                {
                    PartNameobj[i].SetActive(true);
                    ChangeColor(PartNameobj[i]);
                    PartNameobjvr[i].SetActive(true);
                    ChangeColor(PartNameobjvr[i]);
                }
                else
                {
                    PartNameobj[i].SetActive(false);
                    HuiFuColor(PartNameobj[i]);
                    PartNameobjvr[i].SetActive(false);
                    HuiFuColor(PartNameobjvr[i]);
                }
            }
            else
            {
                if (hitt.transform.name == partname[i])
                {
                    ChangeColor(PartNameobj[i]);
                    ChangeColor(PartNameobjvr[i]);
                }
                else
                {
                    HuiFuColor(PartNameobj[i]);
                    HuiFuColor(PartNameobjvr[i]);
                }
            }
        }
    }

    /// <summary>
    /// Sets the root Image and children 1, 2 and 3 to orange (241, 143, 55 out of 255) and enlarges
    /// the label by 10%.
    /// </summary>
    void ChangeColor(GameObject t)
    {
        t.transform.localScale *= 1.1f;
        t.transform.GetChild(3).GetComponent<Image>().color = new Color((float)241 / 255, (float)143 / 255, (float)55 / 255, 1);
        t.transform.GetChild(2).GetComponent<Text>().color = new Color((float)241 / 255, (float)143 / 255, (float)55 / 255, 1);
        t.transform.GetChild(1).GetComponent<Image>().color = new Color((float)241 / 255, (float)143 / 255, (float)55 / 255, 1);
        t.GetComponent<Image>().color = new Color((float)241 / 255, (float)143 / 255, (float)55 / 255, 1);
    }

    /// <summary>
    /// Restores the same four graphics to grey (204 out of 255). It leaves scale alone, because
    /// Update resets scale each frame.
    /// </summary>
    void HuiFuColor(GameObject t)
    {
        t.GetComponent<Image>().color = new Color((float)204 / 255, (float)204 / 255, (float)204 / 255, 1);
        t.transform.GetChild(3).GetComponent<Image>().color = new Color((float)204 / 255, (float)204 / 255, (float)204 / 255, 1);
        t.transform.GetChild(1).GetComponent<Image>().color = new Color((float)204 / 255, (float)204 / 255, (float)204 / 255, 1);
        t.transform.GetChild(2).GetComponent<Text>().color = new Color((float)204 / 255, (float)204 / 255, (float)204 / 255, 1);
    }

    /// <summary>
    /// Each call flips NotShowall. Showing turns on every label pair and colours the button found
    /// by key 3060 orange, and hiding turns them off and colours it grey.
    /// </summary>
    public static void ShowAll()
    {
        if (NotShowall)
        {
            for (int i = 0; i < num; i++)
            {
                PartNameobj[i].SetActive(true);
                PartNameobjvr[i].SetActive(true);
            }
            // ColorBlock is a struct, so it is copied, changed and assigned back to Button.colors
            // for the change to take effect.
            ColorBlock colorBlock = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors;
            colorBlock.normalColor = new Color((float)241 / 255, (float)143 / 255, (float)55 / 255, 1);
            GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors = colorBlock;
            NotShowall = false;
        }
        else
        {
            for (int i = 0; i < num; i++)
            {
                PartNameobj[i].SetActive(false);
                PartNameobjvr[i].SetActive(false);
            }
            ColorBlock colorBlock2 = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors;
            colorBlock2.normalColor = new Color((float)201 / 255, (float)201 / 255, (float)201 / 255, 1);
            GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors = colorBlock2;
            NotShowall = true;
        }

    }

    /// <summary>
    /// Works like ShowAll, except that while _ChaiFen.isChaifen is true, showing only turns on
    /// label pairs whose main label name equals one of the arguments. Hiding always turns off every
    /// pair.
    /// </summary>
    public void ShowAllLabel(string str_1, string str_2, string str_3, string str_4)
    {
        if (NotShowall)
        {
            if (_ChaiFen.isChaifen)
            {
                for (int p = 0; p < num; p++)
                {
                    // Only the main label's name is compared, and its VR twin at the same index
                    // follows it.
                    if (PartNameobj[p].name == str_1 || PartNameobj[p].name == str_2 || PartNameobj[p].name == str_3 || PartNameobj[p].name == str_4)
                    {
                        PartNameobj[p].SetActive(true);
                        PartNameobjvr[p].SetActive(true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < num; i++)
                {
                    PartNameobj[i].SetActive(true);
                    PartNameobjvr[i].SetActive(true);
                }
            }
            ColorBlock colorBlock = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors;
            colorBlock.normalColor = new Color((float)241 / 255, (float)143 / 255, (float)55 / 255, 1);
            GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors = colorBlock;
            NotShowall = false;
        }
        else
        {
            for (int i = 0; i < num; i++)
            {
                PartNameobj[i].SetActive(false);
                PartNameobjvr[i].SetActive(false);
            }
            ColorBlock colorBlock2 = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors;
            colorBlock2.normalColor = new Color((float)201 / 255, (float)201 / 255, (float)201 / 255, 1);
            GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors = colorBlock2;
            NotShowall = true;
        }
    }

    /// <summary>
    /// Same as the four-name overload, with six names to match.
    /// </summary>
    public void ShowAllLabel(string str_1, string str_2, string str_3, string str_4, string str_5, string str_6)
    {
        if (NotShowall)
        {
            if (_ChaiFen.isChaifen)
            {
                for (int p = 0; p < num; p++)
                {
                    if (PartNameobj[p].name == str_1 || PartNameobj[p].name == str_2 || PartNameobj[p].name == str_3 ||
                        PartNameobj[p].name == str_4 || PartNameobj[p].name == str_5 || PartNameobj[p].name == str_6)
                    {
                        PartNameobj[p].SetActive(true);
                        PartNameobjvr[p].SetActive(true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < num; i++)
                {
                    PartNameobj[i].SetActive(true);
                    PartNameobjvr[i].SetActive(true);
                }
            }

            ColorBlock colorBlock = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors;
            colorBlock.normalColor = new Color((float)241 / 255, (float)143 / 255, (float)55 / 255, 1);
            GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors = colorBlock;
            NotShowall = false;
        }
        else
        {
            for (int i = 0; i < num; i++)
            {
                PartNameobj[i].SetActive(false);
                PartNameobjvr[i].SetActive(false);
            }

            ColorBlock colorBlock2 = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors;
            colorBlock2.normalColor = new Color((float)201 / 255, (float)201 / 255, (float)201 / 255, 1);
            GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors = colorBlock2;

            NotShowall = true;
        }
    }

    /// <summary>
    /// Same as the four-name overload, with seven names to match.
    /// </summary>
    public void ShowAllLabel(string str_1, string str_2, string str_3, string str_4, string str_5, string str_6, string str_7)
    {
        if (NotShowall)
        {
            if (_ChaiFen.isChaifen)
            {
                for (int p = 0; p < num; p++)
                {
                    if (PartNameobj[p].name == str_1 || PartNameobj[p].name == str_2 || PartNameobj[p].name == str_3 ||
                        PartNameobj[p].name == str_4 || PartNameobj[p].name == str_5 || PartNameobj[p].name == str_6 ||
                        PartNameobj[p].name == str_7)
                    {
                        PartNameobj[p].SetActive(true);
                        PartNameobjvr[p].SetActive(true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < num; i++)
                {
                    PartNameobj[i].SetActive(true);
                    PartNameobjvr[i].SetActive(true);
                }
            }
            ColorBlock colorBlock = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors;
            colorBlock.normalColor = new Color((float)241 / 255, (float)143 / 255, (float)55 / 255, 1);
            GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors = colorBlock;
            NotShowall = false;
        }
        else
        {
            for (int i = 0; i < num; i++)
            {
                PartNameobj[i].SetActive(false);
                PartNameobjvr[i].SetActive(false);
            }
            ColorBlock colorBlock2 = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors;
            colorBlock2.normalColor = new Color((float)201 / 255, (float)201 / 255, (float)201 / 255, 1);
            GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3060)).GetComponent<Button>().colors = colorBlock2;

            NotShowall = true;
        }
    }
}
