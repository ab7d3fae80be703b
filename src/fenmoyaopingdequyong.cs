/*
 * Plays a scripted, click-driven animation with iTween: the test tube is brought along path "qsg"
 * and tilted, then its lid is lifted and the spoon dips, picks up powder, follows path "l1" and
 * tips it in. Each step ends by naming the next method in "oncomplete", so the steps run strictly
 * in chain order. At the end the powder models are swapped, the spoon is reset to its starting
 * pose, and the lid returns along "gz2".
 */
using UnityEngine;

public partial class fenmoyaopingdequyong : MonoBehaviour {

	public GameObject shiguan;//试管
	public GameObject yaoshi;//药匙
	public GameObject gaizi;//试管盖子
	public GameObject yaoshifenmo;//有粉末的药匙
	public GameObject shiguanfenmo;//有粉末的试管
	/// <summary>
	/// Set only in qsg1 once the tube has arrived, so tianjiatansuangai does nothing until then.
	/// </summary>
	bool b;//试管是否拿住
	Quaternion ysyaoshiro;
	Quaternion ysshiguanro;
	/// <summary>
	/// Records the starting poses before any tween moves the objects; tjtsg6 uses the spoon values
	/// to put it back.
	/// </summary>
	void Start () {
		ysyaoshi = yaoshi.transform.position;
		ysyaoshiro = yaoshi.transform.rotation;
		ysshiguan = shiguan.transform.position;
		ysshiguanro = shiguan.transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {

	}


    public void qushiguan()
    {
        // The callback is looked up by its name string on this object, so renaming qsg1 or any
        // tjtsg method silently breaks the chain.
        iTween.MoveTo(shiguan,
            iTween.Hash("path", iTweenPath.GetPath("qsg"),// 要移动到的位置
            "time", 2, // 使用的时间 
            "oncomplete", "qsg1", // 动画完成时回调的函数
            "oncompletetarget", this.gameObject)// 动画完成时回调函数所在的物体，也就是脚本所在物体
            ); 
    }

	void qsg1()
    {
		b = true;
		iTween.RotateTo (shiguan, new Vector3(0,0,-75),1);
    }
    public void tianjiatansuangai()
    {
		//旋转
		if (b) {
			iTween.RotateTo (gaizi, new Vector3 (180, 0, 0), 2);
            iTween.MoveTo(gaizi,
                iTween.Hash("path", iTweenPath.GetPath("gz1"),// 要移动到的位置
                "time", 2, // 使用的时间 
                "oncomplete", "tjtsg1", // 动画完成时回调的函数
                "oncompletetarget", this.gameObject// 动画完成时回调函数所在的物体，也就是脚本所在物体
                ) 
            );
		}
    }


    void tjtsg1()
    {
        yaoshi.SetActive(true);
        // The target keeps the spoon's current x and z and sets y to 0.057 as a world height, not
        // an offset.
        iTween.MoveTo(yaoshi, iTween.Hash( "position",new Vector3(yaoshi.transform.position.x, 0.057f,
       yaoshi.transform.position.z), "time", 2, 
          
            "oncomplete", "tjtsg2", // 动画完成时回调的函数
            "oncompletetarget", this.gameObject// 动画完成时回调函数所在的物体，也就是脚本所在物体
            ) 
        );
    }

    void tjtsg2()
    {
        yaoshifenmo.SetActive(true);
        // Rises back to y 0.152 in 0.3 s with linear easing, now showing the powder model.
        iTween.MoveTo(yaoshi, iTween.Hash( "position",new Vector3(yaoshi.transform.position.x, 0.152f,
        yaoshi.transform.position.z), "time", 0.3f,
             "easetype", iTween.EaseType.linear,// 要移动到的位置
       
        "oncomplete", "tjtsg3", // 动画完成时回调的函数
        "oncompletetarget", this.gameObject// 动画完成时回调函数所在的物体，也就是脚本所在物体
        ) 
     );
    }

    void tjtsg3()
    {
        iTween.RotateTo(yaoshi, iTween.Hash("rotation",new Vector3(0, 180, 15), "time", 0.2f,  
   "oncomplete", "tjtsg4", // 动画完成时回调的函数
   "oncompletetarget", this.gameObject// 动画完成时回调函数所在的物体，也就是脚本所在物体
   ) 
    );
    }


    void tjtsg4()
    {
        iTween.MoveTo(yaoshi,
      iTween.Hash("path", iTweenPath.GetPath("l1"),// 要移动到的位置
      "time", 2, // 使用的时间 
      "oncomplete", "tjtsg5", // 动画完成时回调的函数
      "oncompletetarget", this.gameObject// 动画完成时回调函数所在的物体，也就是脚本所在物体
      ) 
  );
    }

    void tjtsg5()
    {
		// Parenting makes the spoon follow the tube as it is rotated upright to (0, 0, 0).
		yaoshi.transform.parent = shiguan.transform;
		iTween.RotateTo(shiguan, iTween.Hash("rotation",new Vector3(0, 0, 0), "time", 0.2f,   
                "oncomplete", "tjtsg6", // 动画完成时回调的函数
   "oncompletetarget", this.gameObject// 动画完成时回调函数所在的物体，也就是脚本所在物体
   ) 
);
    }

    void tjtsg6()
    {
        // Hides the powder on the spoon and shows it in the tube, so the powder appears to move.
        yaoshifenmo.SetActive(false);
		//更换模型
		shiguanfenmo.SetActive(true);
		yaoshi.SetActive (false);
        // Unparenting comes before the reset, so the cached world pose is not changed by the
        // tube's transform.
        yaoshi.transform.parent = null;
        yaoshi.transform.rotation = ysyaoshiro;
        yaoshi.transform.position = ysyaoshi;
        iTween.RotateTo(gaizi, new Vector3(0, 0, 0), 2);
        iTween.MoveTo(gaizi,
         iTween.Hash("path", iTweenPath.GetPath("gz2"),// 要移动到的位置
         "time", 2
         )
     );
    }
}
