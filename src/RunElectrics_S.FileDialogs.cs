/*
 * Lets the user pick a .snp model file and passes its path to LoadFromFileKernel, and writes the
 * current lab state to a .snp file. LoadFromFile and SaveToFileKernel share the gme_CanvasMain
 * field: the open path always looks it up again, while the save path looks it up only when it is
 * still null. SaveToFileKernel writes a fixed sequence: a header with canvas scale and size, then
 * ElectricsCommon, the Lab3D scene settings, labScene, every lab object and LabProgram. Any reader
 * of these files must consume the same fields in the same order and types. SaveToFile and
 * SaveAsToFile only show a message pointing the user to Save As.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using Valve.VR;

public partial class RunElectrics_S : MonoBehaviour
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadFromFile()
    {
        // A missing canvas is only logged and the dialog still opens, so gme_CanvasMain may be
        // null when later code uses it.
        gme_CanvasMain = GameObject.Find("CanvasMain");
        if (gme_CanvasMain == null)
        {
            Debug.LogError("CanvasMain not found!");
        }
        Lab3D.mouseX = -3e+06f;
        Lab3D.mouseY = -3e+06f;

        string fileName = "";
        OpenFileName openFileName = new OpenFileName();
        openFileName.structSize = Marshal.SizeOf(openFileName);
        openFileName.filter = "模型文件(*.snp)\0*.snp\0";
        // A string of 1024 NUL characters gives the file buffer a fixed size, and maxFile is taken
        // from its Length so the two always agree; fileTitle uses 256 the same way.
        openFileName.file = new string(new char[1024]);
        openFileName.maxFile = openFileName.file.Length;
        openFileName.fileTitle = new string(new char[256]);
        openFileName.maxFileTitle = openFileName.fileTitle.Length;

        //根据当前运行目录确定打开对话框的初始目录
        string currentDir = System.Environment.CurrentDirectory;
        // The branches are tried in order and the first match wins. The first test uses Contains,
        // so it matches that name anywhere in the path, while the others match only at the end.
        // Any other directory falls back to Application.dataPath.
        if (currentDir.Contains("PROGRAM_DIR_1") || currentDir.EndsWith("PROGRAM_DIR_1_END"))
        {
            openFileName.initialDir = "MODEL_DIR_1";
        }
        else if (currentDir.EndsWith("PROGRAM_DIR_2") || currentDir.EndsWith("PROGRAM_DIR_2_ALT"))
        {
            openFileName.initialDir = "MODEL_DIR_2";
        }
        else if (currentDir.EndsWith("PROGRAM_DIR_3") || currentDir.EndsWith("PROGRAM_DIR_3_ALT"))
        {
            openFileName.initialDir = "MODEL_DIR_3";
        }
        else if (currentDir.EndsWith("PROGRAM_DIR_4") || currentDir.EndsWith("PROGRAM_DIR_4_ALT"))
        {
            openFileName.initialDir = "MODEL_DIR_4";
        }
        else
        {
            openFileName.initialDir = Application.dataPath;
        }

        openFileName.title = "打开模型";
        openFileName.defExt = "snp";
        openFileName.flags = 0x00080000 | 0x00001000 | 0x00000800 | 0x00000200 | 0x00000008;

        if (WinDll.GetOpenFileName(openFileName))
        {
            fileName = openFileName.file;
        }
        // fileName stays empty when GetOpenFileName returns false, and then nothing is loaded.
        if (fileName != "")
        {
            LoadFromFileKernel(fileName);
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SaveToFile()
    {
        Lab3D.ShowMessageBox("错误", "请点击【另存为】保存模型！", 0, null);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool SaveToFileKernel(string fileName)
    {
        // An empty name is rejected with a message and false, before any file is touched.
        if (fileName == "")
        {
            Lab3D.ShowMessageBox("错误", "未选中文件！", 0, null);
            return false;
        }
        // The extension test is case-insensitive, so "Lab.SNP" passes. Any other extension gets
        // the same "no file selected" message as an empty name.
        if (fileName.ToLower().EndsWith(".snp"))
        {
            // The drive root of the common program files path, none where that folder is not set,
            // e.g. "C:\" becomes "C:\Windows", so saving anywhere under that folder is refused.
            if (fileName.StartsWith(System.IO.Path.GetPathRoot(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles)) + "Windows"))
            {
                Lab3D.ShowMessageBox("错误", "不再支持保存到系统目录，请更改路径后再进行保存！", 0, null);
                return false;
            }
            else
            {
                try
                {
                    FileStream fileStream;
                    BinaryWriter binaryWriter;
                    {
                        // If the lookup still finds nothing, reading its transform below throws,
                        // and the catch turns that into an error box and false.
                        if (gme_CanvasMain == null)
                        {
                            gme_CanvasMain = GameObject.Find("CanvasMain");
                        }
                        // FileMode.Create truncates an existing file, so a save replaces the whole
                        // previous content.
                        fileStream = new System.IO.FileStream(fileName, FileMode.Create);
                        binaryWriter = new BinaryWriter(fileStream);
                        // BinaryWriter writes the marker string with a length prefix, followed by
                        // the integer 3 as a four-byte int.
                        binaryWriter.Write("EnD");
                        binaryWriter.Write(3);
                        binaryWriter.Write(gme_CanvasMain.transform.localScale.x);
                        binaryWriter.Write(gme_CanvasMain.transform.localScale.y);
                        binaryWriter.Write(gme_CanvasMain.transform.localScale.z);
                        // Width and height come from the canvas RectTransform rect, written after
                        // the three scale components.
                        binaryWriter.Write(gme_CanvasMain.GetComponent<RectTransform>().rect.width);
                        binaryWriter.Write(gme_CanvasMain.GetComponent<RectTransform>().rect.height);

                        ElectricsCommon.Save(binaryWriter);

                        binaryWriter.Write(Lab3D.currentSceneName);
                        binaryWriter.Write(Lab3D.currentSceneTitleName);
                        binaryWriter.Write(Lab3D.currentSceneNotesName);
                        binaryWriter.Write(Lab3D.currentSceneType);
                        binaryWriter.Write(Lab3D.fTimeScale);
                        binaryWriter.Write(Lab3D.standardAP);
                        binaryWriter.Write(Lab3D.standardT);
                        binaryWriter.Write(Lab3D.standardV);
                        binaryWriter.Write(Lab3D.standardR);
                        binaryWriter.Write(Lab3D.environmentT);
                        binaryWriter.Write(Lab3D.environmentQiTi);
                        binaryWriter.Write(Lab3D.strNumberRule);
                        binaryWriter.Write(Lab3D.iPlayStation);
                        binaryWriter.Write(Lab3D.iEditStation);

                        int i;

                        Lab3D.labScene.Save(binaryWriter);
                        binaryWriter.Write(Lab3D.ObjNameNO);
                        // The count goes before the objects so a reader knows how many records
                        // follow.
                        binaryWriter.Write(Lab3D.labObjs.Count);
                        for (i = 0; i < Lab3D.labObjs.Count; i++)
                        {
                            // Each object's ToString text is written just before its own Save
                            // data, so every record begins with that string.
                            binaryWriter.Write(Lab3D.labObjs[i].ToString());
                            Lab3D.labObjs[i].Save(binaryWriter);
                        }

                        LabProgram.Save(binaryWriter);

                        binaryWriter.Flush();//将缓冲区数据保存到文件流中

                        binaryWriter.Close();
                        fileStream.Close();
                    }
                }
                catch (Exception e)
                {
                    // Any exception while writing ends the save with this message and false.
                    Lab3D.ShowMessageBox("错误", "保存模型文件错误！", 0, null);
                    return false;
                }
            }
        }
        else
        {
            Lab3D.ShowMessageBox("错误", "未选中文件！", 0, null);
            return false;
        }

        // True is reached only after every section has been written and both streams closed.
        return true;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SaveAsToFile()
    {
        // Like SaveToFile, this only shows a message and does not call SaveToFileKernel.
        Lab3D.ShowMessageBox("错误", "请点击【另存为】保存模型！", 0, null);
    }
}
