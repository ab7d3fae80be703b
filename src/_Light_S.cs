/*
 * Sets the lighting once at start: it dims the left and top lights and switches on the bottom and
 * right light objects, leaving the back light untouched.
 */
using UnityEngine;

public class _Light_S : MonoBehaviour 
{
	public Light lightLeft;
	public Light lightRight;
	public Light lightTop;
	public Light lightBottom;
	public Light lightBack;



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start () 
	{
		this.lightLeft.intensity    = 0.50f;
		this.lightTop.intensity     = 0.75f;

		this.lightBottom.gameObject.SetActive(true);
		this.lightRight.gameObject.SetActive(true);


	}
}
