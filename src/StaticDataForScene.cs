/*
 * Holds static X, Y and rotation lists that every instance and caller share, plus a flag.
 * OnClearAll empties them from the end.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StaticDataForScene : MonoBehaviour
{
    public static List<float> posX = new List<float>();
    public static List<float> posY = new List<float>();

    public static List<float> rotate = new List<float>();
    public static bool isChange;

    private void Start()
    {
        

    }


    void Update()
    {
        

    }

    public static void OnClearAll()
    {//清除所有笔记; 
        // Removes from the back so RemoveAt never shifts indices still to visit. posY and rotate
        // lose only indices below posX's count, so extra entries survive: with posX of 2 and posY
        // of 3, posY keeps its third item.
        for(int i = posX.Count-1; i >=0; i--)
        {
            posX.RemoveAt(i);
            if (i < posY.Count) posY.RemoveAt(i);
            if (i < rotate.Count) rotate.RemoveAt(i);
        }
       
    }
}
