/*
 * Lets UI toggles show or hide three scene objects, and closes its own panel by moving it out of
 * view. The objects are found when the mouse enters, so the toggle handlers need that lookup to
 * have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ZheFanYanshiqi_Setting_S : MonoBehaviour
{
    // Lab3Dのオブジェクト
    private GameObject ZheSheFanSheYanShiQi;

    private GameObject BanYuanBoLi;

    private GameObject PinMianJing;

    private GameObject AoTuJing;

    // UI関係
    public Toggle PMJ_toggle; public Toggle ATJ_toggle;

    // Use this for initialization
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {

    }

    public void OnMouseEnter()
    {
        // Looked up again on every mouse enter, and the two child lookups below search under it.
        ZheSheFanSheYanShiQi = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17310));
        PinMianJing = Lab3D.GetChildGameObjectStartsWith(ZheSheFanSheYanShiQi, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17374));
        // Looked up only while the field is still null, so once found it is kept across later
        // mouse enters.
        if (BanYuanBoLi == null) BanYuanBoLi = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17290));
        AoTuJing = Lab3D.GetChildGameObjectStartsWith(ZheSheFanSheYanShiQi, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17354));
    }

    public void YBLToggle(bool OnOff_0)
    {
        // Throws if OnMouseEnter has not yet set this field.
        BanYuanBoLi.SetActive(OnOff_0);
    }

    public void PMJToggle(bool OnOff_1)
    {
        PinMianJing.SetActive(OnOff_1);
    }

    public void AUJToggle(bool OnOff_2)
    {
        AoTuJing.SetActive(OnOff_2);
    }

    //UIを非表示
    public void OnClickClose()
    {
        // Hides the panel by moving it to (1000, 1000) and leaves it active.
        this.gameObject.transform.position = new Vector2(1000f, 1000f);
    }
}
