/*
 * Runs a small flying object used in a chain reaction. Once isStart is set, it moves along its own
 * right axis until it passes a random x limit or four seconds pass; then it slows down and hides.
 * If it hits an object whose name starts with "Lighter" while flying, it hides both itself and
 * that object. It then sends two bubble groups drifting in opposite z directions and starts that
 * object's "遮罩球" children as new flyers. Shared lists on MiniCtrl.instance collect the flyers, the
 * bubbles and the bubbles' former parents. ResetState puts a flyer back under its recorded parent.
 */
using UnityEngine;
using System;
public partial class MiniZhiZi : MonoBehaviour
{
    private bool isTrigger;
    public bool isStart;
    public bool isEnd;

    private Rigidbody selfRigid;

    public GameObject gmeForward;

    float count;

    public float speed;

    float stopX;

    public GameObject lightPs;
    public Transform RecordParent;

    float timeLife;

    GameObject gmePerfaLight;

    /// <summary>
    /// Needs MiniCtrl.instance and a scene object named "PengZhuangPartic" with at least one child,
    /// because that first child is the template cloned on every hit.
    /// </summary>
    void Start ()
    {
        selfRigid = this.GetComponent<Rigidbody>();

        //朝向目标物体
        if(gmeForward!=null)
            this.transform.right = gmeForward.transform.position - this.transform.position;
        //完成位置
        stopX = UnityEngine.Random.Range(0.3f,0.5f);
        //倒数时间4s
        timeLife = 4f;
        //记录原父物体
        if(this.transform.parent != null)
            RecordParent = this.transform.parent;
        //记录物体局部位置
        RecordLocalPos = this.transform.localPosition;
        //添加到集合控制物体
        MiniCtrl.instance.ListMiniZhizi.Add(this.GetComponent<MiniZhiZi>());
        //特效
        gmePerfaLight = GameObject.Find("PengZhuangPartic").transform.GetChild(0).gameObject;
	}

    void FixedUpdate ()
    {
        //固定物理步长
        if(Time.fixedDeltaTime != 0.01)
            Time.fixedDeltaTime = 0.01f;

        if(isStart)
            this.transform.Translate(this.transform.right*speed*Time.deltaTime,Space.World);

        if(isEnd && speed != 0)
        {
            //结束后逐渐减速
            speed-=Time.deltaTime/25f;

            if(speed<=0)
            {
                speed=0f;
                this.gameObject.SetActive(false);
            }
        }

        // After the end only the slowdown above runs; before the start, movement and countdown are
        // both skipped.
        if(isEnd)
            return;

        if(!isStart)
            return;

        //倒数时间
        timeLife-=Time.deltaTime;

        // Whichever comes first ends the flight: reaching stopX or using up the 4 s lifetime.
        if(this.transform.position.x >= stopX || timeLife<=0)
        {
            //结束动作
            isEnd=true;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if(!isStart)
            return;

        // A flyer reacts to only one hit until ResetState clears isTrigger.
        if(isTrigger)
            return;

        //碰到目标物体
        if(!other.name.StartsWith("Lighter"))
            return;

        isTrigger=true;

        other.gameObject.SetActive(false);

        //向前移动的气泡
        Transform pengSize = other.transform.Find("PengSize");
        foreach (Transform child in pengSize)
        {
            child.gameObject.SetActive(true);
        }
        pengSize.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0.05f);
        MiniCtrl.instance.ListSphere.Add(pengSize);
        MiniCtrl.instance.ListSphereParent.Add(pengSize.transform.parent.gameObject);
        // The parent is stored before detaching, since afterwards it can no longer be reached from
        // the bubble.
        pengSize.SetParent(null);

        //向后移动的气泡
        Transform huiguqunzi = other.transform.Find("huiguqunzi");
        foreach (Transform child in huiguqunzi)
        {
            child.gameObject.SetActive(true);
        }
        huiguqunzi.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -0.05f);
        MiniCtrl.instance.ListSphere.Add(huiguqunzi);
        MiniCtrl.instance.ListSphereParent.Add(huiguqunzi.transform.parent.gameObject);
        huiguqunzi.SetParent(null);

        //启动目标物体上的子物体
        int index = 0;
        foreach (Transform child in other.transform)
        {
            if (!child.name.StartsWith("遮罩球"))
                continue;

            GameObject gmeChild = child.gameObject;
            gmeChild.GetComponent<MiniZhiZi>().isStart = true;
            gmeChild.GetComponent<MiniZhiZi>().RecordParent = other.transform;
            gmeChild.GetComponent<MiniZhiZi>().timeLife = 4f;
            // Each started child gets a fresh 4 s lifetime and a speed of 0.15, and it takes the
            // hit object as the parent it returns to on reset.
            gmeChild.GetComponent<MiniZhiZi>().speed = 0.15f;

            if (other.GetComponent<MiniNum>() != null)
            {
                gmeChild.GetComponent<MiniZhiZi>().gmeForward = other.GetComponent<MiniNum>().listNum[index];
            }
            index++;
        }

        //子物体显示并脱离父物体
        for (int i = other.transform.childCount - 1; i >= 0; i--)
        {
            Transform child = other.transform.GetChild(i);
            // Walks the children from the last index so detaching does not skip entries; the next
            // pass repeats it for any still attached.
            if (!child.name.StartsWith("遮罩球"))
                continue;
            child.gameObject.SetActive(true);
            child.transform.SetParent(null);
        }

        //再次处理未脱离的子物体
        foreach (Transform child in other.transform)
        {
            if (!child.name.StartsWith("遮罩球"))
                continue;
            child.gameObject.SetActive(true);
            child.transform.SetParent(null);
        }

        // Hiding this flyer stops its FixedUpdate, so it skips the slowdown path.
        this.gameObject.SetActive(false);

        //克隆粒子并在碰撞位置播放
        lightPs = Instantiate(gmePerfaLight);
        lightPs.transform.position = other.transform.position;
        lightPs.GetComponent<ParticleSystem>().Play();
    }
    /// <summary>
    /// 重置状态
    /// </summary>
    public void ResetState()
    {
        isTrigger=false;

        isStart=false;

        isEnd=false;

        speed=0.15f;

        timeLife=4f;

        // With a parent, the flyer snaps to the parent's origin; without one, its local position
        // is its world position, so it returns to the saved spot.
        this.transform.parent = RecordParent;

        if(this.transform.parent != null)
        {
            this.transform.localPosition = Vector3.zero;
        }
        else
        {
            this.transform.localPosition = RecordLocalPos;
        }

        // It ends hidden, and isStart must be set again before it moves.
        this.gameObject.SetActive(false);
    }
}
