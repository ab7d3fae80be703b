using UnityEngine;
using DG.Tweening;
public class BlueMatCtrl : MonoBehaviour
{
    public MeshRenderer render;
    private MeshRenderer renderSelf;
    private float a;
    private float b = 225;
    // Use this for initialization
    void Start()
    {
        renderSelf = this.GetComponent<MeshRenderer>();
    }
    /// <summary>
    /// Each arriving particle adds 8 to a and subtracts 8 from b, with alpha taken over 225; after
    /// 5 particles this one is at 40/225 ≈ 0.18 and the other at 185/225 ≈ 0.82.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if(other.name == "ysbPfb")
        {
            a += 8;
            b -= 8;
            renderSelf.material.color = new Color(renderSelf.material.color.r, renderSelf.material.color.g, renderSelf.material.color.b, a / 225);
            render.material.color = new Color(render.material.color.r, render.material.color.g, render.material.color.b, b/225);
            // Hiding the particle keeps it from triggering again.
            other.gameObject.SetActive(false);
            if (Phy_velverio_039_liu.instance.isShow)
            {
                renderSelf.enabled = true;
                this.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
