/*
 * Sets up the scene camera and localized text on start, then runs a small physics demo each frame.
 * xq is held at dot2 until JianDao reaches dot3, either by being dragged while on layer 8 or by
 * being sent there by buttonclick1. At that point xq's Rigidbody is released to fall. buttonclick2
 * spawns a new xq from Pre_XiaoQiu and holds it again, but only after a cut. The flags b,
 * IsJianDuan and isBtnDown are shared between Update and the buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class panduanzhonglidefangxiang : MonoBehaviour
{
    public GameObject QiuBtn;
    public GameObject Pre_XiaoQiu;
    public GameObject xq;
    public Transform dot1;
    public Transform dot2;
    public Transform dot3;
    public Transform ln;
    public Transform zz;
    public Slider sd;
    public GameObject JianDao;
    public GameObject jiandao_kai;
    public GameObject jiandao_bi;
    bool b;
    bool IsChangePhy;
    public bool IsJianDuan;
    bool isResetJianDaoPos;
    bool isFirstTip;
    bool isBtnDown;
    public Text txtJianDuan;
    public Text txtBangDing;
    public Text txtBtnReset;
    public string strWords1;

    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.80f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(50 / 255f, 50 / 255f, 50 / 255f, 1);
        Lab3D.currentSceneName = Lab3DTool.EncryptLanguage.GetLanguages(21598);
        Lab3D.currentSceneTitleName = Lab3DTool.EncryptLanguage.GetLanguages(53504);
        Lab3D.currentSceneNotesName = Lab3DTool.EncryptLanguage.GetLanguages(53522);
        Lab3D.titleNamePY = Lab3DTool.EncryptLanguage.GetLanguages(53608);
        Lab3D.labScene.iniTCamrea(GameObject.Find(Lab3DTool.EncryptLanguage.GetLanguages(570)).GetComponent<Camera>(), 1);

        // Saved before any interaction so Update can move JianDao back to this start position
        // after each cut.
        vecJianDao = JianDao.transform.position;
        ChangeLanguage();
    }
    void Update()
    {
        // Gravity is set to -4.9 only once, on the first frame the looked-up object exists;
        // IsChangePhy stops the search from repeating.
        if (!IsChangePhy)
        {
            if (UnityEngine.GameObject.Find(Lab3DTool.EncryptLanguage.GetLanguages(53626)) != null)
            {
                IsChangePhy = true;
                UnityEngine.Physics.gravity = new Vector3(0, -4.9f, 0);
            }
        }
        // When mouseState is 0, a JianDao left on layer 8 goes back to layer 0 and ShowLine.UseObj
        // is cleared.
        if (Lab3D.mouseState == 0)
        {
            if (JianDao.layer == 8)
            {
                JianDao.layer = 0;
                ShowLine.UseObj = null;
            }
        }
        // b makes this fire once per xq. isBtnDown lets a button-driven move count even though
        // JianDao is not on layer 8.
        if (Vector3.Distance(dot3.position, JianDao.transform.position) < 0.01f && !b && (JianDao.layer == 8 || isBtnDown))
        {
            b = true;
            isBtnDown = false;
            xq.GetComponent<Rigidbody>().isKinematic = false;
            xq.GetComponent<Rigidbody>().useGravity = true;
            jiandao_kai.SetActive(false);
            jiandao_bi.SetActive(true);
            IsJianDuan = true;
            isResetJianDaoPos = true;
            ShowLine.UseObj = null;
            JianDao.layer = 0;
            // After buttonclick1 has already detached the child, this lookup finds nothing, so the
            // child is not moved twice.
            if (xq.transform.Find(Lab3DTool.EncryptLanguage.GetLanguages(34382)) != null)
            {
                UnityEngine.GameObject go = xq.transform.Find(Lab3DTool.EncryptLanguage.GetLanguages(34382)).gameObject;
                go.transform.SetParent(null);
                go.transform.position = new Vector3(xq.transform.position.x, -0.08f, 0);
            }
        }
        else
        {
            // Frames after the cut fall here because b stays true, so the closed model shows for
            // only one frame.
            jiandao_kai.SetActive(true);
            jiandao_bi.SetActive(false);
        }
        ln.position = dot1.position;
        if (!b)
        {
            // Before the cut, xq is forced onto dot2 every frame, which overrides any physics on
            // it.
            xq.transform.position = dot2.position;
        }
        // zz tilts by atan2(0.05, |dx + 0.025|) degrees, where dx is zz.x minus this object's x.
        // For example, dx = 0.025 gives atan2(0.05, 0.05) = 45°, and dx = -0.025 gives 90°.
        var XieJiao = UnityEngine.Mathf.Abs(zz.position.x - base.transform.position.x + 0.025f);
        XieJiao = Mathf.Atan2(0.05f, XieJiao) * Mathf.Rad2Deg;
        zz.rotation = Quaternion.Euler(0, 0, XieJiao);
        if (isResetJianDaoPos)
        {
            // Moves at most 0.01 units per frame. MoveTowards returns the target exactly once it
            // is within that step, so the equality test does end the reset.
            JianDao.transform.position = Vector3.MoveTowards(JianDao.transform.position, vecJianDao, 0.01f);
            if (JianDao.transform.position == vecJianDao)
            {
                isResetJianDaoPos = false;
            }
        }
        // The tip is shown once, on the first frame this object is on layer 8, and later hides it
        // after 5 seconds.
        if (!isFirstTip)
        {
            if (base.gameObject.layer == 8)
            {
                TiShiCtrl.instance.TiShiMessageSet(strWords1);
                StartCoroutine(later(5));
                isFirstTip = true;
            }
        }
    }


    //点推进杆
    public void buttonclick1()
    {
        // iTween brings JianDao to dot3 in 0.1 s. Update then sees isBtnDown and completes the
        // cut. The child here is detached right away, before JianDao arrives.
        if (IsJianDuan == false)
        {
            IsJianDuan = true;
            isBtnDown = true;
            xq.GetComponent<Rigidbody>().isKinematic = false;
            xq.GetComponent<Rigidbody>().useGravity = true;
            iTween.MoveTo(JianDao, dot3.position, 0.1f);
            UnityEngine.GameObject go = xq.transform.Find(Lab3DTool.EncryptLanguage.GetLanguages(34382)).gameObject;
            go.transform.SetParent(null);
            go.transform.position = new Vector3(xq.transform.position.x, -0.08f, 0);
        }
        if (!isFirstTip)
        {
            TiShiCtrl.instance.TiShiMessageSet(strWords1);
            StartCoroutine(later(5));
            isFirstTip = true;
        }
    }
    //显示气球PRE
    public void buttonclick2()
    {
        // This works only after a cut. Resetting b and making the new Rigidbody kinematic puts the
        // new xq back under Update's dot2 pinning.
        if (IsJianDuan)
        {
            IsJianDuan = false;
            xq = Instantiate(Pre_XiaoQiu, dot2.position, Quaternion.identity);
            xq.transform.Find(Lab3DTool.EncryptLanguage.GetLanguages(34382)).gameObject.SetActive(true);
            ln.localScale = new Vector3(ln.localScale.x, 0.06f, ln.localScale.z);
            b = false;
            xq.GetComponent<Rigidbody>().isKinematic = true;
            xq.GetComponent<Rigidbody>().useGravity = false;
        }
    }
    IEnumerator later(float second)
    {
        yield return new WaitForSeconds(second);
        TiShiCtrl.instance.SetGmeMessageFalse();
    }

    public void Again()
    {
        // Reloading the active scene rebuilds all objects and resets every field of this script.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void ChangeLanguage()
    {
        // Loads the current scene's language table so the lookups below can find their entries.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        txtBangDing.text = Lab3D.languagesDic[Lab3DTool.EncryptLanguage.GetLanguages(53654)];
        txtJianDuan.text = Lab3D.languagesDic[Lab3DTool.EncryptLanguage.GetLanguages(53666)];
        txtBtnReset.text = Lab3D.languagesDic[Lab3DTool.EncryptLanguage.GetLanguages(33746)];
        strWords1 = Lab3D.languagesDic[Lab3DTool.EncryptLanguage.GetLanguages(53678)];
    }
}
