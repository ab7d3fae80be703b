using UnityEngine;

/// <summary>
/// The density-and-temperature scene (060): the lamp with its cap and flame, and the switches
/// that its flow lines and arrows read (LineCtrl060, JianTouCtrl060, phy_velverio_DengXin).
/// instance is the one in the scene.
/// </summary>
public class miduyuwendu : MonoBehaviour
{
    public static miduyuwendu instance;
    public GameObject denggai;              // the lamp cap
    public ParticleSystem particle;         // the flame
    public bool isFire;                     // the lamp burns
    public bool isAllow;                    // the flow lines may follow the warm air
    public bool isShowShiYiTu;              // show the diagram arrows
    public float changeColorY;              // arrows below this height change colour
    public GameObject gmeCubeAllParent;     // one flow path per child
    public GameObject gmeJianTouAllParent;  // the arrows of each path

    void Awake()
    {
        instance = this;
    }
}
