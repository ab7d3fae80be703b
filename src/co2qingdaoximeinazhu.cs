/*
 * Plays a staged tilt of shaobei: each iTween tween names the next method as its oncomplete
 * callback on this object. Midway through, and again at the end, a huomiao object is hidden and
 * its yanwu object shown.
 */
using UnityEngine;

public class co2qingdaoximeinazhu : MonoBehaviour {
    public GameObject huomiao1;
    public GameObject huomiao2;
    public GameObject yanwu1;
    public GameObject yanwu2;
    public GameObject shaobei;
    void Start () {
	
	}

  
	void Update () {
	
	}
    public void qindao()
    {
        // The move and the 1-second rotation toward 30 degrees run together, but only the move has
        // a callback, so qidao1 starts when the move ends.
        iTween.MoveTo(shaobei, iTween.Hash("position", new Vector3(0.063f,0.157f,0), "oncomplete", "qidao1", "oncompletetarget", this.gameObject, "time", 1f));
        iTween.RotateTo( shaobei,new Vector3(0, 0, 30), 1);
    }
    void qidao1()
    {
        iTween.RotateTo(shaobei, iTween.Hash("rotation", new Vector3(0, 0,90), "easetype", iTween.EaseType.linear, "oncomplete", "qidao2", "oncompletetarget", this.gameObject, "time", 2f));
 
    }
    void qidao2()
    {
        iTween.RotateTo(shaobei, iTween.Hash("rotation", new Vector3(0, 0, 150), "easetype", iTween.EaseType.linear, "oncomplete", "qidao3", "oncompletetarget", this.gameObject, "time", 2f));
        // huomiao1 is swapped as soon as the tilt toward 150 begins, while huomiao2 waits for
        // qidao3 after this 2-second tween.
        huomiao1.gameObject.SetActive(false);
        yanwu1.gameObject.SetActive(true);
    }
    void qidao3()
    {
        huomiao2.gameObject.SetActive(false);
        yanwu2.gameObject.SetActive(true);
    }
}
