/*
 * Fills a measured-value cell once both inputs of a table row are entered. The table root is three
 * parents up. Its children 1 and 2 hold the input columns and child 3 holds the results. The row
 * index is this field's parent name parsed as an int. The result is column 1 divided by 100, then
 * by column 2, shown with three decimals. UpdateCeLiangNum then tells phy_velverio_090 which row
 * comes next.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_velverio_090_OnEndEditor : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<InputField>().onEndEdit.AddListener(OnEndEditor);
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region 输入框失去焦点后触发
    public void OnEndEditor(string s)
    {
        if (s == "")
            return;

        // Nothing is written until this row's column 2 is filled. A row name that is not an
        // integer makes int.Parse throw.
        if (transform.parent.parent.parent.GetChild(2).GetChild(int.Parse(transform.parent.name)).GetChild(0).GetComponent<InputField>().text == "")
            return;

        if (gameObject.transform.parent.parent.name== "Debug1")
        {
            // Under Debug1, s is the divisor, so column 1 must also be filled. Example: column 1 =
            // 50 and s = 0.25 gives 50 / 100 / 0.25 = "2.000".
            if (transform.parent.parent.parent.GetChild(1).GetChild(int.Parse(transform.parent.name)).GetChild(0).GetComponent<InputField>().text != "")
            {
                //修改测量文本
                transform.parent.parent.parent.GetChild(3).GetChild(int.Parse(transform.parent.name)).
                    GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:0.000}",float.Parse(transform.parent.parent.parent.GetChild(1).GetChild(int.Parse(transform.parent.name)).GetChild(0).GetComponent<InputField>().text) / 100f / float.Parse(s));
                UpdateCeLiangNum();
            }
        }
        else
        {
            //修改测量文本
            transform.parent.parent.parent.GetChild(3).GetChild(int.Parse(transform.parent.name)).
                GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:0.000}", float.Parse(s) / 100f / float.Parse(transform.parent.parent.parent.GetChild(2).GetChild(int.Parse(transform.parent.name)).GetChild(0).GetComponent<InputField>().text));
            UpdateCeLiangNum();
        }
    }
    #endregion
    #region 更新测量数
    public void UpdateCeLiangNum()
    {
        int kk = 0;
        // Rows are scanned in order. With rows 0 and 1 filled and row 2 empty, the loop stops at
        // 2.
        for (int i = 0; i < transform.parent.parent.parent.GetChild(3).childCount; i++)
        {
            if (transform.parent.parent.parent.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text == "")
            {
                phy_velverio_090.instance.ceLiangNum = kk;
                break;
            }
            else kk = i + 1;
        }
        // kk is the row of the first empty result, or the row count when the table is full: the
        // next reading goes there, as phy_velverio_090 does.
        phy_velverio_090.instance.ceLiangNum = kk;
    }
    #endregion
}
