/*
 * Places this object on a circle of radius 0.45 around yuandian at an angle set by changevalue, on
 * the negative-x side or, when ischange is set, the positive-x side. Each frame, Update repeats
 * that side choice, aims the object at yuandian and puts linedot and linedot2 at mirrored points
 * for the same angle. buttonclick2 spawns a coloured pair of arrows and lines through those points
 * and records them in linelist, and buttonclick3 destroys them. changevalue2 rotates zhi and sets
 * iszhe, which hides fansheguangxian and blocks buttonclick2.
 */
using System.Collections;
using UnityEngine;

public class guangfanshedeguilv : MonoBehaviour
{
    public Transform yuandian;
    public Transform faguangdian;
    public Transform linedot;
    public Transform linedot2;
    public Transform zhi;
    public Transform fansheguangxian;
    public Transform liangjiaoqi;
    public Transform jiantou;
    public Transform line;

    /// <summary>
    /// Set by changevalue2 whenever zhi's y rotation is nonzero; while true, Update moves
    /// fansheguangxian to y = 1000 and buttonclick2 spawns nothing.
    /// </summary>
    bool iszhe = false;
    /// <summary>
    /// Toggled by buttonclick and copied into liangjiaoqi's active state.
    /// </summary>
    bool xianshi = false;

    /// <summary>
    /// Holds every Transform spawned by buttonclick2, four per click, until buttonclick3 destroys
    /// them and clears the list.
    /// </summary>
    ArrayList linelist;
    /// <summary>
    /// False keeps this object at negative x and true at positive x; buttonclick4 toggles it and
    /// buttonclick3 resets it to false.
    /// </summary>
    bool ischange = false;
    void Start()
    {
        linelist = new ArrayList();
        // Runs after linelist exists and sets radRSJ, so the first Update already has an angle to
        // place the dots with.
        changevalue(30);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.25f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "phy_velverio_016";
        Lab3D.currentSceneTitleName = "菲涅尔现象";
        Lab3D.currentSceneNotesName = "掠射法线更新11163-2019-3-28";
        Lab3D.titleNamePY ="※ 什么是菲涅尔现象？ 请完全打开滑动按钮，入射角越大镜面效果会越强烈。";
    }

    float x1;
    float y1;
    float x2;
    float y2;
    float k;
    float b;

    float tmpy;
    float radRSJ;
    float tmpX;
    float tmpY;
    void Update()
    {
        // The sign is forced every frame, so the negative x that changevalue always writes is
        // flipped back to positive on the next frame while ischange is true.
        if (ischange)
        {
            this.transform.position = new Vector3(UnityEngine.Mathf.Abs(this.transform.position.x), this.transform.position.y, this.transform.position.z);

        }
        else
        {
            this.transform.position = new Vector3(-UnityEngine.Mathf.Abs(this.transform.position.x), this.transform.position.y, this.transform.position.z);

        }
        this.transform.LookAt(yuandian.position);
        // Up to this angle the dots keep a fixed horizontal distance of 0.3, e.g. 30° gives tmpY =
        // tan(30°)·0.3 ≈ 0.173 above yuandian; beyond it they keep a fixed height of 0.2529 and
        // tmpX shrinks as the angle grows.
        if(radRSJ<= 0.6981317f)
        {
            tmpX = 0.3f;
            tmpY = UnityEngine.Mathf.Tan(radRSJ) * tmpX;
        }
        else
        {
            tmpY = 0.2529f - yuandian.transform.position.y;
            tmpX = tmpY / Mathf.Tan(radRSJ);
        }
        tmpY += yuandian.transform.position.y;
        // The two dots mirror each other about x = 0 and sit at z = -0.001.
        linedot.position = new Vector3(-tmpX, tmpY, -0.001f);
        linedot2.position = new Vector3(tmpX, tmpY, -0.001f);

        if (iszhe)
        {
            fansheguangxian.position = new Vector3(fansheguangxian.position.x, 1000, fansheguangxian.position.z);
        }
        else {
            fansheguangxian.position = new Vector3(fansheguangxian.position.x, yuandian.transform.position.y, fansheguangxian.position.z);
        }
    }

    public void changevalue(float value)
    {
        float radr = Mathf.Deg2Rad * value;
        radRSJ = radr;
        // For 30°: x = -0.45·cos 30° ≈ -0.390 and y = yuandian.y + 0.225.
        this.transform.position = new Vector3(-0.45f * Mathf.Cos(radr), 0.45f * Mathf.Sin(radr) + yuandian.transform.position.y, this.transform.position.z);
    }

    public void changevalue2(float value)
    {
        zhi.rotation = Quaternion.Euler(new Vector3(0, value, 0));
        if (value != 0)
        {
            iszhe = true;
        }
        else
        {
            iszhe = false;
        }
    }
    public void buttonclick()
    {
        xianshi = !xianshi;
        liangjiaoqi.gameObject.SetActive(xianshi);
        if (xianshi)
        {
            GameObject.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "关闭浅色涂层";
        }
        else {
            GameObject.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "开启浅色涂层";
        }
    }

