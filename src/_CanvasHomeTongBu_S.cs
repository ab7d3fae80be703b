using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class _CanvasHomeTongBu_S : MonoBehaviour
{
    public Text XiaoBiaoTi;
    private GameObject tmpText;

    public string strCurrentNoteType;//当前点击的笔记类型
    public GameObject HomeBtn;
    public static int prefabIndex;//点击的器材序号
    public static string prefabname = "", notes = "";//器材名称与笔记
    public GameObject qiCaiViewPort, qiCaiContent;//器材横向列表
    //中间
    public GameObject gmePanelItems;//详细
    public GameObject gmeScrollbarVertical;//纵向scrollBar,资源里设置了
    public GameObject gmeScrollbarHorizontal;//横向scrollBar,资源里设置了
    public GameObject gmeScrollbarVertical_Pic;//纵向scrollBar,资源里设置了
    public Text gmePanelItemsTitle;//实验名称
    public GameObject gmeContentItems;//content
    public GameObject gmeContentItems_Pic;//content
    public GameObject gmeViewPort;//viewport,资源里设置了
    public GameObject gmeViewPort_Pic;//viewport,资源里设置了
    public GameObject gmeTextNote;//信息显示TextNote
    public GameObject gmeContentNote;//ContentNote
    public GameObject gmeBigLabName;//BigLabName
    public GameObject gmeArrowLeft;
    public GameObject gmeArrowRight;
    public GameObject gmeRawImageLab;
    public InputField InputText;
    public GameObject gmePanelLeft;
    public InputField seachInput_Pic;
    public static float Pic_sliderNum = 1f;
    public static int _style = 1;
    public GameObject[] PanelCenter;
    public GameObject[] Btn;
    private int LastBtn = 0;
    //左边
    public GameObject gmeButtonQuanBu;
    public GameObject gmeButtonLiXue;
    public GameObject gmeButtonNengLiang;
    public GameObject gmeButtonGuangXue;
    public GameObject gmeButtonDianXue;
    public GameObject gmeButtonShengXianXiang;
    public GameObject gmeButtonJianJie;
    public GameObject gmeButtonMuDi;
    public GameObject gmeButtonQiCai;
    public GameObject gmeButtonBuZhou;
    public GameObject gmeButtonJieLun;
    public GameObject gmeButtonYuanLi;
    public Scrollbar scv;
    public GameObject RawImageLogo;
    public GameObject gmeTextTitle;
    public GameObject gmeTextSellaVia;
    public GameObject RawImageLogo_D;
    public RectTransform closeButton;

    private int HCount = 0;
    private float MaxWidth = 0;
    private float width, height, oldWidth = 0f, oldHeight = 0f;
    private int iRowCount;
    private bool isFreeze = false;

    private bool refresh = false;

    private string strJianJie;//简介
    private string strMuDi;//目的
    private string strQiCai;//器材
    private string strBuZhou;//步骤
    private string strJieLun;//结论
    private string strYuanLi;//原理
    int j;//记录循环次数
    bool isClickRunButton = false;
    string childText;
    private string searchText;
    public Slider slidrValue;
    public Text textValue; 
    public List<int> remNum;
    private int col;

    private float toProgress = 0;
    private float displayProgress = 0;
    private AsyncOperation op;

    private void Awake()
    {
        XiaoBiaoTi.text = Lab3D.languagesDic["YY"];
        gmePanelItems.SetActive(false);
    }

    private void Start()
    {
        ChangeLanguage();
        slidrValue.gameObject.SetActive(false);
        isFreeze = Lab3D.isFreeze;
        Lab3D.isFreeze = true;
        gmeTextNote.transform.parent.localPosition = Vector3.zero;
        width = GetComponent<RectTransform>().rect.width;
        height = GetComponent<RectTransform>().rect.height;
        oldWidth = 0;
        oldHeight = 0;
        Phy_Velverio_Labs.init();
        if (Phy_Velverio_Labs.currentScene == "")
        {
            Phy_Velverio_Labs.currentScene = "Phy_Velverio_Guang_Ff_yjg";
        }
        RefreshLabs();
        if (Phy_Velverio_Labs.currentNode == "")
        {
            //一进来先选全部
            OnQuanBuEnter();
            OnQuanBuDown();
        }
        else if (Phy_Velverio_Labs.currentNode == "熔解")
        {
            OnLiXueEnter();
            OnLiXueDown();
        }
        else if (Phy_Velverio_Labs.currentNode == "摩擦电")
        {
            OnNengLiangEnter();
            OnNengLiangDown();
        }
        else if (Phy_Velverio_Labs.currentNode == "热膨胀")
        {
            OnGuangXueEnter();
            OnGuangXueDown();
        }
        else if (Phy_Velverio_Labs.currentNode == "摩擦电")
        {
            OnDianXueEnter();
            OnDianXueDown();
        }
        else if (Phy_Velverio_Labs.currentNode == "热膨胀")
        {
            OnShengXianXiangEnter();
            OnShengXianXiangDown();
        }
        gmePanelItems.SetActive(false);
        RefreshNotes();
        ChnageStyle(_style);
    }

    private void Update()
    {
        if (_style == 1)
        {
            if (gmePanelItems.activeSelf == true)
            {
                float mouseScrollWheel = Input.GetAxis("Mouse ScrollWheel");

                if (mouseScrollWheel > 0)
                {
                    gmeScrollbarVertical.GetComponent<Scrollbar>().value += 20 / (gmeContentItems.GetComponent<RectTransform>().rect.height - gmeViewPort.GetComponent<RectTransform>().rect.height);
                    if (gmeScrollbarVertical.GetComponent<Scrollbar>().value > 1)
                    {
                        gmeScrollbarVertical.GetComponent<Scrollbar>().value = 1;
                    }
                }
                else if (mouseScrollWheel < 0)
                {
                    gmeScrollbarVertical.GetComponent<Scrollbar>().value -= 20 / (gmeContentItems.GetComponent<RectTransform>().rect.height - gmeViewPort.GetComponent<RectTransform>().rect.height);
                    if (gmeScrollbarVertical.GetComponent<Scrollbar>().value < 0)
                    {
                        gmeScrollbarVertical.GetComponent<Scrollbar>().value = 0;
                    }
                }
            }
            for (int i = 0; i < Phy_Velverio_Labs.labCount; i++)
            {
                if (Phy_Velverio_Labs.strUnityNO[i] == Phy_Velverio_Labs.currentScene)
                {
                    if (Phy_Velverio_Labs.isDemo[i])
                    {
                        GameObject.Find("Scrollbar/Sliding Area/Handle").GetComponent<Image>().overrideSprite = Resources.Load("Phy_Img/HandleDemo", typeof(Sprite)) as Sprite;
                        GameObject.Find("Scrollbar/Sliding Area/Handle").GetComponent<Image>().color = new Color(1, 1, 1, 1);//淡入淡出设置
                        GameObject.Find("Scrollbar/Sliding Area/Handle").GetComponent<Button>().enabled = true; //按键设置
                    }
                    else
                    {
                        GameObject.Find("Scrollbar/Sliding Area/Handle").GetComponent<Image>().overrideSprite = Resources.Load("Phy_Img/HandleLocked", typeof(Sprite)) as Sprite;
                        GameObject.Find("Scrollbar/Sliding Area/Handle").GetComponent<Image>().color = new Color(1, 1, 1, 0.498039216f);//淡入淡出设置
                        GameObject.Find("Scrollbar/Sliding Area/Handle").GetComponent<Button>().enabled = false; //按键设置
                    }
                }
            }
        }
        else if (_style == 0)
        {
            if (PanelCenter[1].activeSelf == true)
            {
                float mouseScrollWheel = Input.GetAxis("Mouse ScrollWheel");

                if (mouseScrollWheel > 0)
                {
                    Debug.Log("Scrolling up!");
                    gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value += 20 / (gmeContentItems_Pic.GetComponent<RectTransform>().rect.height - gmeViewPort_Pic.GetComponent<RectTransform>().rect.height);
                    if (gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value > 1)
                    {
                        gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = 1;
                    }
                }
                else if (mouseScrollWheel < 0)
                {
                    Debug.Log("Scrolling down!");
                    gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value -= 20 / (gmeContentItems_Pic.GetComponent<RectTransform>().rect.height - gmeViewPort_Pic.GetComponent<RectTransform>().rect.height);
                    if (gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value < 0)
                    {
                        gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = 0;
                    }
                }
            }
        }
        SearchLab();
    }

    private void SearchLab()
    {
        if (_style == 1)
        {
            if (InputText.GetComponent<InputField>().text != "")
            {
                int countRow = 0;
                searchText = InputText.GetComponent<InputField>().text.ToLower();
                for (int i = 0; i < gmeContentItems.transform.childCount; i++)
                {
                    gmeContentItems.transform.GetChild(i).gameObject.SetActive(false);
                    //匹配区分大小写所以全变小
                    childText = gmeContentItems.transform.GetChild(i).GetComponentInChildren<Text>(true).text.ToLower();
                    if (childText.IndexOf(searchText) != -1)
                    {
                        gmeContentItems.transform.GetChild(i).gameObject.SetActive(true);
                        gmeContentItems.transform.GetChild(i).localPosition = new Vector3(gmeContentItems.transform.GetChild(i).localPosition.x, -10 - countRow * 20, gmeContentItems.transform.GetChild(i).localPosition.z);
                        countRow++;
                    }
                }
                HCount = Lab3D.GetChildCount(gmeContentItems);
                gmeContentItems.GetComponent<RectTransform>().sizeDelta = new Vector2(MaxWidth, 20 * HCount);
                refresh = true;
            }
            else if (refresh == true)
            {
                RefreshLabs();
                refresh = false;
            }
        }
        else if (_style == 0)
        {
            if (seachInput_Pic.text != "")
            {
                remNum.Clear();
                for (int i = 0; i < gmeContentItems_Pic.transform.childCount; i++)
                {
                    gmeContentItems_Pic.transform.GetChild(i).gameObject.SetActive(false);
                    childText = gmeContentItems_Pic.transform.GetChild(i).GetComponentInChildren<Text>(true).text.ToLower();
                    if (childText.IndexOf(seachInput_Pic.text) != -1)
                    {
                        gmeContentItems_Pic.transform.GetChild(i).gameObject.SetActive(true);
                        remNum.Add(Phy_Velverio_Labs.SceneNameToIndex(gmeContentItems_Pic.transform.GetChild(i).name) + 1);
                    }
                }
                HCount = Lab3D.GetChildCount(gmeContentItems_Pic);
                if ((GetComponent<RectTransform>().sizeDelta.x - 145f - 144.5f) / 159.5f > 4)
                {
                    col = (int)((GetComponent<RectTransform>().sizeDelta.x - 145f - 144.5f) / 159.5f) + 1;
                }
                if (HCount % col == 0)
                {
                    gmeContentItems_Pic.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 25 + 124 * (HCount / col));
                }
                else
                {
                    gmeContentItems_Pic.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 149 + 124 * (HCount / col));
                }
                if (refresh == false)
                {
                    gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = 1;
                }
                refresh = true;
            }
            else if (refresh == true)
            {
                RefreshLabs();
                refresh = false;
                gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = 1;
            }
        }
    }
    
    public void OnCanvasPointDown()
    {
        gmePanelItems.SetActive(false);
    }

    //全部实验
    public void OnQuanBuDown()
    {
        ColorBlock cb;
        Phy_Velverio_Labs.currentNode = "";
        //初始化所有知识点颜色
        AllZhiShiDianInitColor();
        cb = gmeButtonQuanBu.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonQuanBu.GetComponent<Button>().colors = cb;

        if (_style == 1)
        {
            gmePanelItems.SetActive(true);
        }
        if (_style == 0)
        {
            gmePanelItems.SetActive(false);
        }
        RefreshLabs();
        SearchLab();
        gmePanelItemsTitle.text = gmeButtonQuanBu.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 0;
    }

    public void OnQuanBuEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonQuanBu, "showFont").GetComponent<Text>().color = Color.white;
    }

    public void OnQuanBuExit()
    {
        GameObject font;
        font = Lab3D.GetChildGameObjectStartsWith(gmeButtonQuanBu, "showFont");
        if (Phy_Velverio_Labs.currentNode != "")
        {
            font.GetComponent<Text>().color = new Color(154 / 255.0f, 154 / 255.0f, 154 / 255.0f);
        }
    }

    //力学
    public void OnLiXueDown()
    {
        ColorBlock cb;
        Phy_Velverio_Labs.currentNode = "熔解";
        AllZhiShiDianInitColor();
        cb = gmeButtonLiXue.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonLiXue.GetComponent<Button>().colors = cb;

        if (_style == 1)
        {
            gmePanelItems.SetActive(true);
        }
        if (_style == 0)
        {
            gmePanelItems.SetActive(false);
        }
        RefreshLabs();
        SearchLab();
        gmePanelItemsTitle.text = gmeButtonLiXue.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 1;
    }

    public void OnLiXueEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonLiXue, "showFont").GetComponent<Text>().color = Color.white;
    }

    public void OnLiXueExit()
    {
        GameObject font;
        font = Lab3D.GetChildGameObjectStartsWith(gmeButtonLiXue, "showFont");
        if (Phy_Velverio_Labs.currentNode != "熔解")
        {
            font.GetComponent<Text>().color = new Color(154 / 255.0f, 154 / 255.0f, 154 / 255.0f);
        }
    }

    //能量
    public void OnNengLiangDown()
    {
        ColorBlock cb;
        Phy_Velverio_Labs.currentNode = "摩擦电";
        AllZhiShiDianInitColor();
        cb = gmeButtonNengLiang.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonNengLiang.GetComponent<Button>().colors = cb;

        if (_style == 1)
        {
            gmePanelItems.SetActive(true);
        }
        if (_style == 0)
        {
            gmePanelItems.SetActive(false);
        }
        RefreshLabs();
        SearchLab();
        gmePanelItemsTitle.text = gmeButtonNengLiang.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 2;
    }

    public void OnNengLiangEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonNengLiang, "showFont").GetComponent<Text>().color = Color.white;
    }
    public void OnNengLiangExit()
    {

        GameObject font;
        font = Lab3D.GetChildGameObjectStartsWith(gmeButtonNengLiang, "showFont");
        if (Phy_Velverio_Labs.currentNode != "摩擦电")
        {
            font.GetComponent<Text>().color = new Color(154 / 255.0f, 154 / 255.0f, 154 / 255.0f);
        }

    }

    //光学
    public void OnGuangXueDown()
    {
        ColorBlock cb;
        Phy_Velverio_Labs.currentNode = "热膨胀";
        AllZhiShiDianInitColor();
        cb = gmeButtonGuangXue.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonGuangXue.GetComponent<Button>().colors = cb;

        if (_style == 1)
        {
            gmePanelItems.SetActive(true);
        }
        if (_style == 0)
        {
            gmePanelItems.SetActive(false);
        }
        RefreshLabs();
        SearchLab();
        gmePanelItemsTitle.text = gmeButtonGuangXue.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 3;
    }

    public void OnGuangXueEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonGuangXue, "showFont").GetComponent<Text>().color = Color.white;
    }

    public void OnGuangXueExit()
    {
        GameObject font;
        font = Lab3D.GetChildGameObjectStartsWith(gmeButtonGuangXue, "showFont");
        if (Phy_Velverio_Labs.currentNode != "热膨胀")
        {
            font.GetComponent<Text>().color = new Color(154 / 255.0f, 154 / 255.0f, 154 / 255.0f);
        }
    }

    //电学
    public void OnDianXueDown()
    {
        ColorBlock cb;
        Phy_Velverio_Labs.currentNode = "摩擦电";
        AllZhiShiDianInitColor();
        cb = gmeButtonDianXue.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonDianXue.GetComponent<Button>().colors = cb;

        if (_style == 1)
        {
            gmePanelItems.SetActive(true);
        }
        if (_style == 0)
        {
            gmePanelItems.SetActive(false);
        }
        RefreshLabs();
        SearchLab();
        gmePanelItemsTitle.text = gmeButtonDianXue.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 4;
    }

    public void OnDianXueEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonDianXue, "showFont").GetComponent<Text>().color = Color.white;
    }

    public void OnDianXueExit()
    {

        GameObject font;
        font = Lab3D.GetChildGameObjectStartsWith(gmeButtonDianXue, "showFont");
        if (Phy_Velverio_Labs.currentNode != "摩擦电")
        {
            font.GetComponent<Text>().color = new Color(154 / 255.0f, 154 / 255.0f, 154 / 255.0f);
        }
    }

    //声与相限
    public void OnShengXianXiangDown()
    {
        ColorBlock cb;
        Phy_Velverio_Labs.currentNode = "热膨胀";
        AllZhiShiDianInitColor();
        cb = gmeButtonShengXianXiang.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonShengXianXiang.GetComponent<Button>().colors = cb;

        if (_style == 1)
        {
            gmePanelItems.SetActive(true);
        }
        if (_style == 0)
        {
            gmePanelItems.SetActive(false);
        }
        RefreshLabs();
        SearchLab();
        gmePanelItemsTitle.text = gmeButtonShengXianXiang.transform.GetChild(0).GetComponent<Text>().text;
        LastBtn = 5;
    }

    public void OnShengXianXiangEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonShengXianXiang, "showFont").GetComponent<Text>().color = Color.white;
    }

    public void OnShengXianXiangExit()
    {
        GameObject font;
        font = Lab3D.GetChildGameObjectStartsWith(gmeButtonShengXianXiang, "showFont");
        if (Phy_Velverio_Labs.currentNode != "热膨胀")
        {
            font.GetComponent<Text>().color = new Color(154 / 255.0f, 154 / 255.0f, 154 / 255.0f);
        }
    }

    //初始化所有知识点颜色
    private void AllZhiShiDianInitColor()
    {
        ColorBlock cb;

        cb = gmeButtonQuanBu.GetComponent<Button>().colors;
        cb.normalColor = new Color(54 / 255.0f, 54 / 255.0f, 54 / 255.0f);
        cb.highlightedColor = new Color(178 / 255.0f, 106 / 255.0f, 40 / 255.0f);

        //全部
        gmeButtonQuanBu.GetComponent<Button>().colors = cb;
        //力学
        gmeButtonLiXue.GetComponent<Button>().colors = cb;
        //能量
        gmeButtonNengLiang.GetComponent<Button>().colors = cb;
        //光学
        gmeButtonGuangXue.GetComponent<Button>().colors = cb;
        //电学
        gmeButtonDianXue.GetComponent<Button>().colors = cb;
        //声与相限
        gmeButtonShengXianXiang.GetComponent<Button>().colors = cb;

        OnQuanBuExit();
        OnLiXueExit();
        OnNengLiangExit();
        OnGuangXueExit();
        OnDianXueExit();
        OnShengXianXiangExit();
    }

    //初始化所有笔记类型颜色
    private void AllNoteTypeInitColor()
    {
        ColorBlock cb;

        cb = gmeButtonQuanBu.GetComponent<Button>().colors;
        cb.normalColor = new Color(45 / 255.0f, 45 / 255.0f, 45 / 255.0f);
        cb.highlightedColor = new Color(178 / 255.0f, 106 / 255.0f, 40 / 255.0f);

        //实验简介
        gmeButtonJianJie.GetComponent<Button>().colors = cb;
        //目的
        gmeButtonMuDi.GetComponent<Button>().colors = cb;
        //器材
        gmeButtonQiCai.GetComponent<Button>().colors = cb;
        //步骤
        gmeButtonBuZhou.GetComponent<Button>().colors = cb;
        //结论
        gmeButtonJieLun.GetComponent<Button>().colors = cb;
        //原理
        gmeButtonYuanLi.GetComponent<Button>().colors = cb;

        OnJianJieExit();
        OnMuDiExit();
        OnQiCaiExit();
        OnBuZhouExit();
        OnJieLunExit();
        OnYuanLiExit();
    }

    //按当前知识点重新生成实验列表
    private void RefreshLabs()
    {
        if (_style == 1)
        {
            for (int i = 0; i < gmeContentItems.transform.childCount; i++)
            {
                DestroyImmediate(gmeContentItems.transform.GetChild(i).gameObject);
                i--;
            }
            GameObject labItem = null;
            float maxTextWidth = 0f;
            iRowCount = 0;
            string labNames = Resources.Load("Phy_Txt/LabName_" + Lab3D.languageStr).ToString();
            for (int i = 0; i < Phy_Velverio_Labs.labCount; i++)
            {
                if (Phy_Velverio_Labs.strUnityNO[i] != "" && Phy_Velverio_Labs.strLabNode[i] != "" && Phy_Velverio_Labs.strLabNode[i].StartsWith("//" + Phy_Velverio_Labs.currentNode))
                {
                    labItem = Instantiate(Resources.Load("Prefabs/TextTongBuShiYanName"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                    labItem.transform.SetParent(gmeContentItems.transform);
                    labItem.transform.localPosition = new Vector3(labItem.transform.localPosition.x, labItem.transform.localPosition.y, 0);
                    labItem.transform.localScale = new Vector3(1, 1, 1);
                    labItem.transform.localRotation = Quaternion.identity;
                    labItem.name = Phy_Velverio_Labs.strUnityNO[i];
                    labItem.GetComponent<TextTongBuShiYanName_S>().GmeCanvasHomeTongBu = gameObject;
                    labItem.GetComponent<TextTongBuShiYanName_S>().otherScript = gameObject.GetComponent<_CanvasHomeTongBu_S>();
                    GameObject font = Lab3D.GetChildGameObjectStartsWith(labItem, "showFont");
                    font.GetComponent<Text>().text = labNames.Split('\n')[i].Split('\t')[1];
                    if (font.GetComponent<Text>().preferredWidth > maxTextWidth)
                    {
                        maxTextWidth = font.GetComponent<Text>().preferredWidth;
                    }
                    iRowCount++;
                    labItem.GetComponent<RectTransform>().sizeDelta = new Vector2(font.GetComponent<Text>().preferredWidth / 2f, 20);
                    labItem.transform.localPosition = new Vector3(font.GetComponent<Text>().preferredWidth / 4f, 10 - 20 * iRowCount, 0);
                }
            }
            gmeContentItems.GetComponent<RectTransform>().sizeDelta = new Vector2(maxTextWidth / 2f + 9, 20 * iRowCount);
            gmeScrollbarVertical.GetComponent<Scrollbar>().value = 1;
            gmeScrollbarHorizontal.GetComponent<Scrollbar>().value = 0;
        }
        else if (_style == 0)
        {
            for (int i = 0; i < gmeContentItems_Pic.transform.childCount; i++)
            {
                DestroyImmediate(gmeContentItems_Pic.transform.GetChild(i).gameObject);
                i--;
            }
            remNum.Clear();
            GameObject labPic = null;
            iRowCount = 0;
            string labNames = Resources.Load("Phy_Txt/LabName_" + Lab3D.languageStr).ToString();
            for (int i = 0; i < Phy_Velverio_Labs.labCount; i++)
            {
                if (Phy_Velverio_Labs.strUnityNO[i] != "" && Phy_Velverio_Labs.strLabNode[i].StartsWith("//" + Phy_Velverio_Labs.currentNode))
                {
                    labPic = Instantiate(Resources.Load("Prefabs/RawImageTongBuShiYan"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                    labPic.transform.SetParent(gmeContentItems_Pic.transform);
                    labPic.transform.localScale = new Vector3(1, 1, 1);
                    labPic.transform.localRotation = Quaternion.identity;
                    labPic.transform.localPosition = new Vector3(labPic.transform.localPosition.x, labPic.transform.localPosition.y, 0);
                    labPic.name = Phy_Velverio_Labs.strUnityNO[i];
                    labPic.GetComponent<TextTongBuShiYanName_S>().GmeCanvasHomeTongBu = gameObject;
                    labPic.GetComponent<TextTongBuShiYanName_S>().otherScript = gameObject.GetComponent<_CanvasHomeTongBu_S>();
                    GameObject font = Lab3D.GetChildGameObjectStartsWith(labPic, "showFont");
                    font.GetComponent<Text>().color = Color.white;
                    font.GetComponent<Text>().text = labNames.Split('\n')[i].Split('\t')[1];
                    Lab3D.GetChildGameObjectStartsWith(labPic, "RawImage").GetComponent<RawImage>().texture = Resources.Load("Phy_Img/ImgDefault/" + Phy_Velverio_Labs.strUnityNO[i]) as Texture;
                    iRowCount++;
                    int labNum = Phy_Velverio_Labs.SceneNameToIndex(Phy_Velverio_Labs.strUnityNO[i]) + 1;
                    if (labNum != 0)
                    {
                        remNum.Add(labNum);
                    }
                }
            }
            if ((GetComponent<RectTransform>().sizeDelta.x - 145f - 144.5f) / 159.5f > 4)
            {
                col = (int)((GetComponent<RectTransform>().sizeDelta.x - 145f - 144.5f) / 159.5f) + 1;
            }
            if (iRowCount % col == 0)
            {
                gmeContentItems_Pic.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 25 + 124 * (iRowCount / col));
            }
            else
            {
                gmeContentItems_Pic.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 149 + 124 * (iRowCount / col));
            }
            StartCoroutine(ChangeVal(gmeScrollbarVertical_Pic));
        }
        StartCoroutine(ChangeVal(gmeScrollbarVertical));
    }

    private IEnumerator ChangeVal(GameObject sc)
    {
        yield return null;
        sc.GetComponent<Scrollbar>().value = 1;
    }

    //切换列表和图片两种显示方式
    public void ChnageStyle(int i)
    {
        _style = i;
        if (InputText.GetComponent<InputField>().text != "" || seachInput_Pic.text != "")
        {
            refresh = true;
        }

        if (i == 0)
        {
            PanelCenter[0].SetActive(false);
            Btn[0].SetActive(false);
            PanelCenter[1].SetActive(true);
            Btn[1].SetActive(true);
            seachInput_Pic.gameObject.SetActive(true);
            gmePanelItems.SetActive(false);
            seachInput_Pic.text = InputText.text;

            if (LastBtn == 0)
            {
                OnQuanBuDown();
            }
            else if (LastBtn == 1)
            {
                OnLiXueDown();
            }
            else if (LastBtn == 2)
            {
                OnNengLiangDown();
            }
            else if (LastBtn == 3)
            {
                OnGuangXueDown();
            }
            else if (LastBtn == 4)
            {
                OnDianXueDown();
            }
            else if (LastBtn == 5)
            {
                OnShengXianXiangDown();
            }

            if (remNum.Count > 12)
            {
                bool isFind = false;
                int labNum = Phy_Velverio_Labs.SceneNameToIndex(Phy_Velverio_Labs.currentScene) + 1;
                int labOrder = 0;
                for (int n = 0; n < remNum.Count; n++)
                {
                    if (labNum >= remNum[n])
                    {
                        labOrder++;
                    }
                    if (labNum == remNum[n])
                    {
                        isFind = true;
                    }
                }
                if (isFind)
                {
                    int rowCount = remNum.Count / col;
                    if (remNum.Count % col > 0)
                    {
                        rowCount++;
                    }
                    int colIndex = labOrder % col;
                    int rowIndex = labOrder / col;
                    if (colIndex > 0)
                    {
                        rowIndex++;
                    }
                    if (rowCount - rowIndex >= 3)
                    {
                        Pic_sliderNum = 1f - 1f / (rowCount - 3) * (rowIndex - 1);
                    }
                    else
                    {
                        Pic_sliderNum = 0.001f;
                    }
                }
                else
                {
                    Pic_sliderNum = 1f;
                }
            }
            else
            {
                Pic_sliderNum = 1f;
            }
            gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = Pic_sliderNum;
            StartCoroutine(ChangeValue());
        }
        else if (i == 1)
        {
            PanelCenter[0].SetActive(true);
            Btn[0].SetActive(true);
            PanelCenter[1].SetActive(false);
            Btn[1].SetActive(false);
            seachInput_Pic.gameObject.SetActive(false);
            InputText.text = seachInput_Pic.text;
        }
    }

    private IEnumerator ChangeValue()
    {
        yield return null;
        gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = Pic_sliderNum;
    }

    //更新笔记，根据右边笔记内容类型显示
    public void RefreshNotes()
    {
        scv.value = 1;
        string canvasHomeStr;
        if (Resources.Load("Phy_Note/" + Phy_Velverio_Labs.currentScene + "_Note" + Lab3D.languageStr) != null)
        {
            canvasHomeStr = Resources.Load("Phy_Note/" + Phy_Velverio_Labs.currentScene + "_Note" + Lab3D.languageStr).ToString();
        }
        else
        {
            canvasHomeStr = Resources.Load("Phy_Note/" + Phy_Velverio_Labs.currentScene + "_Note").ToString();
        }
        string labName = Phy_Velverio_Labs.strLabName[Phy_Velverio_Labs.SceneNameToIndex(Phy_Velverio_Labs.currentScene)];
        gmeBigLabName.GetComponent<Text>().text = Lab3D.languagesDic[labName.Substring(3, labName.Length - 3)];
        gmeRawImageLab.GetComponent<RawImage>().texture = Resources.Load("Phy_Img/ImgDefault/" + Phy_Velverio_Labs.currentScene) as Texture;

        //去掉多余字符
        int badCode = canvasHomeStr.IndexOf("\r");
        while (badCode != -1)
        {
            canvasHomeStr = canvasHomeStr.Substring(0, badCode) + canvasHomeStr.Substring(badCode + 1, canvasHomeStr.Length - badCode - 1);
            badCode = canvasHomeStr.IndexOf("\r");
        }
        badCode = canvasHomeStr.IndexOf("\t");
        while (badCode != -1)
        {
            canvasHomeStr = canvasHomeStr.Substring(0, badCode) + canvasHomeStr.Substring(badCode + 1, canvasHomeStr.Length - badCode - 1);
            badCode = canvasHomeStr.IndexOf("\t");
        }

        int start, end;

        //实验简介
        start = canvasHomeStr.IndexOf("“" + Lab3D.languageSYJJJudgeStr + "”");
        end = canvasHomeStr.IndexOf("“" + Lab3D.languageSYJJJudgeStr + "”" + " AND");
        if (start != -1)
        {
            strJianJie = "<color=#FF9900FF> " + Lab3D.languageSYJJStr + " </color>" + canvasHomeStr.Substring(start + 9 + Lab3D.languageSYJJJudgeStr.Length, end - start - 10 - Lab3D.languageSYJJJudgeStr.Length);
        }
        else
        {
            start = canvasHomeStr.IndexOf("XML_SYJJ:");
            end = canvasHomeStr.IndexOf("XML_SYMD:");
            strJianJie = "<color=#FF9900FF> 实验简介 </color>" + canvasHomeStr.Substring(start + 13, end - start - 14);
        }

        //目的
        start = canvasHomeStr.IndexOf("“" + Lab3D.languageSYMDJudgeStr + "”");
        end = canvasHomeStr.IndexOf("“" + Lab3D.languageSYMDJudgeStr + "”" + " AND");
        if (start != -1)
        {
            strMuDi = "<color=#FF9900FF> " + Lab3D.languageSYMDStr + " </color>" + canvasHomeStr.Substring(start + 9 + Lab3D.languageSYMDJudgeStr.Length, end - start - 10 - Lab3D.languageSYMDJudgeStr.Length);
        }
        else
        {
            start = canvasHomeStr.IndexOf("XML_SYMD:");
            end = canvasHomeStr.IndexOf("XML_SYQC:");
            strMuDi = "<color=#FF9900FF> 实验目的 </color>" + canvasHomeStr.Substring(start + 13, end - start - 14);
        }

        //器材
        start = canvasHomeStr.IndexOf("“" + Lab3D.languageSYQCJudgeStr + "”");
        end = canvasHomeStr.IndexOf("“" + Lab3D.languageSYQCJudgeStr + "”" + " AND");
        if (start != -1)
        {
            strQiCai = "<color=#FF9900FF> " + Lab3D.languageSYQCStr + " </color>" + canvasHomeStr.Substring(start + 9 + Lab3D.languageSYQCJudgeStr.Length, end - start - 10 - Lab3D.languageSYQCJudgeStr.Length);
        }
        else
        {
            start = canvasHomeStr.IndexOf("XML_SYQC:");
            end = canvasHomeStr.IndexOf("XML_SYBZ:");
            strQiCai = "<color=#FF9900FF> 实验器材 </color>" + canvasHomeStr.Substring(start + 13, end - start - 14);
        }

        //步骤
        start = canvasHomeStr.IndexOf("“" + Lab3D.languageSYBZJudgeStr + "”");
        end = canvasHomeStr.IndexOf("“" + Lab3D.languageSYBZJudgeStr + "”" + " AND");
        if (start != -1)
        {
            strBuZhou = "<color=#FF9900FF> " + Lab3D.languageSYBZStr + " </color>" + canvasHomeStr.Substring(start + 9 + Lab3D.languageSYBZJudgeStr.Length, end - start - 10 - Lab3D.languageSYBZJudgeStr.Length);
        }
        else
        {
            start = canvasHomeStr.IndexOf("XML_SYBZ:");
            end = canvasHomeStr.IndexOf("XML_SYJL:");
            strBuZhou = "<color=#FF9900FF> 实验步骤 </color>" + canvasHomeStr.Substring(start + 13, end - start - 14);
        }

        //结论
        start = canvasHomeStr.IndexOf("“" + Lab3D.languageSYJLJudgeStr + "”");
        end = canvasHomeStr.IndexOf("“" + Lab3D.languageSYJLJudgeStr + "”" + " AND");
        if (start != -1)
        {
            strJieLun = "<color=#FF9900FF> " + Lab3D.languageSYJLStr + " </color>" + canvasHomeStr.Substring(start + 9 + Lab3D.languageSYJLJudgeStr.Length, end - start - 10 - Lab3D.languageSYJLJudgeStr.Length);
        }
        else
        {
            start = canvasHomeStr.IndexOf("XML_SYJL:");
            end = canvasHomeStr.IndexOf("XML_YYYL:");
            strJieLun = "<color=#FF9900FF> 实验结论 </color>" + canvasHomeStr.Substring(start + 13, end - start - 14);
        }

        //原理
        start = canvasHomeStr.IndexOf("“" + Lab3D.languageSYYLJudgeStr + "”");
        end = canvasHomeStr.IndexOf("“" + Lab3D.languageSYYLJudgeStr + "”" + " AND");
        if (start != -1)
        {
            strYuanLi = "<color=#FF9900FF> " + Lab3D.languageSYYLStr + " </color>" + canvasHomeStr.Substring(start + 9 + Lab3D.languageSYYLJudgeStr.Length, end - start - 10 - Lab3D.languageSYYLJudgeStr.Length);
        }
        else
        {
            start = canvasHomeStr.IndexOf("XML_YYYL:");
            end = canvasHomeStr.IndexOf("XML_END:");
            strYuanLi = "<color=#FF9900FF> 实验原理 </color>" + canvasHomeStr.Substring(start + 13, end - start - 14);
        }

        if (strCurrentNoteType == "实验简介")
        {
            gmeTextNote.GetComponent<Text>().text = strJianJie;
        }
        else if (strCurrentNoteType == "目的")
        {
            gmeTextNote.GetComponent<Text>().text = strMuDi;
        }
        else if (strCurrentNoteType == "器材")
        {
            gmeTextNote.GetComponent<Text>().text = strQiCai;
        }
        else if (strCurrentNoteType == "步骤")
        {
            gmeTextNote.GetComponent<Text>().text = strBuZhou;
        }
        else if (strCurrentNoteType == "结论")
        {
            gmeTextNote.GetComponent<Text>().text = strJieLun;
        }
        else if (strCurrentNoteType == "原理")
        {
            gmeTextNote.GetComponent<Text>().text = strYuanLi;
        }

        gmeContentNote.GetComponent<RectTransform>().sizeDelta = new Vector2(0, gmeTextNote.GetComponent<Text>().preferredHeight / 2f + 5);
    }
    
    public void OnJianJieDown()
    {
        ColorBlock cb;

        strCurrentNoteType = "实验简介";
        RefreshNotes();
        AllNoteTypeInitColor();
        cb = gmeButtonJianJie.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonJianJie.GetComponent<Button>().colors = cb;
    }

    public void OnJianJieEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonJianJie, "showFont").GetComponent<Text>().color = Color.white;
    }

    public void OnJianJieExit()
    {
        GameObject font;
        font = Lab3D.GetChildGameObjectStartsWith(gmeButtonJianJie, "showFont");
        if (strCurrentNoteType != "实验简介")
        {
            font.GetComponent<Text>().color = new Color(154 / 255.0f, 154 / 255.0f, 154 / 255.0f);
        }

    }
    public void OnMuDiDown()
    {
        ColorBlock cb;

        strCurrentNoteType = "目的";
        RefreshNotes();
        AllNoteTypeInitColor();
        cb = gmeButtonMuDi.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonMuDi.GetComponent<Button>().colors = cb;
    }

    public void OnMuDiEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonMuDi, "showFont").GetComponent<Text>().color = Color.white;

    }

    public void OnMuDiExit()
    {
        GameObject font;
        font = Lab3D.GetChildGameObjectStartsWith(gmeButtonMuDi, "showFont");
        if (strCurrentNoteType != "目的")
        {
            font.GetComponent<Text>().color = new Color(154 / 255.0f, 154 / 255.0f, 154 / 255.0f);
        }
    }

    public void OnQiCaiDown()
    {
        ColorBlock cb;

        strCurrentNoteType = "器材";
        RefreshNotes();
        AllNoteTypeInitColor();
        cb = gmeButtonQiCai.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonQiCai.GetComponent<Button>().colors = cb;
    }
    public void OnQiCaiEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonQiCai, "showFont").GetComponent<Text>().color = Color.white;
    }
    public void OnQiCaiExit()
    {
        GameObject font;
        font = Lab3D.GetChildGameObjectStartsWith(gmeButtonQiCai, "showFont");
        if (strCurrentNoteType != "器材")
        {
            font.GetComponent<Text>().color = new Color(154 / 255.0f, 154 / 255.0f, 154 / 255.0f);
        }
    }
    public void OnBuZhouDown()
    {
        ColorBlock cb;

        strCurrentNoteType = "步骤";
        RefreshNotes();
        AllNoteTypeInitColor();
        cb = gmeButtonBuZhou.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonBuZhou.GetComponent<Button>().colors = cb;
    }
    public void OnBuZhouEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonBuZhou, "showFont").GetComponent<Text>().color = Color.white;
    }

    public void OnBuZhouExit()
    {
        GameObject font;
        font = Lab3D.GetChildGameObjectStartsWith(gmeButtonBuZhou, "showFont");
        if (strCurrentNoteType != "步骤")
        {
            font.GetComponent<Text>().color = new Color(154 / 255.0f, 154 / 255.0f, 154 / 255.0f);
        }
    }

    public void OnJieLunDown()
    {
        ColorBlock cb;

        strCurrentNoteType = "结论";
        RefreshNotes();
        AllNoteTypeInitColor();
        cb = gmeButtonJieLun.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonJieLun.GetComponent<Button>().colors = cb;
    }

    public void OnJieLunEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonJieLun, "showFont").GetComponent<Text>().color = Color.white;
    }

    public void OnJieLunExit()
    {
        GameObject font;
        font = Lab3D.GetChildGameObjectStartsWith(gmeButtonJieLun, "showFont");
        if (strCurrentNoteType != "结论")
        {
            font.GetComponent<Text>().color = new Color(154 / 255.0f, 154 / 255.0f, 154 / 255.0f);

        }
    }

    public void OnYuanLiDown()
    {
        ColorBlock cb;

        strCurrentNoteType = "原理";
        RefreshNotes();
        AllNoteTypeInitColor();
        cb = gmeButtonYuanLi.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonYuanLi.GetComponent<Button>().colors = cb;
    }

    public void OnYuanLiEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonYuanLi, "showFont").GetComponent<Text>().color = Color.white;
    }

    public void OnYuanLiExit()
    {
        GameObject font;
        font = Lab3D.GetChildGameObjectStartsWith(gmeButtonYuanLi, "showFont");
        if (strCurrentNoteType != "原理")
        {
            font.GetComponent<Text>().color = new Color(154 / 255.0f, 154 / 255.0f, 154 / 255.0f);
        }

    }

    public void OnButtonRunDown()
    {
        if (Phy_Velverio_Labs.currentScene != "")
        {
            if (isClickRunButton == false)
            {
                isClickRunButton = true;
                for (int i = 0; i < Phy_Velverio_Labs.labCount; i++)
                {
                    if (Phy_Velverio_Labs.strUnityNO[i] == Phy_Velverio_Labs.currentScene)
                    {
                        if (!Phy_Velverio_Labs.isDemo[i])
                        {
                            return;
                        }
                    }
                }
                Lab3D.Init();
                Lab3D.isCanvasHomeTongBu = false;
                slidrValue.gameObject.SetActive(true);
                StartCoroutine(StartLoading());
            }
        }
    }

    private IEnumerator StartLoading()
    {
        op = SceneManager.LoadSceneAsync(Phy_Velverio_Labs.currentScene);
        op.allowSceneActivation = false;

        while (op.progress < 0.9f)
        {
            toProgress = op.progress * 100;
            while (displayProgress < toProgress)
            {
                displayProgress += Time.deltaTime * 100;
                showPercent(displayProgress);
                yield return new WaitForEndOfFrame();
            }
            yield return null;
        }

        toProgress = 100;
        while (displayProgress < toProgress)
        {
            displayProgress += Time.deltaTime * 2000;
            showPercent(displayProgress);
            yield return new WaitForEndOfFrame();
        }
        op.allowSceneActivation = true;
        yield return op;
    }

    private void showPercent(float f)
    {
        slidrValue.gameObject.SetActive(true);
        slidrValue.value = displayProgress * 0.01f;
        if (displayProgress > 100)
        {
            displayProgress = 100;
        }
        textValue.text = Lab3D.languagesDic["Loading"] + "...   " + displayProgress.ToString("f2") + "%";
    }

    public void OnArrowLeftDown()
    {
        OnJianJieEnter();
        OnJianJieDown();
        int curIndex = Phy_Velverio_Labs.SceneNameToIndex(Phy_Velverio_Labs.currentScene);
        gmeArrowRight.GetComponent<Button>().interactable = true;
        if (curIndex == -1)
        {
            Debug.LogError("当前不存在场景");
            return;
        }
        int nextIndex = curIndex - 1;
        while (nextIndex >= 0)
        {
            //判断一级知识点
            if (Phy_Velverio_Labs.strLabNode[nextIndex].StartsWith("//" + Phy_Velverio_Labs.currentNode))
            {
                Phy_Velverio_Labs.currentScene = Phy_Velverio_Labs.strUnityNO[nextIndex];
                RefreshNotes();
                return;
            }
            nextIndex--;
        }
        gmeArrowLeft.GetComponent<Button>().interactable = false;
    }

    public void OnArrowLeftEnter()
    {
        ColorBlock cb;
        cb = gmeArrowLeft.GetComponent<Button>().colors;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeArrowLeft.GetComponent<Button>().colors = cb;
    }

    public void OnArrowLeftExit()
    {
        ColorBlock cb;
        cb = gmeArrowLeft.GetComponent<Button>().colors;
        cb.highlightedColor = cb.normalColor;
        gmeArrowLeft.GetComponent<Button>().colors = cb;
    }

    public void OnArrowRightDown()
    {
        OnJianJieEnter();
        OnJianJieDown();
        int curIndex = Phy_Velverio_Labs.SceneNameToIndex(Phy_Velverio_Labs.currentScene);
        gmeArrowLeft.GetComponent<Button>().interactable = true;
        if (curIndex == -1)
        {
            Debug.LogError("当前不存在场景");
            return;
        }
        int nextIndex = curIndex + 1;
        while (nextIndex < Phy_Velverio_Labs.labCount)
        {
            if (Phy_Velverio_Labs.strLabNode[nextIndex].StartsWith("//" + Phy_Velverio_Labs.currentNode))
            {
                Phy_Velverio_Labs.currentScene = Phy_Velverio_Labs.strUnityNO[nextIndex];
                RefreshNotes();
                return;
            }
            nextIndex++;
        }
        gmeArrowRight.GetComponent<Button>().interactable = false;
    }
    public void OnArrowRightEnter()
    {
        ColorBlock cb;
        cb = gmeArrowRight.GetComponent<Button>().colors;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeArrowRight.GetComponent<Button>().colors = cb;

    }

    public void OnArrowRightExit()
    {
        ColorBlock cb;
        cb = gmeArrowRight.GetComponent<Button>().colors;
        cb.highlightedColor = cb.normalColor;
        gmeArrowRight.GetComponent<Button>().colors = cb;
    }

    private void OnApplicationQuit()
    {
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(1600, 900, false);
    }
    public void OnButtonCloseDown()
    {
#if UNITY_EDITOR
        UnityEditor.EditorApplication.isPlaying = false;
        return;
#endif
        Application.ExternalCall("function(){window.open('')}", "");
        Application.Quit();
        Application.Quit();
    }
    //关闭另外的程序
    public void BackUPChoose()
    {
        string szClassName = "P3E";
        var path = Application.dataPath;
        var wdend = path.LastIndexOf("Data");
        var pcc = System.Diagnostics.Process.GetProcessesByName(szClassName);
        for (var bx = 0; bx < pcc.Length; ++bx)
        {
            pcc[bx].CloseMainWindow();
        }
        System.Diagnostics.Process.Start(path.Substring(0, wdend) + "/" + szClassName + ".exe");
    }

    public void ChangeLanguage()
    {
        Lab3D.languageSYYLStr = Lab3D.languagesDic["YLJL"];
        Lab3D.languageSYBZStr = Lab3D.languagesDic["BZJL"];
        Lab3D.languageSYJLStr = Lab3D.languagesDic["SJCL"];
        Lab3D.languageSYJLJudgeStr = Lab3D.languagesDic["SYCLNRPD"];
        Lab3D.languageSYBZJudgeStr = Lab3D.languagesDic["SYBZNRPD"];
        Lab3D.languageSYYLJudgeStr = Lab3D.languagesDic["SYYLNRPD"];
        Lab3D.languageSYQCJudgeStr = Lab3D.languagesDic["SYQCNRPD"];
        Lab3D.languageSYMDJudgeStr = Lab3D.languagesDic["SYMDNRPD"];
        Lab3D.languageSYJJJudgeStr = Lab3D.languagesDic["SYJJNRPD"];
        Lab3D.languageSYJJStr = Lab3D.languagesDic["SYJJ"];
        Lab3D.languageSYMDStr = Lab3D.languagesDic["SYMD"];
        Lab3D.languageSYQCStr = Lab3D.languagesDic["SYQC"];
    }
}
