/*
 * Pressing P computes the angle in degrees between the position vectors of v1 and v2, measured
 * from the world origin, and stores it in a.
 */
using UnityEngine;

public class asd : MonoBehaviour {

    public Transform v1;
    public Transform v2;
    public float a;
    public float b;
    float V1V2;
    float nor1;
    float nor2;  
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Start () {
	
	}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update () {
	
	    if(Input.GetKeyDown(KeyCode.P))
        {
            Test();
        }
	}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Test()
    {
         V1V2 = v1.position.x * v2.position.x + v1.position.y * v2.position.y + v1.position.z * v2.position.z;   //求点积
         nor1 = Mathf.Sqrt(v1.position.x * v1.position.x + v1.position.y * v1.position.y + v1.position.z * v1.position.z);
         nor2 = Mathf.Sqrt(v2.position.x * v2.position.x + v2.position.y * v2.position.y + v2.position.z * v2.position.z);//求范数的，也就是位移量
         // b is the cosine; for example, v1 at (1,0,0) and v2 at (0,1,0) give 0/1 = 0, so a is 90,
         // while an object at the origin makes b and a NaN.
         b = V1V2 / (nor1 * nor2);
         a = Mathf.Rad2Deg * Mathf.Acos(b);
    }
}
