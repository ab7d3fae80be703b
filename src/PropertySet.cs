/*
 * Plain data holder for one editable form entry. It stores label, unit and placeholder texts, a
 * current and an Init value for each of string, double, float, int, bool and Color, dropdown
 * options, and optional bounds for the double value. It has no methods.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropertySet
{
    public string strName = "";//清單中的名稱

    public string strEnd = "";//輸入欄後面的單位
    public string strCenter = "";//輸入欄中間的名稱
    public string strType = "";//控制敘述
    public string strPlaceholder = "";//提示字
    public bool isEnable = true;                    //是否永久啟用
    public bool isCanInit = true;                   //表單是否有初始化的字
    public string strProperty = "";                 //字串的資訊
    public string strInitProperty = "";
    public double dProperty = 0;                    //數字的資訊
    public double dInitProperty = 0;
    public float fProperty = 0;
    public float fInitProperty = 0;
    public int iProperty = 0;                       //整數的資訊
    public int iInitProperty = 0;
    public bool bProperty = false;                //bool 的資訊
    public bool bInitProperty = false;
    public Color colProperty = Color.white;       //color資訊
    public Color colInitProperty = Color.white;

    public List<string> dropdownLists = new List<string>();//dropdowm欄位用
    public bool isStrCannotEmpty = false;

    public bool isNameOrder = false;                //是否依名稱順序

    public bool isdMinMax = false;                  //是否使用大小判斷
    /// <summary>
    /// The defaults span the whole double range, so unless they are changed, any finite value lies
    /// between them.
    /// </summary>
    public double dmin = double.MinValue;
    public bool isdminInclude = false;
    public double dmax = double.MaxValue;
    public bool isdmaxInclude = false;
}
