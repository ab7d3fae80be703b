/*
 * Runs an interactive lab scene built around the object qian1 and the markers around it. Awake
 * registers this object with Lab3D under position limits, and Start sets the scene title and
 * camera and hides the arrows and force markers. Update runs every frame: it holds this body
 * still, handles dragging and dropping of qian1, and plays the looping force animation. Timed
 * steps are chained through coroutines and iTween tweens: isFlash starts DelayTime, OnDelay
 * releases qian1 and sets isShuLi, and only after that does buttonclick accept a press. The press
 * lifts qian1, and when qian1 arrives Update calls fun3. The flags b1, b2 and clicked make the
 * trigger moves and the button fire once each.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using vJiGl01UUJfXfNWas3;
using Image = UnityEngine.UI.Image;
using KX0HrYNeb = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public partial class fenzijianyouyingli : MonoBehaviour {
    private bool b1;
    private bool b2;
    private bool b1m;
    private bool b2m;

    /// <summary>
    /// Latches buttonclick so a second press does nothing once the lift sequence has started.
    /// </summary>
    private bool clicked;
    public Transform jt1;
    public Transform jt2;
    public Transform qian1;
    public Transform qian2;
    public Transform d;
    public Transform qian;
    public Transform fm;

    public GameObject up;
    public GameObject down;

    public GameObject force;
    public GameObject forceMoveUp;
    public GameObject forceMoveDown;

    public bool b;


    public bool isFlash;

    public bool isFloor;
    /// <summary>
    /// Set only after qian1 has been freed in DelayTimeNext; it enables the drag and floor handling
    /// in Update and is required by buttonclick.
    /// </summary>
    private bool isShuLi;

    /// <summary>
    /// While true, Update steps qian1 toward (0, 0.138, 0) and calls fun3 on arrival.
    /// </summary>
    private bool IsMove;

    private GameObject gmeObjMain;
    private LabObject labObj;

    public Transform transQian1;

    private void Awake() {
        gmeObjMain = gameObject;
        // The post-increment counter gives each instance a distinct name, and labObj.name copies
        // it below.
        gmeObjMain.name = KX0HrYNeb.KX0HrYNeb(49140) + Lab3D.ObjNameNO++;
        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.isKinematic = false;
        labObj.isUseGravity = false;
        labObj.limitEXType = LabObject.DLimitType.NoLimit;
        labObj.limitEYType = LabObject.DLimitType.NoLimit;
        labObj.limitEZType = LabObject.DLimitType.NoLimit;
        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
        labObj.name = gmeObjMain.name;
        // Position is held between limitMinPosition and limitMaxPosition on every axis, so x stays
        // in -0.7..0.7, y in 0.028..0.3 and z in -0.3..0.3; rotation has no limit.
        labObj.limitPXType = LabObject.DLimitType.FixedMinToMax;
        labObj.limitPYType = LabObject.DLimitType.FixedMinToMax;
        labObj.limitPZType = LabObject.DLimitType.FixedMinToMax;
        labObj.limitMaxPosition = new Vector3(0.7f, 0.3f, 0.3f);
        labObj.limitMinPosition = new Vector3(-0.7f, 0.028f, -0.3f);
        Lab3D.labObjs.Add(labObj);
    }

    private void Start() {
        Lab3D.currentSceneName = "phy_velverio_076";
        Lab3D.currentSceneTitleName = KX0HrYNeb.KX0HrYNeb(49150);
        Lab3D.titleNamePY = KX0HrYNeb.KX0HrYNeb(49266);
        Lab3D.currentSceneNotesName = KX0HrYNeb.KX0HrYNeb(49180);

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.3f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255, 80f / 255, 80f / 255, 1);
        // Starting positions are cached here, before any tween moves these objects.
        v2 = qian2.position;
        v1 = qian1.position;
        v3 = fm.position;
        jt1.gameObject.SetActive(false);
        jt2.gameObject.SetActive(false);
        isFloor = false;
        isFlash = false;
        isShuLi = false;
        // Both gate flags start true, so buttonclick is held back only by clicked and isShuLi.
        b1m = true;
        b2m = true;
        force.SetActive(false);
        Lab3D.labScene.iniTCamrea(GameObject.Find(KX0HrYNeb.KX0HrYNeb(570)).GetComponent<Camera>(), 1);
    }

    // Update is called once per frame
    private void Update() {
        float a;
        // Velocity is cleared every frame, so physics never carries this body along; only tweens
        // and dragging move it.
        GetComponent<Rigidbody>().velocity = Vector3.zero;

        if (gmeObjMain.layer == LayerMask.NameToLayer(KX0HrYNeb.KX0HrYNeb(886)) && Lab3D.mouseState == 1) {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null) {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
                base.transform.rotation = Quaternion.identity;
            }
        }
        else {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null) {
                // Outside a drag, gravity goes back to labObj.isUseGravity, which Awake set to
                // false.
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            }
        }

        if (isShuLi) {
            if (qian1.gameObject.layer == LayerMask.NameToLayer(KX0HrYNeb.KX0HrYNeb(886))) {
                if (Lab3D.mouseState == 1) {
                    if (qian1.GetComponent<Rigidbody>() != null) {
                        qian1.GetComponent<Rigidbody>().useGravity = false;
                    }
                }

                // On release (mouseState 0) qian1 falls under gravity, and its layer is reset to 0
                // so this branch runs only once per drag.
                if (Lab3D.mouseState == 0) {
                    qian1.GetComponent<Rigidbody>().useGravity = true;
                    qian1.gameObject.layer = 0;
                }
            }

            // Acts as a floor: below y = 0.0388 qian1 is snapped back up and stops falling.
            if (qian1.transform.position.y <= 0.0388f) {
                qian1.transform.position = new Vector3(qian1.transform.position.x, 0.0388f,
                    qian1.transform.position.z);
                qian1.GetComponent<Rigidbody>().useGravity = false;
            }
        }

        if (isFlash) {
            // One-shot: clearing the flag keeps DelayTime from starting again on the next frame.
            isFlash = false;
            isFloor = true;
            StartCoroutine(DelayTime());
        }

        if (isFloor) {
            // The gap between transQian1 and the height 0.2558 sets the height of down. For
            // example, a = 0 gives y = 0.09, a = 0.0004 gives 0.078, and a = -0.001 (qian1 above
            // 0.2558) gives 0.12. Any a of 0.0005 or more gives 0.08.
            a = 0.2558f - transQian1.transform.position.y;
            if (a < 0.0005f) {
                down.transform.position = new Vector3(20f, -30f * a + 0.09f, 0f);
            }
            else {
                down.transform.position = new Vector3(20f, 0.08f, 0f);
            }
        }


        if (force.activeSelf) {
            // Each marker moves 0.01 at 0.005 units per second, so about 2 seconds, then jumps
            // back to z = 0.03; this loops for as long as force stays active.
            if (forceMoveDown.transform.localPosition.z > 0.02f) {
                forceMoveDown.transform.Translate(new Vector3(0f, 0f, -0.005f) * Time.deltaTime);
            }
            else {
                forceMoveDown.transform.localPosition = new Vector3(0f, 0f, 0.03f);
            }

            if (forceMoveUp.transform.localPosition.z < 0.04f) {
                forceMoveUp.transform.Translate(new Vector3(0f, 0f, 0.005f) * Time.deltaTime);
            }
            else {
                forceMoveUp.transform.localPosition = new Vector3(0f, 0f, 0.03f);
            }
        }

        if (IsMove) {
            // Moves a fixed 0.005 per frame, so the speed depends on frame rate. MoveTowards
            // returns the target exactly once it is within reach, so the equality check below does
            // succeed.
            qian1.transform.position = Vector3.MoveTowards(qian1.transform.position,
                new Vector3(0f, 0.138f, 0f), 0.005f);
            if (qian1.transform.position == new Vector3(0f, 0.138f, 0f)) {
                IsMove = false;
                fun3();
            }
        }

        // Runs last so it sees every position change made earlier in this frame.
        Lab3D.FixPosition(labObj);
    }

    private IEnumerator DelayTime() {
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(qian.gameObject,
            new Vector3(0f, 0.22f, 0f), 1f);
        iTween.RotateTo(qian.gameObject,
            iTween.Hash(KX0HrYNeb.KX0HrYNeb(29748), new Vector3(0f, 90f, 90f), KX0HrYNeb.KX0HrYNeb(29666), 2f,
                KX0HrYNeb.KX0HrYNeb(29678), KX0HrYNeb.KX0HrYNeb(49356), KX0HrYNeb.KX0HrYNeb(29848),
                this.gameObject));
        // These resets run in the same frame the tweens above start, not after they finish.
        qian1.localPosition = new Vector3(qian1.localPosition.x, 0f, 0f);
        qian2.localPosition = new Vector3(qian2.localPosition.x, 0f, 0f);
    }

    private void OnDelay() {
        // Setting parent to null keeps qian1's world position, so it does not jump when it is
        // detached.
        qian1.transform.parent = null;
        StartCoroutine(DelayTimeNext());
    }

    private IEnumerator DelayTimeNext() {
        // The 0.1 s wait comes before the collider and physics are turned on.
        yield return new WaitForSeconds(0.1f);
        qian1.GetComponent<BoxCollider>().enabled = true;
        qian1.GetComponent<Rigidbody>().useGravity = true;
        qian1.GetComponent<Rigidbody>().isKinematic = false;
        Lab3D.UpdatePlayerAndPlayerControl();
        isShuLi = true;
    }

    private void OnShowView() {
    }

    private void OnTriggerEnter(Collider other) {
        if (other.name == KX0HrYNeb.KX0HrYNeb(49284)) {
            // b1 and b2 make each trigger's path move happen only once, even if the collider
            // enters again.
            if (!b1) {
                iTween.MoveTo(base.gameObject, iTween.Hash(KX0HrYNeb.KX0HrYNeb(29816),
                    iTweenPath.GetPath(KX0HrYNeb.KX0HrYNeb(49306)),
                    KX0HrYNeb.KX0HrYNeb(29666), 0.75f));
                b1 = true;
            }
        }

        if (other.name == KX0HrYNeb.KX0HrYNeb(49320)) {
            if (!b2) {
                iTween.MoveTo(base.gameObject, iTween.Hash(KX0HrYNeb.KX0HrYNeb(29816),
                    iTweenPath.GetPath(KX0HrYNeb.KX0HrYNeb(49342)),
                    KX0HrYNeb.KX0HrYNeb(29666), 0.75f, KX0HrYNeb.KX0HrYNeb(29678),
                    KX0HrYNeb.KX0HrYNeb(30722)));
                b2 = true;
            }
        }
    }


    private void fun1() {
        b1m = true;
    }


    private void fun2() {
        b2m = true;
    }

    /// <summary>
    /// Accepts a press only when b1m, b2m and isShuLi are true and no earlier press was taken.
    /// </summary>
    public void buttonclick() {
        if (b1m) {
            if (b2m) {
                if (clicked) {
                    return;
                }

                if (!isShuLi) {
                    return;
                }

                isFloor = false;
                qian1.GetComponent<Rigidbody>().useGravity = false;

                // Making qian1 kinematic stops physics from fighting the tween and the MoveTowards
                // step in Update, which both drive it to the same point.
                qian1.GetComponent<Rigidbody>().isKinematic = true;
                qian1.tag = KX0HrYNeb.KX0HrYNeb(34152);
                Lab3D.UpdatePlayerAndPlayerControl();
                // With no arguments, iTween.Stop halts every running tween, so any earlier motion
                // ends before the new ones start.
                iTween.Stop();

                iTween.MoveTo(qian2.gameObject, iTween.Hash(
                    KX0HrYNeb.KX0HrYNeb(29646), new Vector3(0f, 0.262f, 0f),
                    KX0HrYNeb.KX0HrYNeb(29666), 1f));
                iTween.MoveTo(down, iTween.Hash(
                    KX0HrYNeb.KX0HrYNeb(29646),
                    new Vector3(20f, 0.092f, 0f),
                    KX0HrYNeb.KX0HrYNeb(29666), 1f));
                iTween.MoveTo(qian1.gameObject, iTween.Hash(
                    KX0HrYNeb.KX0HrYNeb(29646),
                    new Vector3(0f, 0.138f, 0f),
                    KX0HrYNeb.KX0HrYNeb(29666), 1f,
                    KX0HrYNeb.KX0HrYNeb(29678), KX0HrYNeb.KX0HrYNeb(31606),
                    KX0HrYNeb.KX0HrYNeb(29848), base.gameObject));

                clicked = true;
                IsMove = true;
            }
        }
    }

    private void fun3() {
        jt1.gameObject.SetActive(true);
        jt2.gameObject.SetActive(true);
        // The force markers appear 0.5 s after the arrows, through DelaySetActive.
        StartCoroutine(DelaySetActive());

        iTween.ShakePosition(jt1.gameObject, new Vector3(0f, 0.02f, 0f), 3f);

        // jt2 shakes down by 0.02 for 3 seconds, mirroring jt1's upward shake.
        iTween.ShakePosition(jt2.gameObject, iTween.Hash(
            KX0HrYNeb.KX0HrYNeb(30072), new Vector3(0f, -0.02f, 0f),
            KX0HrYNeb.KX0HrYNeb(29666), 3, KX0HrYNeb.KX0HrYNeb(29678),
            KX0HrYNeb.KX0HrYNeb(31618), KX0HrYNeb.KX0HrYNeb(29848),
            base.gameObject));

        iTween.MoveTo(up, iTween.Hash(KX0HrYNeb.KX0HrYNeb(29646),
            new Vector3(20f, 0.102f, 0f),
            KX0HrYNeb.KX0HrYNeb(29666), 4f));
        iTween.MoveTo(down, iTween.Hash(KX0HrYNeb.KX0HrYNeb(29646),
            new Vector3(20f, 0.098f, 0f),
            KX0HrYNeb.KX0HrYNeb(29666), 4f));
    }

    private IEnumerator DelaySetActive() {
        yield return new WaitForSeconds(0.5f);
        force.SetActive(true);
    }

    /// <summary>
    /// Puts qian1 back under qian with its own collider turned off, so from here on qian's collider
    /// and tag act for both.
    /// </summary>
    private void fun4() {
        jt1.gameObject.SetActive(false);
        jt2.gameObject.SetActive(false);
        qian1.transform.parent = qian;
        qian1.GetComponent<BoxCollider>().enabled = false;

        qian.tag = KX0HrYNeb.KX0HrYNeb(962);
        qian.GetComponent<BoxCollider>().enabled = true;
        Lab3D.UpdatePlayerAndPlayerControl();

        b = true;
    }
}
