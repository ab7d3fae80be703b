/*
 * Animates taking a lump of limestone into a test tube with tweezers, using chained iTween
 * callbacks. The tube moves along "qsg" and sets b, which gates tianjiashihuishi. The lid lifts
 * along "gz1", the tweezers drop to y 0.02 and carry the stone along "l1". Then the stone is
 * released to physics while the lid returns along "gz2", and finally the tube moves along "sg2"
 * with the stone parented to it.
 */
using UnityEngine;
public class kuaizhuangyaopingdequyong : MonoBehaviour {

    public GameObject shiguan;//试管
    public GameObject shihuishi;//石灰石
    public GameObject niezi;//镊子
    public GameObject gaizi;//塞子
    public Transform p1;
    public Transform p2;
    /// <summary>
    /// True only after qsg1 runs, so the lid steps cannot start before the tube is in place.
    /// </summary>
    bool b;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
    }
    public void qushiguan() {
        iTween.MoveTo(shiguan,
     iTween.Hash("path", iTweenPath.GetPath("qsg"), "time", 2,
     "oncomplete", "qsg1", "oncompletetarget", this.gameObject));
    }

    void qsg1() {
        b = true;
        iTween.RotateTo(shiguan, new Vector3(0, 0, 0), 1);
    }
    public void tianjiashihuishi() {
        if (b) {
            iTween.RotateTo(gaizi, new Vector3(180, 0, 0), 2);
            iTween.MoveTo(gaizi,
         iTween.Hash("path", iTweenPath.GetPath("gz1"), "time", 2,
         "oncomplete", "tjshs1", "oncompletetarget", this.gameObject));
        }
    }

    void tjshs1() {

        niezi.SetActive(true);
        iTween.MoveTo(niezi, iTween.Hash("position", new Vector3(niezi.transform.position.x, 0.02f,
        niezi.transform.position.z), "time", 2,
           "oncomplete", "tjshs2", "oncompletetarget", this.gameObject));
    }

    void tjshs2() {
        shihuishi.SetActive(true);
        // Kinematic, so the stone is not moved by physics while the tweezers travel along "l1".
        shihuishi.GetComponent<Rigidbody>().isKinematic = true;
        iTween.MoveTo(niezi,
     iTween.Hash("path", iTweenPath.GetPath("l1"), "time", 2,
     "oncomplete", "tjshs3", "oncompletetarget", this.gameObject));
   
    }
    void tjshs3() {
        // Fixed local rotations are applied to p1 and p2 at the moment the stone is let go.
        p1.localRotation = Quaternion.Euler(-87, 90, -90);
        p2.localRotation = Quaternion.Euler(-93, 90, 90);
        // With physics back on, the stone can fall under gravity from the tweezers.
        shihuishi.GetComponent<Rigidbody>().isKinematic = false;
        iTween.MoveTo(gaizi,
     iTween.Hash("path", iTweenPath.GetPath("gz2"), "time", 2,
     "oncomplete", "tjshs4", "oncompletetarget", this.gameObject));
        // Starts at the same time as the MoveTo above; only the move carries the callback to
        // tjshs4.
        iTween.RotateTo(gaizi, new Vector3(0, 0, 0), 2);

    }

    void tjshs4() {
        iTween.MoveTo(shiguan,
    iTween.Hash("path", iTweenPath.GetPath("sg2"), "time", 2));
        // The stone is parented and made kinematic again, so it rides along with the tube on
        // "sg2".
        shihuishi.transform.parent = shiguan.transform;
        shihuishi.GetComponent<Rigidbody>().isKinematic = true;
        niezi.SetActive(false);
    }

}
