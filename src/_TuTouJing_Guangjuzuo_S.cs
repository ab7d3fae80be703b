/*
 * Models a lens on a bench. Each frame it takes P, the distance from ZhuTai to TuTouJin, and P_,
 * the distance from TuTouJin to GuangPing. It shows both as text, then compares P * 100 with F to
 * choose which image object (HuoMiao or XuHuoMiao) is shown, its scale, and which render texture
 * TextureCam fills. Awake caches the UI texts, hides the helper cameras, renames the root and adds
 * six movement entries to the shared Lab3D.tranCtrls list. Update ends by giving a camera and the
 * BiaoChi marker to whichever object sits on the "GaoDianLiang" layer.
 */
using UnityEngine;
using UnityEngine.UI;

public class _TuTouJing_Guangjuzuo_S : MonoBehaviour
{
    public GameObject ZhuTai;
    public GameObject LaZhu;
    public GameObject Xin;
    public GameObject TuTouJin;
    public GameObject FanDaJing;
    public GameObject GuangPing;
    public GameObject Ping;
    public GameObject HuoMiao;
    public GameObject XuHuoMiao;
    public GameObject TuTouJin_Cam;
    public GameObject ZhuTai_Cam;
    public GameObject GuangPing_Cam;
    public GameObject Fire_top;
    public GameObject Fire_end;
    public Material HuoMiaoShade;

    public RenderTexture HuoMiaoTexture;
    public RenderTexture XuHuoMiaoTxt;

    public Material HuoMiaoMat;
    public Camera TextureCam;

    GameObject TuTouJin_UI;

    Text WuJu;
    Text XiangJu;
    Text Xiang;
    Text XiangZhengDao;
    GameObject BiaoChi;
    // Focal length on the P * 100 scale; 2F = 24 is the 0.24 sharp-image point that JuLi uses below.
    float F = 12f;
    /// <summary>
    /// Both are recomputed at the start of each Update's distance step, so they hold no state
    /// between frames.
    /// </summary>
    float P;
    float P_;
    bool Texture = false;
    Ray Xin_ray; 
    Ray GL_top_ray;
    Ray GL_end_ray;
    RaycastHit Xin_hit;
    private void Awake()
    {
        TuTouJin_UI = GameObject.Find("_TuTouJin_Guangjuzuo_S/UIView/UI");
        TuTouJin_UI.transform.localPosition = new Vector3(-114.1f, 32.9f, 0f);
        BiaoChi = GameObject.Find("_TuTouJin_Guangjuzuo_S/BiaoChi");
        WuJu = GameObject.Find("_TuTouJin_Guangjuzuo_S/UIView/UI/WuJu").GetComponent<Text>();
        XiangJu = GameObject.Find("_TuTouJin_Guangjuzuo_S/UIView/UI/XiangJu").GetComponent<Text>();
        Xiang = GameObject.Find("_TuTouJin_Guangjuzuo_S/UIView/UI/Xiang").GetComponent<Text>();
        XiangZhengDao = GameObject.Find("_TuTouJin_Guangjuzuo_S/UIView/UI/XiangZhengDao").GetComponent<Text>();

        BiaoChi.SetActive(false);
        ZhuTai_Cam.SetActive(false);
        TuTouJin_Cam.SetActive(false);
        GuangPing_Cam.SetActive(false);
        HuoMiao.SetActive(false);

        // The shared counter Lab3D.ObjNameNO is read and then incremented, so each instance gets a
        // different suffix.
        base.gameObject.name = "Sun_" + Lab3D.ObjNameNO++;

        // The root is registered with isCheckMinMax false, so no min or max is set for it.
        Lab3D.TranslateControl Truf4 = new Lab3D.TranslateControl();
        Truf4.gameObject = base.gameObject;
        Truf4.type = 1;
        Truf4.isCheckMinMax = false;
        Truf4.position = Vector3.zero;
        Truf4.rotate = new Vector3(0f, 0f, 0f);
        Lab3D.tranCtrls.Add(Truf4);

        Lab3D.TranslateControl Truf2 = new Lab3D.TranslateControl();
        Truf2.gameObject = ZhuTai;
        Truf2.type = 1;
        Truf2.isCheckMinMax = true;
        Truf2.position = Vector3.zero;
        Truf2.rotate = new Vector3(0f, 0f, 0f);
        // The bounds differ only in x, from -2.743 to 2.747. GuangPing and TuTouJin below use the
        // same x range at slightly different heights.
        Truf2.min = new Vector3(-2.743f, 1.174f, 0f);
        Truf2.max = new Vector3(2.747f, 1.174f, 0f);
        Lab3D.tranCtrls.Add(Truf2);

        Lab3D.TranslateControl Truf3 = new Lab3D.TranslateControl();
        Truf3.gameObject = LaZhu;
        Truf3.type = 1;
        Truf3.isCheckMinMax = true;
        Truf3.position = Vector3.zero;
        Truf3.rotate = new Vector3(0f, 0f, 0f);
        // The LaZhu bounds differ only in z, from 0.01 to 0.86.
        Truf3.min = new Vector3(0f, 0f, 0.01f);
        Truf3.max = new Vector3(0f, 0f, 0.86f);
        Lab3D.tranCtrls.Add(Truf3);

        Lab3D.TranslateControl pingguang = new Lab3D.TranslateControl();
        pingguang.gameObject = GuangPing;
        pingguang.type = 1;
        pingguang.isCheckMinMax = true;
        pingguang.position = Vector3.zero;
        pingguang.rotate = new Vector3(0f, 0f, 0f);
        pingguang.min = new Vector3(-2.743f, 1.18f, 0f);
        pingguang.max = new Vector3(2.747f, 1.18f, 0f);
        Lab3D.tranCtrls.Add(pingguang);

        Lab3D.TranslateControl GuangPingBK = new Lab3D.TranslateControl();
        GuangPingBK.gameObject = Ping;
        GuangPingBK.type = 1;
        GuangPingBK.isCheckMinMax = true;
        GuangPingBK.position = Vector3.zero;
        // Ping and FanDaJing are registered with a 90 degree x rotation and bounds that vary only
        // in y.
        GuangPingBK.rotate = new Vector3(90f, 0f, 0f);
        GuangPingBK.min = new Vector3(0f, 0f, 0f);
        GuangPingBK.max = new Vector3(0f, 0.68f, 0f);
        Lab3D.tranCtrls.Add(GuangPingBK);

        Lab3D.TranslateControl Truf = new Lab3D.TranslateControl();
        Truf.gameObject = TuTouJin;
        Truf.type = 1;
        Truf.isCheckMinMax = true;
        Truf.position = Vector3.zero;
        Truf.rotate = new Vector3(0f, 0f, 0f);
        Truf.min = new Vector3(-2.743f, 1.1837f, 0f);
        Truf.max = new Vector3(2.747f, 1.1837f, 0f);
        Lab3D.tranCtrls.Add(Truf);

        Lab3D.TranslateControl TrufF = new Lab3D.TranslateControl();
        TrufF.gameObject = FanDaJing;
        TrufF.type = 1;
        TrufF.isCheckMinMax = true;
        TrufF.position = Vector3.zero;
        TrufF.rotate = new Vector3(90f, 0f, 0f);
        TrufF.min = new Vector3(0f, 0f, 0f);
        TrufF.max = new Vector3(0f, 0.9f, 0f);
        Lab3D.tranCtrls.Add(TrufF);
    }

