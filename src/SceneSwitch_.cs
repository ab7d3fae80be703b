/*
 * Empty subclass of SceneSwitch that adds no members of its own.
 */
using Baidu.VR;
using UnityEngine;

public class SceneSwitch_ : SceneSwitch
{
   
}
