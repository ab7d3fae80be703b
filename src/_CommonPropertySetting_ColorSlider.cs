/*
 * Turns a 0–1 slider position into a color and an fBC value by linear interpolation between six
 * stops. fZSLBS is the fourth root of 589.3/fBC. The result tints the slider, is shown as text and
 * flags the parent property window.
 */
using UnityEngine;
using UnityEngine.UI;

public class _CommonPropertySetting_ColorSlider : MonoBehaviour {

    //对象属性设置YQSZ的父窗体
    public GameObject gmeParentCPS;

    //颜色滑块及参数数值显示
    public Text textBC_ZSLBS;
    Slider colorSlider;

    //颜色滑块得到的颜色值
    public Color color;
    //颜色滑块得到的颜色补偿参数BC和线性亮度变换比值参数ZSLBS
    public float fBC;
    public float fZSLBS;

    /// <summary>
    /// fValues must rise from 0 to 1; each index pairs a position with its color and fBC.
    /// </summary>
    float[] fValues = new float[6];
    Color[] colDots = new Color[6];
    float[] fBCs = new float[6];

    void Awake()
    {
        colorSlider = Lab3D.GetChildGameObjectByName(this.gameObject, "ColorSlider").GetComponent<Slider>();
        textBC_ZSLBS = Lab3D.GetChildGameObjectByName(this.gameObject, "TextBC_ZSLBS").GetComponent<Text>();
    }

    // Use this for initialization
    void Start()
    {
        fValues[0] = 0f;
        colDots[0] = new Color(255f / 255, 0, 255f / 255);
        fBCs[0] = 410f;

        fValues[1] = 0.185f;
        colDots[1] = new Color(0, 0, 255f / 255);
        fBCs[1] = 460f;

        fValues[2] = 0.3375f;
        colDots[2] = new Color(0, 255f / 255, 255f / 255);
        fBCs[2] = 510f;

        fValues[3] = 0.4525f;
        colDots[3] = new Color(0, 255f / 255, 0);
        fBCs[3] = 560f;

        fValues[4] = 0.635f;
        colDots[4] = new Color(255f / 255, 255f / 255, 0);
        fBCs[4] = 589.3f;

        fValues[5] = 1f;
        colDots[5] = new Color(255f / 255, 0, 0);
        fBCs[5] = 660f;

        // Runs once after the tables are filled so the first display matches the slider's starting
        // value.
        OnSliderChanged();
    }

    //颜色滑块值改变事件
    public void OnSliderChanged()
    {
        float f = colorSlider.value;
        for (int i = 0; i < 5; i++)
        {
            // A value on a stop takes the lower segment. A value outside [0,1] matches none and
            // keeps the previous results. Example: f=0.5 is in segment 3,
            // t=(0.5−0.4525)/0.1825≈0.26, color≈(0.26,1,0), fBC≈567.63, fZSLBS≈1.01.
            if (f >= fValues[i] && f <= fValues[i + 1])
            {
                color = new Color(colDots[i].r + (f - fValues[i]) / (fValues[i + 1] - fValues[i]) * (colDots[i + 1].r - colDots[i].r),
                            colDots[i].g + (f - fValues[i]) / (fValues[i + 1] - fValues[i]) * (colDots[i + 1].g - colDots[i].g),
                            colDots[i].b + (f - fValues[i]) / (fValues[i + 1] - fValues[i]) * (colDots[i + 1].b - colDots[i].b));
                fBC = fBCs[i] + (f - fValues[i]) / (fValues[i + 1] - fValues[i]) * (fBCs[i + 1] - fBCs[i]);
                // fZSLBS equals 1 exactly at fBC=589.3 and rises above 1 as fBC falls below it.
                fZSLBS = Mathf.Sqrt(Mathf.Sqrt(589.3f / fBC));
                break;
            }
        }

        // ColorBlock is a struct, so it is copied, edited and assigned back; editing
        // colorSlider.colors directly would not change the slider.
        ColorBlock myColorBlock = colorSlider.colors;
        myColorBlock.normalColor = color;
        myColorBlock.highlightedColor = color;
        myColorBlock.pressedColor = color;
        colorSlider.colors = myColorBlock;

        textBC_ZSLBS.text = "BC=" + fBC.ToString("0.00") + "  ZSLBS=" + fZSLBS.ToString("0.00");

        if (gmeParentCPS != null)
        {
            gmeParentCPS.GetComponent<_CommonPropertySetting_S>().isNeedUpdate = true;
        }
    }
}
