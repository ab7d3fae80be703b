/*
 * Both dialog methods ignore their arguments and return an empty string.
 */
using UnityEngine;

public class _FileDialog_S : MonoBehaviour
{
    public string OpenFileDialog(string str1, string str2, string str3)
    {
        return "";
    }

    public string SaveFileDialog(string str1, string str2, string str3, string str4)
    {
        return "";
    }
}
