using UnityEngine;

public class XuanZhuan : MonoBehaviour
{
    /// <summary>
    /// Public flag only; Start and Update here do nothing.
    /// </summary>
    public bool IsVrTrue = false;

    // Use this for initialization
    void Start()
    {

    }

    private void Update()
    {
    }
}
