using UnityEngine;
using UnityEngine.UI;

public class _PanelCurveObjectSettingLine_S : MonoBehaviour
{

    public GameObject gmePanelCurveObjectSetting;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPointDown()
    {
        // Hands this line object to the settings panel as its selection;
        // gmePanelCurveObjectSetting must be assigned and carry _PanelCurveObjectSetting_S.
        gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().SelectGme(gameObject);
    }
}
