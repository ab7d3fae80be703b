using UnityEngine;
using UnityEngine.UI;


public class CanvasForNotes : MonoBehaviour
{
    public GameObject gmeContentNote;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {           
        // Runs every frame so the panel height follows the text as it changes; the width is held
        // fixed at 285.
        gmeContentNote.GetComponent<RectTransform>().sizeDelta = 
            new Vector2(285,gmeContentNote.GetComponent<Text>().preferredHeight);
           
    }

    public void Lock()
    {
        Lab3D.isMouseCtrlButton = true;
    }
}
