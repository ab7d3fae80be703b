/*
 * Each paper piece drops onto the "支撑" support when it comes close enough, then settles into a
 * random nearby spot. Start records the piece's starting pose and finds the support and the main
 * script. Update captures the piece once, when isDo is on, mbz is hidden and the piece is within
 * the shared Dis. On capture it parents itself to the support, joins the papers list and shrinks
 * Dis. After that it lerps toward its target. ResetState puts the piece back at its recorded pose
 * and lets it be captured again.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UnityRandom = UnityEngine.Random;

//控制碎纸
public partial class SuiZiPianCtrl : MonoBehaviour {
    public muochaqidian mainScripts;
    public GameObject gmeBoliBang;//玻璃

    GameObject gmeZX;
    bool isMove;
    /// <summary>
    /// The starting pose is read here, before any reparenting, because ResetState restores it in
    /// world space.
    /// </summary>
    void Start()  {
                startAngle = transform.localEulerAngles;
                gmeZX = GameObject.Find("支撑");
                gmeBoliBang = GameObject.Find("主脚本");
                mainScripts = GameObject.Find("主脚本").GetComponent<muochaqidian>();
                startPos = transform.position;

    }

    void Update()  {
        if (mainScripts.isDo == true)
        {
            // The isMove guard lets capture run only once per piece until ResetState clears it.
            if (isMove == false && mainScripts.mbz.gameObject.activeSelf == false
                && Vector3.Distance(transform.position, gmeZX.transform.position) <= mainScripts.Dis)
            {
                isMove = true;
                transform.SetParent(gmeZX.transform);
                UnityRandom.Range(0, 10);
                // The target is random around gmeZX's own localPosition values: x within ±0.002, y
                // between 0.006 and 0.004 below, and z within ±0.02. The piece then uses it as its
                // localPosition under gmeZX.
                targetPos = new Vector3(UnityRandom.Range(gmeZX.transform.localPosition.x - 0.002f, gmeZX.transform.localPosition.x + 0.002f),
                    UnityRandom.Range(gmeZX.transform.localPosition.y - 0.006f, gmeZX.transform.localPosition.y - 0.004f),
                    UnityRandom.Range(gmeZX.transform.localPosition.z - 0.02f, gmeZX.transform.localPosition.z + 0.02f));
                // Each capture tightens the shared capture range for later pieces. For example, a
                // Dis of 0.05 becomes 0.047 after three pieces.
                mainScripts.Dis -= 0.001f;
                targetAngle = transform.localEulerAngles += new Vector3(UnityRandom.Range(0, 170), 0, 0);
                mainScripts.papers.Add(gameObject);
                // Yaw grows with the list size, so the fourth registered piece gets 40 degrees.
                transform.rotation = Quaternion.Euler(UnityRandom.Range(0, 270), mainScripts.papers.Count * 10, UnityRandom.Range(0, 270));
            }

            if (isMove == true)
            {
                // A factor of 10 × deltaTime moves the piece about a sixth of the remaining gap
                // per frame at 60 fps. It eases in and never lands exactly.
                transform.localPosition = Vector3.Lerp(transform.localPosition, targetPos, 10 * Time.deltaTime);
            }
        }
    }

    public void ResetState()
    {
        isMove = false;
        transform.SetParent(null);
        transform.position = startPos;
        transform.localEulerAngles = startAngle;
        if (GetComponent<VR_Hight>() != null)
        {
            GetComponent<VR_Hight>().CloseHight();
        }


    }
}
