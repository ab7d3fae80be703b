using UnityEngine;
using UnityEngine.UI;

public class _MessageBox_S : MonoBehaviour {

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
    }

    /// <summary>
    /// Gives focus back to the input field that was in use when the box opened, whichever way the
    /// box gets closed.
    /// </summary>
    void OnDestroy()
    {
        if (inputField != null)
        {
            inputField.ActivateInputField();
        }
    }

    public GameObject gmeTitle, gmeMessage;
    public GameObject gmeImageTiShi, gmeImageJingGao;

    public void ExitTiShi()
    {
        Destroy(gameObject);
    }

    public InputField inputField;
    public int iType;       //0为info 1为warning 2为error
}
