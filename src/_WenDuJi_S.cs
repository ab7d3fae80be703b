using UnityEngine;

public class _WenDuJi_S : MonoBehaviour
{
    public GameObject ShiShuTxt;

    private TextMesh XianShiTxt;

    // Start is called before the first frame update
    void Start()
    {
        // ShiShuTxt must carry a TextMesh, or Update throws every frame.
        XianShiTxt = ShiShuTxt.GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        XianShiTxt.text = "0.000";
    }
}
