/*
 * Plays a scripted sequence of iTween animations on scene objects. xiezi starts bolibang along a
 * named path. The private steps xiezi1 through xiezi18, diguan1 and diguan2 are not called from
 * any method in this class, so they run only when reached by name at runtime. Each stroke step
 * tweens one dot2 marker in from its matching dot1 position, shows the matching s object and
 * points tmppos at that marker, and Update then keeps bolibang over the marker. mtutiao and buliao
 * are separate public entry points, and mtutiao also starts a per-frame change to a shader float
 * on mutiaohei's material.
 */
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class longliusuandefushixing : MonoBehaviour
{
    public GameObject bolibang;
    public GameObject mutiao;
    public GameObject diguan;
    public GameObject mutiaohei;
    public GameObject shuidi;
    public GameObject buliaohei;
    public Transform yeti;
    /// <summary>
    /// The stroke steps read s, dot1 and dot2 at indexes 0 to 16, so each array needs at least 17
    /// entries; a shorter array throws IndexOutOfRangeException when the step for the missing index
    /// runs.
    /// </summary>
    public Transform[] s;
    public Transform[] dot1;
    public Transform[] dot2;
    /// <summary>
    /// The marker bolibang follows in Update. It stays null until xiezi1 assigns it, and xiezi1
    /// sets b only after that assignment.
    /// </summary>
    private Transform tmppos;
    /// <summary>
    /// Once true, Update pins bolibang to tmppos every frame; nothing in this class sets it back to
    /// false.
    /// </summary>
    private bool b;
    /// <summary>
    /// Set by mtutiao to start the per-frame decrease of mutiaohei's shader float in Update.
    /// </summary>
    private bool bb;
    void Start()
    {
        {
            // Every stroke object starts hidden, and each stroke step re-enables only its own
            // entry.
            Transform[] strokes = s;
            for (int i = 0; i < strokes.Length; i++)
            {
                strokes[i].gameObject.SetActive(false);
            }
            // Sets the start value that Update later lowers. Reading Renderer.material gives this
            // renderer its own material instance, so the write doesn't reach other objects that
            // share the asset.
            mutiaohei.GetComponent<Renderer>().material.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), 0.015f);
            yeti.GetComponent<Renderer>().material.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), 0.05f);
        }
        return;
    }
    void Update()
    {
        if (b)
        {
            // Only x and z come from the marker and y is held at 0.1, so bolibang tracks the
            // marker horizontally at a fixed height while the marker tweens.
            bolibang.transform.position = new Vector3(tmppos.position.x, 0.1f, tmppos.position.z);
        }
        if (bb)
        {
            // The value is read back from the material each frame instead of being kept in a
            // field, so the material itself holds the progress.
            float num = mutiaohei.GetComponent<Renderer>().material.GetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002));
            // The decrease is 0.005 per second at any frame rate. At 60 fps that is about 0.000083
            // per frame, and going from Start's 0.015 to the -0.015 floor takes 0.03 / 0.005 = 6
            // seconds.
            num -= Time.deltaTime * 0.005f;
            // Clamps at -0.015. Update keeps running after that and rewrites the same floor value
            // each frame.
            if (num < -0.015f)
            {
                num = -0.015f;
            }
            mutiaohei.GetComponent<Renderer>().material.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), num);
        }
    }
    public void xiezi()
    {
        {
            // The object is activated before its tween starts, so it is visible for the whole
            // 1.5-second linear run along the named path.
            bolibang.SetActive(true);
            iTween.MoveTo(bolibang, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29816), iTweenPath.GetPath(DyyVDbaRvM1YfIq9il.KX0HrYNeb(32472)), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1.5f, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32480), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject, DyyVDbaRvM1YfIq9il.KX0HrYNeb(32198), iTween.EaseType.linear));
        }
        return;
    }
    private void xiezi1()
    {
        // MoveFrom places dot2[0] at dot1[0]'s position and tweens it back to where it was over 1
        // second, so the marker travels from dot1 to dot2.
        iTween.MoveFrom(dot2[0].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[0].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32496), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        // tmppos has to be assigned before b is raised, because Update dereferences tmppos as soon
        // as b is true.
        tmppos = dot2[0];
        s[0].gameObject.SetActive(true);
        b = true;
    }
    private void xiezi2()
    {
        {
            // Follows xiezi1's pattern with index 1. b is already true from xiezi1, so bolibang
            // switches to this marker on the next frame.
            tmppos = dot2[1];
            s[1].gameObject.SetActive(true);
            iTween.MoveFrom(dot2[1].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[1].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32512), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        }
        return;
    }
    private void xiezi3()
    {
        // xiezi3 to xiezi17 repeat this pattern for indexes 2 to 16 and differ only in the index
        // and in one hash value.
        iTween.MoveFrom(dot2[2].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[2].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32528), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[2];
        s[2].gameObject.SetActive(true);
    }
    private void xiezi4()
    {
        iTween.MoveFrom(dot2[3].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[3].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32544), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[3];
        s[3].gameObject.SetActive(true);
    }
    private void xiezi5()
    {
        iTween.MoveFrom(dot2[4].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[4].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32560), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[4];
        s[4].gameObject.SetActive(true);
    }
    private void xiezi6()
    {
        iTween.MoveFrom(dot2[5].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[5].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32576), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[5];
        s[5].gameObject.SetActive(true);
    }
    private void xiezi7()
    {
        iTween.MoveFrom(dot2[6].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[6].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32592), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[6];
        s[6].gameObject.SetActive(true);
    }
    private void xiezi8()
    {
        iTween.MoveFrom(dot2[7].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[7].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32608), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[7];
        s[7].gameObject.SetActive(true);
    }
    private void xiezi9()
    {
        iTween.MoveFrom(dot2[8].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[8].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32624), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[8];
        s[8].gameObject.SetActive(true);
    }
    private void xiezi10()
    {
        iTween.MoveFrom(dot2[9].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[9].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32642), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[9];
        s[9].gameObject.SetActive(true);
    }
    private void xiezi11()
    {
        iTween.MoveFrom(dot2[10].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[10].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32660), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[10];
        s[10].gameObject.SetActive(true);
    }
    private void xiezi12()
    {
        iTween.MoveFrom(dot2[11].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[11].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[11];
        s[11].gameObject.SetActive(true);
    }
    private void xiezi13()
    {
        iTween.MoveFrom(dot2[12].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[12].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32696), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[12];
        s[12].gameObject.SetActive(true);
    }
    private void xiezi14()
    {
        iTween.MoveFrom(dot2[13].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[13].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32714), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[13];
        s[13].gameObject.SetActive(true);
    }
    private void xiezi15()
    {
        iTween.MoveFrom(dot2[14].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[14].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32732), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[14];
        s[14].gameObject.SetActive(true);
    }
    private void xiezi16()
    {
        iTween.MoveFrom(dot2[15].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[15].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32750), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[15];
        s[15].gameObject.SetActive(true);
    }
    private void xiezi17()
    {
        iTween.MoveFrom(dot2[16].gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1[16].position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32768), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        tmppos = dot2[16];
        s[16].gameObject.SetActive(true);
    }
    private void xiezi18()
    {
        // Ends the stroke sequence by hiding bolibang. b stays true, so Update keeps setting the
        // hidden object's position.
        bolibang.SetActive(false);
    }
    public void mtutiao()
    {
        mutiao.SetActive(true);
        // The 4-second path tween and the material change enabled through bb start in the same
        // call, so they run together.
        iTween.MoveTo(mutiao, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29816), iTweenPath.GetPath(DyyVDbaRvM1YfIq9il.KX0HrYNeb(30756)), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 4f));
        bb = true;
    }
    public void buliao()
    {
        diguan.SetActive(true);
        // Unlike mtutiao's tween, this hash also carries this component's GameObject, as the
        // stroke tweens do.
        iTween.MoveTo(diguan, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29816), iTweenPath.GetPath(DyyVDbaRvM1YfIq9il.KX0HrYNeb(32786)), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 3f, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32794), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
    }
    private void diguan1()
    {
        // The Vector3 passed here is diguan's position at the moment diguan1 runs. shuidi is shown
        // as soon as the tween is started, not when it finishes.
        iTween.MoveTo(diguan, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), diguan.transform.position, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 0.8f, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(32812), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), base.gameObject));
        shuidi.SetActive(true);
    }
    private void diguan2()
    {
        // diguan is hidden before buliaohei appears, so the two are never shown together by this
        // step.
        diguan.SetActive(false);
        buliaohei.SetActive(true);
        // ScaleTo animates buliaohei's local scale from whatever scale it has when shown to
        // (0.005, 1, 0.005) over 2 seconds.
        iTween.ScaleTo(buliaohei, new Vector3(0.005f, 1f, 0.005f), 2f);
    }
}
