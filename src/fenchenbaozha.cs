using UnityEngine;

public class fenchenbaozha : MonoBehaviour
{
    public GameObject yuantong;
    bool b;
    /// <summary>
    /// A value of 0 or -1 means no countdown is running.
    /// </summary>
    float tmpt;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (b)
        {
            b = false;
            // Real time is unaffected by timeScale, so the delay holds even when time is paused or
            // scaled.
            tmpt = Time.realtimeSinceStartup;
        }
        if (tmpt > 0)
        {
            if (Time.realtimeSinceStartup - tmpt > 0.75f)
            {
                // Setting -1 ends the countdown, so the path plays once per start command.
                tmpt = -1;
                iTween.MoveTo(yuantong, iTween.Hash("path", iTweenPath.GetPath("fenchenbaozhaguiji"), "time", 0.5f, "easetype", iTween.EaseType.linear));
            }
        }
    }
    public void kaishi()
    {
        b = true;
    }
}
