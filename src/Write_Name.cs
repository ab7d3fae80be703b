/*
 * Writes the given text plus an extra line break to LableName.txt, replacing any existing file.
 */
using System.IO;
using UnityEngine;

public class Write_Name : MonoBehaviour
{
    string url;
    int End;
    private void Awake()
    {
        url = Application.dataPath;
        // Substring up to the last slash gives the folder holding the data folder.
        End = url.LastIndexOf("/");
    }

    public void writeName(string na)
    {
        StreamWriter streamWriter;
        FileInfo fileInfo = new FileInfo(url.Substring(0, End) + "/LableName.txt");

        streamWriter = fileInfo.CreateText();
        streamWriter.WriteLine(na + "\r\n");
        streamWriter.Close();
        streamWriter.Dispose();

    }
}
