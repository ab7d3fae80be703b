using UnityEngine;
using UnityEngine.UI;

public class TuTouJingUi_S : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {

    }

    //UIを閉じる
    public void OnClickClose()
    {
        // Hides by deactivation; it stays off until set active again.
        this.gameObject.SetActive(false);
    }
}
