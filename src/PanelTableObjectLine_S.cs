/*
 * Handles one row of the table panel. A press asks the shared content object to clear its
 * selection, then greys this row and marks it selected; the cell scripts read isSelected. Toggle
 * changes are forwarded to the content object along with this row's index.
 */
using UnityEngine;
using UnityEngine.UI;
public class PanelTableObjectLine_S : MonoBehaviour
{
    public GameObject gmeContent;
    public Toggle toggle;
    public bool isSelected;
    public int index;
    public LabObjectTable labObjTable;
    
    void Awake()
    {

    }
    
    void Start()
    {

    }
    
    void Update()
    {

    }
    public void OnPointDown()
    {
        Lab3D.isMouseCtrlButton = true;
        gmeContent.GetComponent<_PanelTableObject_S>().SelectNull();
        // SelectNull runs first so that only this row stays highlighted.
        gameObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        this.isSelected = true;
    }
    public void OnToggleChanged()
    {
        gmeContent.GetComponent<_PanelTableObject_S>().ChangeToggle(index, toggle.isOn);
    }
    public void OnTextDataDown()
    {
        if (this.isSelected == false)
        {
            return;
        }
    }
    public void NoMove()
    {
    }

}
