using UnityEngine;

/// <summary>
/// 改变模具状态
/// </summary>
public class ChangeModelMold : MonoBehaviour {
    /// <summary>
    /// 模具物体
    /// </summary>
    public GameObject[] Models;
    /// <summary>
    /// 模具编号
    /// </summary>
    public static int moldNum;
	/// <summary>
	/// 开始
	/// </summary>
	void Start () {
		
	}
	/// <summary>
	/// 更新
	/// </summary>
	void Update () {
		
	}
	/// <summary>
	/// 改变模具
	/// </summary>
	/// <param name="_moldNum">_moldNum.模具编号</param>
	public void ChangeMold(int _moldNum)
    {
        // Exactly one mold stays active; an index outside the array hides all of them.
        for (int i = 0; i < Models.Length; i++)
        {
            if (i == _moldNum)
            {
                Models[i].SetActive(true);
            }
            else
            {
                Models[i].SetActive(false);
            }
        }
    }
}
