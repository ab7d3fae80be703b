/*
 * Plain data holder grouping a device object, a terminal object, its number, points and circuit
 * node.
 */
using UnityEngine;
using System.Collections.Generic;
using Lab.Electrics.Kernel;

public class ElectricsDeviceJieXianZhuInfo
{
    public GameObject DeviceObjcet;
    public GameObject gmeJieXianZhu;
    public int iNumber = 0;
    public List<Vector3> Points = new List<Vector3>();
    public CircuitNode Node = null;
}
