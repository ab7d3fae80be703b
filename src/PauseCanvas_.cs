/*
 * Empty subclass of PauseCanvas that adds no members of its own.
 */
using Baidu.VR;
using UnityEngine;

public class PauseCanvas_ : PauseCanvas
{
    
}