    public void buttonclick2()
    {
        if (iszhe)
        {
            return;
        }
        // This distance becomes the z scale of both spawned lines, so each line matches the span
        // from its dot to yuandian.
        float jlyd = Vector3.Distance(yuandian.position, linedot.position);
        Transform jiutou;
        Transform gengduanjiutou;
        // default(Color) leaves alpha at 0; each colour channel is capped at 0.7.
        Color ys = default(Color);
        ys.r = Random.value * 0.7f;
        ys.g = Random.value * 0.7f;
        ys.b = Random.value * 0.7f;

        jiutou = Instantiate(jiantou, new Vector3(-0.2f * Mathf.Cos(radRSJ), 0.2f * Mathf.Sin(radRSJ), 0) + yuandian.position, Quaternion.identity);
        linelist.Add(jiutou);
        if (ischange)
        {
            jiutou.LookAt(linedot.position);
        }
        else
        {
            jiutou.LookAt(yuandian.position);
        }
        Debug.Log("buttonclick2");
        // Mathf.Rad2Deg converts radians to degrees. Near 90° LookAt alone leaves the arrow rolled, so
        // it is turned a quarter about z.
        if (radRSJ * Mathf.Rad2Deg > 89.9)
        {
            jiutou.Rotate(0, 0, 90);
        }
        jiutou.GetChild(0).GetComponent<Renderer>().material.color = ys;

        gengduanjiutou = Instantiate(line, new Vector3(-tmpX, tmpY - yuandian.position.y - 0.003f, 0) + yuandian.position, Quaternion.identity);
        linelist.Add(gengduanjiutou);
        gengduanjiutou.localScale = new Vector3(gengduanjiutou.localScale.x, gengduanjiutou.localScale.y, jlyd);
        gengduanjiutou.LookAt(yuandian.position);
        // Moves the line half the offset back toward yuandian, so its position ends at the
        // midpoint between its dot and yuandian.
        gengduanjiutou.position += new Vector3(tmpX / 2, (-(tmpY - yuandian.position.y) + 0.003f) / 2);
        gengduanjiutou.GetComponent<Renderer>().material.color = ys;

        jiutou = Instantiate(jiantou, new Vector3(0.2f * Mathf.Cos(radRSJ), 0.2f * Mathf.Sin(radRSJ), 0) + yuandian.position, Quaternion.identity);
        linelist.Add(jiutou);
        if (ischange)
        {
            jiutou.LookAt(yuandian.position);
        }
        else
        {
            jiutou.LookAt(linedot2.position);
        }
        if (radRSJ * Mathf.Rad2Deg > 89.9)
        {
            jiutou.Rotate(0, 0, 90);
        }
        // Parented to zhi, so this arrow and the line after it turn with zhi when changevalue2
        // rotates it.
        jiutou.parent = zhi;
        jiutou.GetChild(0).GetComponent<Renderer>().material.color = ys;

        gengduanjiutou = Instantiate(line, new Vector3(tmpX, tmpY - yuandian.position.y - 0.003f, 0) + yuandian.position, Quaternion.identity);
        linelist.Add(gengduanjiutou);
        gengduanjiutou.localScale = new Vector3(gengduanjiutou.localScale.x, gengduanjiutou.localScale.y, jlyd);
        gengduanjiutou.LookAt(yuandian.position);
        gengduanjiutou.position += new Vector3(-tmpX / 2, (-(tmpY - yuandian.position.y) + 0.003f) / 2);
        gengduanjiutou.parent = zhi;
        gengduanjiutou.GetComponent<Renderer>().material.color = ys;
    }

    public void buttonclick3()
    {
        //动态创建的箭头及射线同时删除 直接把linelist中的删除
        foreach (Transform tran in linelist)
        {
            Destroy(tran.gameObject);
        }
        // Each slider is looked up by its object name, and its reset is skipped when no object has
        // that name.
        GameObject jiutou = GameObject.Find("jiatou(Clone)");
        if (jiutou != null)
        {
            jiutou.GetComponent<UnityEngine.UI.Slider>().value = 0;
        }
        jiutou = GameObject.Find("Cube(Clone)");
        if (jiutou != null)
        {
            jiutou.GetComponent<UnityEngine.UI.Slider>().value = 30;
        }
        // Clearing after the destroy loop keeps buttonclick3 from visiting destroyed entries on a
        // later click.
        linelist.Clear();
        ischange = false;
    }

    public void buttonclick4()
    {
        ischange = !ischange;
        // Mirrors x at once so the move does not wait for Update, which then keeps the new sign.
        this.transform.position = new Vector3(-this.transform.position.x, this.transform.position.y, this.transform.position.z);
        this.transform.LookAt(yuandian.position);
    }
}
