using UnityEngine;

/// <summary>
/// 3차 스플라인 제어 수학
/// </summary>
public class SplineCtrl : MonoBehaviour {


    public GameObject gmeCP000;     // 점 PO에 해당하는 개체
    public GameObject gmeCP001;     // 점 P1에 해당하는 개체
    public GameObject gmeCP002;     // 점 P2에 해당하는 개체
    public GameObject gmeCP003;     // 점 P3에 해당하는 개체
    public GameObject gmeCP004;     // 플로팅 오브젝트에 해당하는 개체

    private Ray ray;                // 현재 시간 진도 선형 보간 광선
    public float dis0;              // gmeSpereUp 에서 첫번째 조정점 P0 까지의 비례
    public float dis1;              // gmeSpereUp 에서 두번째 조정점 P1 까지의 비례
    public float dis2;              // gmeSpereUp 에서 세번째 조정점 P2 까지의 비례
    public float dis3;              // 마지막 제어점 P3 에서 gmeSpereUp 까지의 비율
    public float dis4;              // gmeSpereUp 에서 플로팅 오브젝트 P4 까지의 비례

    public GameObject gmeSphereUp;      
    public GameObject gmeSphereDown;

    public float num;              // 0 또는 1. 어떤 방향을 선택하는지를 나타낸다.
    public float startCP002X; // 조정점 P2의 시작 x 값 의 위치를 기록한다.
    public bool isChange = true;// 2차 제어점 데이터의 변경 여부

    void Start () {
        gmeCP000 = transform.Find("CP000").gameObject; // 대응하는 개체를 찾아 저장한다.
        gmeCP001 = transform.Find("CP001").gameObject;
        gmeCP002 = transform.Find("CP002").gameObject;
        startCP002X = gmeCP002.transform.position.x;
        gmeCP003 = transform.Find("CP003").gameObject;
        gmeCP004 = transform.Find("CP004").gameObject;
        gmeSphereUp = GameObject.Find("sphereUp");
        gmeSphereDown = GameObject.Find("sphereDown");
        GmeMesh = transform.Find("hengGangPlane").gameObject;
        GmeMeshRender = GmeMesh.GetComponent<MeshRenderer>();
    }
    float IsDoing;

