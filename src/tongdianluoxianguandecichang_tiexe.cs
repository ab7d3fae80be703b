/*
 * Jitters one scattered piece. Once gomove is set and canmove is true, Update moves it on five
 * frames and stops on the sixth. Touching a trigger named "zhencongci" clears canmove, and nothing
 * here sets it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class tongdianluoxianguandecichang_tiexe : MonoBehaviour {

    public bool gomove;
    public bool canmove;
    int movecount;//移动间隔计数
    public float movedistance;
    // Update is called once per frame
    void Update()
    {
        if (gomove)
        {
            if (canmove)
            {
                movecount++;
                if (movecount > 5)
                {
                    gomove = false;
                    movecount = 0;
                }
                else
                {
                    // Each axis step is movedistance times an integer from -5 to 5 times a value
                    // from 0 to 1, scaled by the frame time.
                    transform.Translate(new Vector3(movedistance * Random.Range(-5, 6) * Random.value * Time.deltaTime
                        , 0, movedistance * Random.Range(-5, 6) * Random.value * Time.deltaTime));
                }
            }

        }

    }

    private void OnTriggerEnter(Collider other)
    {
        if (gomove)
        {
            if (other.name == "zhencongci")
            {
                canmove = false;
            }
        }

    }
}
