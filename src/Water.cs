/*
 * Shows or hides the water object Shui through a public toggle; the frame callbacks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Water : MonoBehaviour {
	public GameObject Shui;
	public float R_Y;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start () {
		
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update () {
		
	} 
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void LateUpdate () {
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void WaterActive(){
		// Flips the object's own active flag, so two calls restore the original state.
		Shui.SetActive (!Shui.activeSelf);
	}
}
