/*
 * Drives the scene's buttons. xiao shows both xiaodao objects and two more buttons, hides XiaoBtn,
 * sets gz.isFlash and destroys both objects a second later. ShowViewClick toggles view, Again
 * reloads the scene, and ChangeLanguage fills the texts from Lab3D.languagesDic.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class phy_velverio_076 : MonoBehaviour {

    public GameObject btn;
    public GameObject XiaoBtn;
    public GameObject showBtn;
    public GameObject xiaodaoleft;
    public GameObject xiaodaoright;
    public fenzijianyouyingli gz;
    public bool isShow;
    public UnityEngine.UI.Text text;
    string strLanguage1;
    string strLanguage2;
    public GameObject view;

    //三个需要语言更改的文本
    public UnityEngine.UI.Text txtBtnReset;//“重新开始”按钮文本
    public UnityEngine.UI.Text txtXiao;//“销毁”文本，即“销毁”按钮上的文本
    public UnityEngine.UI.Text txtBtnJiYa;//“还原底盖”按钮上的文本
    string txtBtnJiYaKey, txtXiaoKey;

    void Start () {
        isShow = false;
        ChangeLanguage();
    }
    public void xiao()
    {
        xiaodaoleft.SetActive(true);
        xiaodaoright.SetActive(true);

        btn.SetActive(true);
        showBtn.SetActive(true);
        XiaoBtn.gameObject.SetActive(false);
        gz.isFlash = true;
        Destroy(xiaodaoright,1);
        Destroy(xiaodaoleft,1);
    }
    public void ShowViewClick()
    {
        if (isShow==true)
        {
            isShow = false;
            // The label holds strLanguage2 while the view is shown and strLanguage1 while it is
            // hidden, which matches Start's state.
            text.text = strLanguage1;
        }
        else
        {
            isShow = true;
            text.text = strLanguage2;
        }
        view.SetActive(isShow);
    }

    public void Again()
    {
        // labObjs is reached through the Lab3D class, so it outlives the reload; clearing it drops
        // entries for destroyed objects before the reloaded ones register in Awake.
        Lab3D.labObjs.Clear();
        iTween.Stop();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    //更改语言
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        strLanguage2 = Lab3D.languagesDic["仪器视图"];
        strLanguage1 = Lab3D.languagesDic["关闭仪器视图"];

        text.text = strLanguage1;

        txtBtnReset.text = Lab3D.languagesDic["重新开始"];

        //解决运行时语言显示不正常问题

        if (txtBtnJiYaKey == null)
        {
            // On the first call the editor-set texts are saved as lookup keys, since afterwards
            // the texts hold translated strings that could not be looked up again.
            txtBtnJiYaKey = txtBtnJiYa.text;
            txtXiaoKey = txtXiao.text;
        }
        txtBtnJiYa.text = Lab3D.languagesDic[txtBtnJiYaKey];
        txtXiao.text = Lab3D.languagesDic[txtXiaoKey];
    }
}
