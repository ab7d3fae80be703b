/*
 * Message box component that, when destroyed, reactivates its optional input field and sets
 * Lab3D.isUnlocked and the main canvas's isModuleOpened to true.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using vJiGl01UUJfXfNWas3;

public class _SN_MessageBox_S : MonoBehaviour
{    
	public GameObject gmeTitle;
	public GameObject gmeMessage;
	public GameObject gmeImageTiShi;
	public GameObject gmeImageJingGao;

	public InputField inputField;

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start ()
	{

	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
	{
        
    }



    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDestroy()
	{
        // Without this null check, a box with no input field would throw here, and the flags below
        // would never be set.
        if (this.inputField != null)
        {
            this.inputField.ActivateInputField();
        }

        Lab3D.isUnlocked = true;

        // Finds the canvas object by name through GameObject.Find.
        GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(4574)).GetComponent<_CanvasMain_S>().isModuleOpened = true;
    }

	public int iType;
}