    GameObject GmeMesh;
    MeshRenderer GmeMeshRender;
    public float per;
    float random;
    // Update is called once per frame
    void Update () {
        if (phy_velverio_003_jiantou.cameraMain != null)
        {
            base.transform.forward = new Vector3(phy_velverio_003_jiantou.cameraMain.transform.position.x, GmeMesh.transform.position.y, phy_velverio_003_jiantou.cameraMain.transform.position.z) - GmeMesh.transform.position;
        }

        if (!phy_velverio_003_jiantou.isChuiQi)
        {
            return;
        }

        // A frame counter. Only every third frame passes, which cuts how often the control points
        // are recomputed.
        IsDoing++;
        if (IsDoing % 3 != 0)
        {
            return;
        }

        // The ray runs from sphereUp to sphereDown. num shifts the start by 0.0005 and the end by
        // 0.0085 along x, so it also changes the ray's slope.
        ray = new Ray(gmeSphereUp.transform.position + new Vector3(num * 0.0005f, 0, 0), gmeSphereDown.transform.position + new Vector3(num * 0.0085f, 0, 0) - (gmeSphereUp.transform.position + new Vector3(num * 0.0005f, 0, 0)));

        if (!phy_velverio_003_jiantou.isChuiQi)
        {
            isChange = false;
        }
        else
        {
            // isChange is true only when the ball's x lies strictly within 0.025 of CP002's
            // starting x. Outside that band CP002 follows the line through CP000 and CP001.
            if (startCP002X <= phy_velverio_003_jiantou.pingpangqiu.position.x - 0.025f)
            {
                isChange = false;
            }
            else if (startCP002X >= phy_velverio_003_jiantou.pingpangqiu.position.x + 0.025f)
            {
                isChange = false;
            }
            else
            {
                isChange = true;
            }
        }

        if (isChange)
        {
            if (startCP002X < phy_velverio_003_jiantou.pingpangqiu.position.x)
            {
                gmeCP000.transform.localPosition = ray.GetPoint(dis0);
                gmeCP001.transform.localPosition = ray.GetPoint(dis1);
                // The ball is to the right of the start, so CP002 is placed 0.02 to its left, on
                // the start side.
                gmeCP002.transform.localPosition = new Vector3(phy_velverio_003_jiantou.pingpangqiu.position.x - 0.02f + 0.001f * num, phy_velverio_003_jiantou.pingpangqiu.position.y, 0);
                gmeCP003.transform.localPosition = ray.GetPoint(dis3);
                // Pushes CP003 a further 0.002 away from local x = 0, on whichever side it already
                // lies.
                if (gmeCP003.transform.localPosition.x < 0)
                {
                    gmeCP003.transform.localPosition -= new Vector3(0.002f, 0, 0);
                }
                else
                {
                    gmeCP003.transform.localPosition += new Vector3(0.002f, 0, 0);
                }
                // CP004 is where the line through CP000 and CP001 crosses the height y = 0.237.
                gmeCP004.transform.localPosition = new Vector3(workOutX(gmeCP000.transform.localPosition, gmeCP001.transform.localPosition, 0.237f), 0.237f, 0);
            }
            else if (startCP002X > phy_velverio_003_jiantou.pingpangqiu.position.x)
            {
                gmeCP000.transform.localPosition = ray.GetPoint(dis0);
                gmeCP001.transform.localPosition = ray.GetPoint(dis1);
                // The ball is to the left of the start, so CP002 is placed 0.02 to its right.
                gmeCP002.transform.localPosition = new Vector3(phy_velverio_003_jiantou.pingpangqiu.position.x + 0.02f + 0.001f * num, phy_velverio_003_jiantou.pingpangqiu.position.y, 0);
                gmeCP003.transform.localPosition = ray.GetPoint(dis3);
                if (gmeCP003.transform.localPosition.x < 0)
                {
                    gmeCP003.transform.localPosition -= new Vector3(0.002f, 0, 0);
                }
                else
                {
                    gmeCP003.transform.localPosition += new Vector3(0.002f, 0, 0);
                }
                gmeCP004.transform.localPosition = new Vector3(workOutX(gmeCP000.transform.localPosition, gmeCP001.transform.localPosition, 0.237f), 0.237f, 0);
            }
        }
        else
        {
            gmeCP000.transform.localPosition = ray.GetPoint(dis0);
            gmeCP001.transform.localPosition = ray.GetPoint(dis1);
            gmeCP002.transform.localPosition = new Vector3(workOutX(gmeCP000.transform.localPosition, gmeCP001.transform.localPosition, phy_velverio_003_jiantou.pingpangqiu.position.y), phy_velverio_003_jiantou.pingpangqiu.position.y, 0);
            gmeCP003.transform.localPosition = ray.GetPoint(dis3);
            gmeCP004.transform.localPosition = new Vector3(workOutX(gmeCP000.transform.localPosition, gmeCP001.transform.localPosition, 0.237f), 0.237f, 0);
        }
    }

    /// <summary>
    /// 스플라인 곡선, 두 점을 통과하는 직선을 구하고 의 y값을 반환한다.
    /// </summary>
    public float workOutY(Vector3 P1, Vector3 P2, float x)
    {
        return -(((P2.y - P1.y) * x + (P2.x * P1.y - P1.x * P2.y)) / (P1.x - P2.x));

    }
    /// <summary>
    /// 스플라인 곡선, 두 점을 통과하는 직선을 구하고 의 x값을 반환한다.
    /// </summary>
    public float workOutX(Vector3 P1, Vector3 P2, float y)
    {
        return  ((P1.x*P2.y-P2.x*P1.y-y*(P1.x-P2.x))/(P2.y-P1.y));

    }




}
