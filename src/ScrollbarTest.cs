/*
 * Every frame it reads Bly_Gao_Labs.currentNode and, for six exact node names, recomputes two
 * bounds from the scroll panel's width. Valeft becomes half that width and Varight the width minus
 * 504. For any other name, both keep their previous values.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollbarTest : MonoBehaviour
{
    public Scrollbar tmpScrollbar;//滚动条
    public GameObject gmePanelQJXButtons;//滚动窗口

    private float scrollCurrentValueQJX;//滚动值
    private float Valeft;
    private float Varight;


    private RectTransform tmpRT;

    void Start()
    {
        // Cached once here, so gmePanelQJXButtons must be assigned before Start and keep the same
        // RectTransform.
        tmpRT = gmePanelQJXButtons.GetComponent<RectTransform>();
    }

    void Update()
    {
        if (Bly_Gao_Labs.currentNode == "1 实验现象")
        {
            // For a panel 1200 wide: Valeft = 600, Varight = 1200 − 504 = 696.
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            Varight = tmpRT.sizeDelta.x - 504;

        }
        else if (Bly_Gao_Labs.currentNode == "2 操作过程")
        {
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            Varight = tmpRT.sizeDelta.x - 504;
        }
        else if (Bly_Gao_Labs.currentNode == "3 实验原理")
        {
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            Varight = tmpRT.sizeDelta.x - 504;

        }
        else if (Bly_Gao_Labs.currentNode == "4 范例演示")
        {
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            Varight = tmpRT.sizeDelta.x - 504;
        }
        else if (Bly_Gao_Labs.currentNode == "5 Lab数据")
        {
            // This node sets only Valeft, so Varight keeps whatever the last matched node left.
            Valeft = tmpRT.sizeDelta.x * 0.5f;
        }
        else if (Bly_Gao_Labs.currentNode == "6 其他")
        {
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            Varight = tmpRT.sizeDelta.x - 504;
        }
    }

}
