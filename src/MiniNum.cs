/*
 * Holds an inspector-assigned list of objects; Start and Update do nothing.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 微缩仿真试验台用，数字2100颗种子版排列，未接入
/// </summary>
public class MiniNum : MonoBehaviour
{
    public List<GameObject> listNum;

    void Start()
    {
        
    }

    void Update()
    {

    }
}
