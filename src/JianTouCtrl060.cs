/*
 * Tints a two-part arrow according to its height. Each frame, Update reads the shared changeColorY
 * threshold from miduyuwendu.instance. At or below that threshold the colour shifts from blue
 * toward red; above it the colour holds red and alpha fades out. Colour is kept in four 0–255
 * fields and written, divided by 255, to both _Color and _EmissionColor of the two child
 * materials. initMaterialColor and isStartUp reset those fields to a starting tint, and Update
 * carries on from there.
 */
using UnityEngine;
using UnityEngine.UI;

public class JianTouCtrl060 : MonoBehaviour
{
    public Material selfMaterial0; //箭头的第一个材质球
    public Material selfMaterial1; //箭头的第二个材质球
    float Color_r;
    float Color_g;
    float Color_b;
    float Color_a;
    public float speed;
    float speedAdd;
    float speedDele;

    bool isFirst;
    bool isInitColor = false;

    void Start()
    {
        // Takes the per-renderer material instances of the first two children, so tinting this
        // arrow leaves other users of the same material asset untouched; both children must exist
        // and carry a MeshRenderer.
        selfMaterial0 = transform.GetChild(0).GetComponent<MeshRenderer>().material;
        selfMaterial1 = transform.GetChild(1).GetComponent<MeshRenderer>().material;
        selfMaterial0.EnableKeyword("_EMISSION");
        selfMaterial1.EnableKeyword("_EMISSION");
        Color_g = 0;
        // Magnitudes are stored because Update overwrites speed with a signed value every frame.
        // The step is applied per frame, not per second, so speed 5 takes red from 0 to 255 in 51
        // frames.
        speedAdd = Mathf.Abs(speed);
        speedDele = Mathf.Abs(speed);
    }

    public void Update()
    {
        if (transform.position.y <= miduyuwendu.instance.changeColorY)
        {
            speed = speedAdd;
            Color_r += speed;
            Color_r = Mathf.Clamp(Color_r, 0, 255);
            Color_b -= speed;
            Color_b = Mathf.Clamp(Color_b, 0, 255);
            Color_a = 255;
        }
        else
        {
            speed = -speedDele;
            Color_r = 255;
            Color_b = 0;
            // Alpha drops by speedDele per frame from wherever it stood, so fading begins only
            // once the arrow is above the threshold, and it stops at 0.
            Color_a += speed;
            Color_a = Mathf.Clamp(Color_a, 0, 255);
        }
        //前三项 是rgb参数  最后一项是a 表示透明度
        selfMaterial0.SetColor("_Color", new Color(Color_r / (255), Color_g / (255), Color_b / (255), Color_a / (255)));
        selfMaterial1.SetColor("_Color", new Color(Color_r / (255), Color_g / (255), Color_b / (255), Color_a / (255)));
        selfMaterial0.SetColor("_EmissionColor", new Color(Color_r / (255), Color_g / (255), Color_b / (255), Color_a / (255)));
        selfMaterial1.SetColor("_EmissionColor", new Color(Color_r / (255), Color_g / (255), Color_b / (255), Color_a / (255)));
    }

    public void initMaterialColor(float Count, float currCount)
    {
        gameObject.SetActive(false);
        if (currCount < 18)
        {
            // Earlier indices stay bluer: currCount 10 gives red 140 and blue 115.
            Color_r = currCount * 14;
            Color_g = 0;
            Color_b = 255 - currCount * 14;
            Color_a = 255;
            selfMaterial0.SetColor("_Color", new Color(currCount * 14 / (255), currCount * 14 / (255), 1.0f - currCount * 14 / (255), 1));
            selfMaterial1.SetColor("_Color", new Color(currCount * 14 / (255), currCount * 14 / (255), 1.0f - currCount * 14 / (255), 1));
            selfMaterial0.SetColor("_EmissionColor", new Color(Color_r / (255), Color_g / (255), Color_b / (255), 1));
            selfMaterial1.SetColor("_EmissionColor", new Color(Color_r / (255), Color_g / (255), Color_b / (255), 1));
        }
        else
        {
            Color_r = 255;
            Color_g = 0;
            Color_b = 0;
            // From index 18 on, opacity falls linearly toward Count: with Count 28 and currCount
            // 23, alpha is (1 − 5/10) × 255 = 127.5.
            Color_a = (1 - (currCount - 18) / (Count - 18)) * 255;
            selfMaterial0.SetColor("_Color", new Color(1, 1, 0, Color_a / (255)));
            selfMaterial1.SetColor("_Color", new Color(1, 1, 0, Color_a / (255)));
            selfMaterial0.SetColor("_EmissionColor", new Color(1, 1, 0, Color_a / (255)));
            selfMaterial1.SetColor("_EmissionColor", new Color(1, 1, 0, Color_a / (255)));
        }
        gameObject.SetActive(true);
    }

    // 起飞时候的分支
    public void isStartUp()
    {
        gameObject.SetActive(false);
        // Resets to opaque blue, the same state the first Update branch ramps red up from.
        Color_r = 0;
        Color_g = 0;
        Color_b = 255;
        Color_a = 255;
        speed = speedAdd;
        selfMaterial0.SetColor("_Color", new Color(Color_r / (255), Color_g / (255), Color_b / (255), Color_a / (255)));
        selfMaterial1.SetColor("_Color", new Color(Color_r / (255), Color_g / (255), Color_b / (255), Color_a / (255)));
        selfMaterial0.SetColor("_EmissionColor", new Color(Color_r / (255), Color_g / (255), Color_b / (255), Color_a / (255)));
        selfMaterial1.SetColor("_EmissionColor", new Color(Color_r / (255), Color_g / (255), Color_b / (255), Color_a / (255)));
        gameObject.SetActive(true);//确保显示
    }
}
