/*
 * Mirrors a named program variable (strBLName) into a Unity InputField and writes edits back.
 * Update runs each frame and, unless the field is focused or a GameObject found by name exists,
 * shows the variable's numeric value formatted by Lab3D.strNumberRule. OnEndEdit parses the typed
 * text, stores it in the variable, splits the variable's name at a separator into an object show
 * name and a value name, and sends a message carrying that value name to the object's GameObject.
 * Every exit of OnEndEdit clears Lab3D.strFocus.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Panel2DText_InputFieldSource_S : MonoBehaviour {
	public string strBLName="BL_Text";
	public InputField inputField;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Start () {
		// Update reads inputField every frame, so the InputField must sit on this same GameObject.
		inputField = gameObject.GetComponent<InputField>();
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update () {
		int iBL;
		
		// Skipping the refresh while focused keeps each frame from overwriting what the user is
		// typing.
		if(inputField.isFocused==true){
			Lab3D.strFocus=gameObject.name;
			return;
		}
		
		// While this named object exists, the field also claims focus and its text is left alone.
		if(GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(13276))!=null){
			Lab3D.strFocus=gameObject.name;
			return;
		}
		
		iBL=LabProgram.NameToIndex(strBLName); 
		if(iBL==-1)                     return;
		
		// A stored value that is not numeric leaves the field as it is.
		float v;
		if(float.TryParse(LabProgram.BLs[iBL].strValue, out v)==false) return;
		inputField.text = v.ToString(Lab3D.strNumberRule);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnMouseDown(){
		Lab3D.isMouseCtrlButton=true;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnEndEdit(){ 	
		float fValue;
		if(float.TryParse(inputField.text, out fValue)==false){//Number Check
			Lab3D.strFocus="";
			return;
		}

		int b=LabProgram.NameToIndex(strBLName);
		if(b==-1){
			Lab3D.strFocus="";
			return;
		}

		if(LabProgram.BLs[b].strType==vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842)){ 
			Lab3D.strFocus="";
			return; 
		}//Check Local BL

		// The stored text is reformatted with strNumberRule rather than kept as typed.
		LabProgram.BLs[b].strValue = fValue.ToString(Lab3D.strNumberRule);

		// With no separator in the name there is no target object, so nothing is sent.
		int iPos=LabProgram.BLs[b].name.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234), 0);
		if(iPos==-1){
			Lab3D.strFocus="";
			return;
		}

		string strObject;
		string strValueName;
		// Substring(iPos+1) skips exactly one character; for a 9-character name with the separator
		// at index 4, the object is characters 0 to 3 and the value name is the last 4.
		strObject=LabProgram.BLs[b].name.Substring(0,iPos);
		strValueName=LabProgram.BLs[b].name.Substring(iPos+1,LabProgram.BLs[b].name.Length-iPos-1);

		LabObject lObj;
		lObj = Lab3D.FindLabObjectByShowName(strObject);
		if(lObj==null){
			Lab3D.strFocus="";
			return;
		}

		LabProgram.strValue_tmp = LabProgram.BLs[b].strValue; //for flicker

		// The first argument picks the method called on the target GameObject; the value name is
		// passed to it.
		lObj.gmeObj.SendMessage(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12848),strValueName);
		Lab3D.strFocus="";
	}
}
