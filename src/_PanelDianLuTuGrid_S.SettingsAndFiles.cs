/*
 * Handles a settings button that hides the drawing and menu panels, shows the client panel and
 * finds or creates a board canvas beside the parent panel. It also saves the board to a
 * user-chosen .piz file through a native save dialog, loads a board from a bundled TextAsset, and
 * toggles between the drawing and client panels. Saving and loading use the same layout: a header
 * string, an Int32 version, the labObjDianLuTu payload, then a trailing string. Loading keeps the
 * current colours and grid flag and puts Lab3D.strNowFileVersion back once reading is done.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonSettingClick()
    {
        string strName = "";
        string strLastGmeName = "";
        GameObject gmeCanvasGrid = null;

        gmePanelDLT.SetActive(false);
        gmePanelClient.SetActive(true);
        gmePanelMenu.SetActive(false);
        gmePanelMenuWire.SetActive(false);

        Lab3D.lastSelectedGmeObjName = labObjDianLuTu.name;

        strName = @"Prefabs/数字实验模式/数字电路印制板";
        // Keeps the text after the last slash: for "A/B/C", LastIndexOf gives 3, so the start is 4
        // and the length is 5 - 3 - 1 = 1, which yields "C".
        strLastGmeName = strName.Substring(strName.LastIndexOf("/") + 1, strName.Length - strName.LastIndexOf("/") - 1);
        // Reuses an existing sibling whose name starts with that text, so repeated clicks don't
        // create duplicate canvases.
        gmeCanvasGrid = Lab3D.GetChildGameObjectStartsWith(gameObject.transform.parent.gameObject, strLastGmeName);
        SetPropertyPanel();

        if (gmeCanvasGrid == null)
        {
            gmeCanvasGrid = GameObject.Instantiate(Resources.Load(strName), Vector3.zero, Quaternion.identity) as GameObject;
            gmeCanvasGrid.transform.SetParent(gameObject.transform.parent);
            // Scales the canvas uniformly by base over current scale: with a base of 1 and a scale
            // of 2, every axis becomes 0.5.
            gmeCanvasGrid.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            RectTransform rect = gmeCanvasGrid.GetComponent<RectTransform>();
            Rect rtPanelFrom = gameObject.transform.parent.gameObject.GetComponent<RectTransform>().rect;
            // Puts the canvas half the parent's width to the left: a parent 800 wide gives an x of
            // -400.
            rect.anchoredPosition = new Vector2(-rtPanelFrom.width / 2, 0);
        }

        // In 3D or VR the z position is forced to 0 whether the canvas was new or reused.
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
            gmeCanvasGrid.transform.localPosition = new Vector3(gmeCanvasGrid.transform.localPosition.x, gmeCanvasGrid.transform.localPosition.y, 0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveDLTToFile()
    {
        string strPathFile = "";
        Lab3D.mouseX = -3000000; Lab3D.mouseY = -3000000;
        strPathFile = "";
        OpenFileName ofn = new OpenFileName();
        ofn.structSize = Marshal.SizeOf(ofn);
        ofn.filter = "piz文件(*.piz)\0*.piz\0";//要选择的文件后缀 
        // The dialog writes the chosen path into this 1024-character buffer; maxFile tells it that
        // limit.
        ofn.file = new string(new char[1024]);
        ofn.maxFile = ofn.file.Length;
        ofn.fileTitle = new string(new char[256]);
        ofn.maxFileTitle = ofn.fileTitle.Length;
        ofn.initialDir = Application.dataPath;
        ofn.title = "另存为数字印制板";
        ofn.defExt = "piz";//显示文件的类型
        ofn.flags = 0x00080000 | 0x00000800 | 0x00000008;
        // Nothing is written if the dialog returns false.
        if (WinDll.GetSaveFileName(ofn))
        {
            strPathFile = ofn.file;
            if (strPathFile != "")
            {
                // FileMode.Create replaces any existing file at that path.
                FileStream writeFile = new FileStream(strPathFile, FileMode.Create);
                BinaryWriter topBinaryWriter = new BinaryWriter(writeFile);
                // This write order must match the reads in LoadDLTFormFile.
                topBinaryWriter.Write("DZL");
                int iVersion = 3;
                topBinaryWriter.Write(iVersion);
                labObjDianLuTu.Save(topBinaryWriter);
                topBinaryWriter.Write("数字印制板");

                topBinaryWriter.Flush();
                topBinaryWriter.Close();
                writeFile.Close();
            }
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadDLTFormFile(string strFileName)
    {
        // These are captured before Load and written back afterwards, so whatever values the
        // payload holds for them are replaced.
        Color colBack, colFront, colObj, colWire;
        bool isShowGrid;
      
        Stream topUnityPackStream = null; BinaryReader topBinaryReader = null;
        { topUnityPackStream = new MemoryStream((Resources.Load("数字电路/数字电路印制板/" + strFileName) as TextAsset).bytes); }
        topBinaryReader = new BinaryReader(topUnityPackStream);
        {
            {
                colBack = labObjDianLuTu.colBG;
                colFront = labObjDianLuTu.colFront;
                colObj = labObjDianLuTu.colObj;
                colWire = labObjDianLuTu.colWire;
                isShowGrid = labObjDianLuTu.isShowGrid;

                topBinaryReader.ReadString();
                string strVersionTmp = Lab3D.strNowFileVersion;
                // The file's version is exposed through Lab3D.strNowFileVersion while the payload
                // is read, then the previous value is restored.
                int iVersion = topBinaryReader.ReadInt32(); Lab3D.strNowFileVersion = iVersion.ToString();
                // For versions above 3 the payload is skipped and a message is shown, but the
                // colours are still restored and the refresh still runs.
                if (iVersion <= 3)
                {
                    labObjDianLuTu.Load(topBinaryReader);
                    topBinaryReader.ReadString();
                }
                else
                {
                    Lab3D.ShowMessageBox("电子原件版本过新，不能识别，请更新软件！", "", 0, null);
                }
                topBinaryReader.Close();
                topUnityPackStream.Close();

                labObjDianLuTu.colBG = colBack;
                labObjDianLuTu.colFront = colFront;
                labObjDianLuTu.colObj = colObj;
                labObjDianLuTu.colWire = colWire;
                labObjDianLuTu.isShowGrid = isShowGrid;
                Lab3D.strNowFileVersion = strVersionTmp;
            }

            // Refreshes state, grid and diagram after loading, then calls the middle-button
            // handler.
            Refresh_In_Start();
            ReFreshGrid(0);
            ReFreshDianLuTu(0);

            OnButtonMiddleClick();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnShowPanelDLT_Click()
    {
        // Each call flips which of the two panels is shown and changes the button label to match.
        if (gmePanelDLT.activeSelf == true)
        {
            gmePanelDLT.SetActive(false);
            gmePanelClient.SetActive(true);
            gmeButtonBZK_Text.text = "工具栏";
        }
        else
        {
            gmePanelDLT.SetActive(true);
            gmePanelClient.SetActive(false);
            gmeButtonBZK_Text.text = "示波器";
        }
    }
}
