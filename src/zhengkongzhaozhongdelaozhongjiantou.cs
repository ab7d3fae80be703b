using UnityEngine;

public class zhengkongzhaozhongdelaozhongjiantou : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}

	private float tmp;
	private float flg = 1f;

	// Update is called once per frame
	void Update ()
	{
		

		
		// The direction flips once the travelled offset passes 0.01 either way.
		if(Mathf.Abs(tmp) > 0.01f)
		{
			flg = -1*flg;
		}
		
		tmp+= 0.001f*flg;
		
		transform.Translate(0,0.0005f*flg,0);
		
		
	}
}
