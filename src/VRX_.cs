/*
 * Empty subclass of VRX that adds no members of its own.
 */
using Baidu.VR;
using UnityEngine;

public class VRX_: VRX
{ 
}
