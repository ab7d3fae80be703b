/*
 * Plays a squirt effect. kaishi flips zxp over, hides the rope and the first water body, shows the
 * second and moves the tube. The flip's onstart callback sets a flag and shows the spray, and
 * Update then raises the second water level until it hits a cap.
 */
using UnityEngine;

public class jianyimeihuoqiyuanli : MonoBehaviour
{
    public Transform shui1, shui2;
    public Transform shiguan;
    public GameObject zxp, shengzi;
    public ParticleSystem penshui;
    public float h = 0;
    bool b = false;
    public float h1 = 0, h2 = 0;
    void Start()
    {
        shui1.GetComponent<Renderer>().material.SetFloat("_Position", -0.003f);
        shui2.GetComponent<Renderer>().material.SetFloat("_Position", -0.01f);
    }
    void Update()
    {
        float gaodu;
        // h1 and h2 go to the shader every frame, so changing them in the Inspector shows at once.
        shui1.GetComponent<Renderer>().material.SetFloat("_Property", h1);
        shui2.GetComponent<Renderer>().material.SetFloat("_Property", h2);
        if (b)
        {
            gaodu = shui2.GetComponent<Renderer>().material.GetFloat("_Position");
            // At 0.01 per second the level climbs from -0.01 to the 0.015 cap in about 2.5 s,
            // which shrinks the spray by about 0.01.
            gaodu += Time.deltaTime * 0.01f;
            if (gaodu > 0.015f)
            {
                gaodu = 0.015f;
                b = false;
                penshui.gameObject.SetActive(false);
            }
            shui2.GetComponent<Renderer>().material.SetFloat("_Position", gaodu);
            penshui.startSize -= Time.deltaTime * 0.004f;
        }
    }
    public void kaishi()
    {
        iTween.RotateTo(zxp, iTween.Hash("rotation", new Vector3(180, 0, 0), "time", 0.2f, "onstart", "fun1", "onstarttarget", this.gameObject, "easetype", iTween.EaseType.linear));

        shengzi.SetActive(false);

        shui1.gameObject.SetActive(false);

        shui2.gameObject.SetActive(true);
        shiguan.localPosition = new Vector3(0.0087f, -0.0062f, 0);
    }
    void fun1()
    {
        b = true;
        penshui.gameObject.SetActive(true);
    }

}
