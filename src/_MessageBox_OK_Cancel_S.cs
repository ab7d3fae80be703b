/*
 * Declares a message-box component holding references to its title, message, two icon objects and
 * input field.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MessageBox_OK_Cancel_S : MonoBehaviour {

    public GameObject		gmeTitle;
    public GameObject		gmeMessage;
    public GameObject       gmeImageTiShi;
    public GameObject       gmeImageJingGao;
    public InputField		inputField;

    void Start () {
	}
		
	void Update () {
	}
}