    // Start is called before the first frame update
    void Start()
    {
        // The material keeps HuoMiaoTexture even when TextureCam later renders into XuHuoMiaoTxt.
        HuoMiaoMat.mainTexture = HuoMiaoTexture;
    }
    // Update is called once per frame
    void Update()
    {
        // The ray starts at Xin and points along its negative local x axis. Most branches below
        // set HuoMiao again in the same frame. This result stays only when P * 100 lies in the
        // narrow band branch, or in the gap from 12.1 up to 12.2 that no branch covers.
        Xin_ray = new Ray(Xin.transform.position, -Xin.transform.right);
        if (Physics.Raycast(Xin_ray, out Xin_hit))
        {
            if (Xin_hit.collider.gameObject.name == "Fire_Trigger_top")
            {
                HuoMiao.SetActive(true);
            }
            else
            {
                HuoMiao.SetActive(false);
            }
        }
        else
        {
            HuoMiao.SetActive(false);
        }

        // The added 0.001 keeps P above zero, so P_ / P below cannot divide by zero. Example:
        // objects 0.3 apart give P = 0.301, shown as WuJuZhi = 30.2.
        P = Vector3.Distance(ZhuTai.transform.position, TuTouJin.transform.position) + 0.001f;
        P_ = Vector3.Distance(TuTouJin.transform.position, GuangPing.transform.position) + 0.001f;
        // The extra 0.1 affects only the displayed text; every comparison uses P * 100 without it.
        float WuJuZhi = P * 100 + 0.1f;
        float XiangJuZhi = P_ * 100;
        WuJu.text = WuJuZhi.ToString("0.0000");
        XiangJu.text = XiangJuZhi.ToString("0.0000");

        // The branches split P * 100 into these ranges: above 24; 23.9 to 24; above 12.2 up to
        // 23.9; 12 to 12.1; below 12. From 12.1 up to 12.2, texts and textures keep last frame's
        // state.
        if (P * 100 > 2 * F)
        {
            HuoMiao.SetActive(true);
            XuHuoMiao.SetActive(false);
            Xiang.text = "齐";
            XiangZhengDao.text = "设置正确";
            TextureCam.targetTexture = HuoMiaoTexture;
            // The image is scaled by the ratio P_ / P. Example: P = 0.301 and P_ = 0.201 give a
            // scale of about 0.0801.
            HuoMiao.transform.localScale = new Vector3(P_ / P * 0.12f, P_ / P * 0.12f, P_ / P * 0.12f);
            // This reduces to 0.48 - P - P_, so it is zero when the two distances add up to 0.48.
            // With 0.301 and 0.201, JuLi = -0.022, and the alpha below becomes 0.44.
            float JuLi = 0.24f - P_ - (P - 0.24f);
            print("图腾光与光平距离 = " + JuLi);
            HuoMiaoShade.color = new Color(1f, 1f, 1f, Mathf.Abs(JuLi * 20));
        }
        else if (P * 100 >= 2 * F - 0.1f && P * 100 <= 2 * F + 0.1f)
        {
            Xiang.text = "齐";
            XiangZhengDao.text = "设置正确";
        }
        else if (P * 100 > F + 0.2f)
        {
            HuoMiao.SetActive(true);
            XuHuoMiao.SetActive(false);
            Xiang.text = "齐";
            XiangZhengDao.text = "设置正确";
            TextureCam.targetTexture = HuoMiaoTexture;
            HuoMiao.transform.localScale = new Vector3(P_ / P * 0.12f, P_ / P * 0.12f, P_ / P * 0.12f);
        }
        else if (P * 100 >= F && P * 100 <= F + 0.1f)
        {
            // Both images are hidden and the texts are cleared.
            HuoMiao.SetActive(false);
            XuHuoMiao.SetActive(false);
            Xiang.text = "";
            XiangZhengDao.text = "";
        }
        else if (P * 100 < F)
        {
            // TextureCam now renders into XuHuoMiaoTxt instead of HuoMiaoTexture.
            TextureCam.targetTexture = XuHuoMiaoTxt;
            HuoMiao.SetActive(false);
            XuHuoMiao.SetActive(true);
            Xiang.text = "齐";
            XiangZhengDao.text = "转角为半功率";
            // XuHuoMiao moves further toward negative x as P grows and is scaled by P / 0.4.
            // Example: P = 0.1 gives x = -0.85 and a scale of 0.25.
            float XuX = -0.45f - 4f * P;
            XuHuoMiao.transform.position = new Vector3(XuX, 0.38f, 0f);
            XuHuoMiao.transform.localScale = new Vector3(P / 0.4f , P / 0.4f  , P / 0.4f );
        }

        // The checks run in the order ZhuTai, TuTouJin, GuangPing. The first object found on the
        // layer returns early, so at most one of the three cameras is turned on.
        if (ZhuTai.layer == LayerMask.NameToLayer("GaoDianLiang"))
        {
            ZhuTai_Cam.SetActive(true);
            TuTouJin_Cam.SetActive(false);
            GuangPing_Cam.SetActive(false);
            BiaoChi.SetActive(true);
            // BiaoChi's position is set to the object's screen point moved 100 pixels right.
            Vector3 ZhuTaiPos = Camera.main.WorldToScreenPoint(ZhuTai.transform.position);
            BiaoChi.transform.position = new Vector2(ZhuTaiPos.x + 100, ZhuTaiPos.y);
            return;
        }

        if (TuTouJin.layer == LayerMask.NameToLayer("GaoDianLiang"))
        {
            ZhuTai_Cam.SetActive(false);
            TuTouJin_Cam.SetActive(true);
            GuangPing_Cam.SetActive(false);
            BiaoChi.SetActive(true);
            Vector3 TuTouJinPos = Camera.main.WorldToScreenPoint(TuTouJin.transform.position);
            BiaoChi.transform.position = new Vector2(TuTouJinPos.x + 100, TuTouJinPos.y);
            return;
        }

        if (GuangPing.layer == LayerMask.NameToLayer("GaoDianLiang"))
        {
            ZhuTai_Cam.SetActive(false);
            TuTouJin_Cam.SetActive(false);
            GuangPing_Cam.SetActive(true);
            BiaoChi.SetActive(true);
            Vector3 GuangPingPos = Camera.main.WorldToScreenPoint(GuangPing.transform.position);
            BiaoChi.transform.position = new Vector2(GuangPingPos.x + 100, GuangPingPos.y);
            return;
        }

        // Nothing is on the layer, so all three cameras and BiaoChi are hidden.
        ZhuTai_Cam.SetActive(false);
        TuTouJin_Cam.SetActive(false);
        GuangPing_Cam.SetActive(false);
        BiaoChi.SetActive(false);
    }
}
