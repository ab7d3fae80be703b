using UnityEngine;

public partial class _FanSheGuangXian_S : _GuangXian_S
{
    // A reflected beam is set up by VelverioShiHua and traced when the beam that made it calls
    // RayDetection, so the source beam's Awake, Start and Update do not run for it.
    void Awake()
    {
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
