/*
 * Lays out a part's callout: a leader line (child 1) leaves at an angle, and the text (child 2)
 * sits on an underline (child 3) at the line's end. Start chooses the angle and length from the
 * object's name prefix and places the children once. Update keeps the text's rotation matched to
 * the object's. At least four children are required, in that order.
 */
using UnityEngine;
using UnityEngine.UI;

public class S_PartName : MonoBehaviour {
    public float Angle, distance;
    RectTransform Imagerct, Image1rct;

    private void Start()
    {
        // These defaults overwrite Inspector values. They remain only if no prefix below matches,
        // and when several prefixes match, the last one wins.
        Angle = 30;
        distance = 60;
        Imagerct = transform.GetChild(1).GetComponent<RectTransform>();
        Image1rct = transform.GetChild(3).GetComponent<RectTransform>();
        ControlSingleAngle("武器说明名字2绿", 30, 100);
        ControlSingleAngle("武器说明名字1橙", 15, 60);
        ControlSingleAngle("武器说明名字6黄色", -25, 80);
        ControlSingleAngle("武器说明名字4蓝", -15, 60);
        ControlSingleAngle("武器说明名字3紫", 15, 50);
        ControlSingleAngle("武器说明名字0红", 30, 80);
        ControlSingleAngle("武器说明名字5藏青", 40, 60);
        float angle = Mathf.Deg2Rad * Angle;
        transform.GetChild(3).GetComponent<RectTransform>().sizeDelta = new Vector2(transform.GetChild(2).GetComponent<Text>().preferredWidth + 2, 0.3f);
        // With Angle 30 and distance 60, the line ends at (51.96, 30). The underline's centre
        // shifts right by half its width, so its left edge starts at that point.
        Image1rct.anchoredPosition = new Vector2(distance * Mathf.Cos(angle) + Image1rct.sizeDelta.x / 2, distance * Mathf.Sin(angle));
        transform.GetChild(2).GetComponent<RectTransform>().anchoredPosition = transform.GetChild(3).GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 7);
        Imagerct.anchoredPosition = new Vector2(distance * Mathf.Cos(angle) / 2, Image1rct.anchoredPosition.y / 2);
        transform.GetChild(1).GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, Angle);
        transform.GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(distance, 0.4f);
    }

    void Update()
    {
        transform.GetChild(2).GetComponent<RectTransform>().localEulerAngles = transform.localEulerAngles;
    }

    void ControlSingleAngle(string _name, float _angle, float _distance)
    {
        if (transform.name.StartsWith(_name))
        {
            GetComponent<S_PartName>().Angle = _angle;
            GetComponent<S_PartName>().distance = _distance;
        }
    }
}
