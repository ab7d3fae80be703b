/*
 * Holds private setting fields: type, label, options, initial choice, and bool, int and float
 * bounds.
 */
using UnityEngine;

public class ParameterSetting_S
{
    string strtype;
    bool initCheck;
    string strShow;
    string[] strOptions;//特殊属性可供选择
    string iniOption;
    int checkTag;
    bool boolMin;
    bool boolMax;
    int intMin;
    int intMax;
    float floatMin;
    float floatMax;
}
