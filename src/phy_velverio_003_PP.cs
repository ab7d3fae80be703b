/*
 * Plays a sound when this body hits the object named obj_2, at most three times, with the volume
 * set from its vertical speed.
 */
using UnityEngine;

public class phy_velverio_003_PP : MonoBehaviour
{
    public AudioSource theSound;
    int i; // 등장한 차수
    public int countPlay=0;
	
	void Start () {
        
	}
    /// <summary>
    /// 충돌 함수?의 시작
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "obj_2")
        {
            // Passes only while countPlay is 0, 1 or 2, so a fourth hit makes no sound.
            if (countPlay <= 2)
            {
                countPlay++;
                i++; //차수를 올림&i 의 순차적 증가
                if (theSound.isPlaying)
                {
                    theSound.Stop();
                }
                // A vertical speed of 0.4 gives a volume of 0.4.
                theSound.volume = Mathf.Abs(gameObject.GetComponent<Rigidbody>().velocity.y);
                theSound.Play();
            }
        }

    }

}
