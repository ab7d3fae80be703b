/*
 * Empty subclass of Brightness that adds no members of its own.
 */
using Baidu.VR;
using UnityEngine;

public class Brightness_:Brightness
{
    
}
