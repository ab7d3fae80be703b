/*
 * Moves jiantou back and forth along x every frame. yanman moves mutiao and then swaps the huomiao
 * particle object for yanwu.
 */
using UnityEngine;

public class eryanghuatanyanman : MonoBehaviour {
    private int flg = 1;
    private float deltz;
    public Transform jiantou;
    public Transform mutiao;
    public ParticleSystem huomiao;
    public ParticleSystem yanwu;
 
    void Update ()
    {
        // Oscillates deltz between -0.05 and 0.05 at 0.25 per second; flg starts at 1, so the
        // swing begins on the first frame.
        deltz += Time.deltaTime * flg * 0.25f;
        if (deltz >= 0.05f)
        {
            deltz = 0.05f;
            flg = -1;
        }
        if (deltz <= -0.05f)
        {
            deltz = -0.05f;
            flg = 1;
        }

        // This reuses flg after any flip earlier in the same frame. The first half swing lasts 0.2
        // seconds and later ones 0.4 seconds, so jiantou travels between its start x minus 0.02
        // and plus 0.02.
        jiantou.position = new Vector3(jiantou.position.x+Time.deltaTime*flg*0.1f,jiantou.position.y,jiantou.position.z);

    }
    public void yanman()
    {
        // The move takes 3 seconds, and the flame is swapped only after it completes.
        iTween.MoveTo(mutiao.gameObject, iTween.Hash("position", new Vector3(0.022f, 0.165f,0), "oncomplete", "yanman1", "oncompletetarget", this.gameObject, "time",3f));
    }
    void yanman1()
    {
        huomiao.gameObject.SetActive(false);
        yanwu.gameObject.SetActive(true);
 
    }
}
