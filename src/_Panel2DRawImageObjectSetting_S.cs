/*
 * Edits the settings of one selected 2D raw-image lab object from a dialog panel. Start copies the
 * object's sizes, colors, toggles, link target and texture into the widgets and private fields. A
 * Win32 file picker and the GetImage coroutine can swap in a new image, which updates the private
 * texture and size fields and the first width/height inputs. OnApply validates all six size inputs
 * before it writes anything, then copies everything back to the object and marks it changed.
 * OnOkClick runs OnApply and closes the panel only when it succeeded, and the lock-scale handlers
 * keep width1 and height1 at the image's aspect ratio.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine.Networking;

public class _Panel2DRawImageObjectSetting_S : MonoBehaviour {

    /// <summary>
    /// The object being edited. Start finds it by the last selected object's name, and only OnApply
    /// writes to it.
    /// </summary>
    private LabObject2DRawImage labObj2DRawImage;
    /// <summary>
    /// Its localScale converts between screen pixels and canvas units, both in GetImage's size
    /// limits and in the link offsets OnApply computes.
    /// </summary>
    private GameObject gmeCanvasMain;

    public InputField inputFieldWidth_now;
    public InputField inputFieldHeight_now;
    public InputField inputFieldWidth1;
    public InputField inputFieldHeight1;
    public InputField inputFieldWidth2;
    public InputField inputFieldHeight2;

    public Image imageColor1;
    public Image imageBG1;

    public Image imageColor2;
    public Image imageBG2;

    public Toggle toggleLockScale1;
    public Toggle toggleLockScale2;
    public Dropdown dropDownRelativeType;
    public Toggle toggleIsTextPositionLock;

    public Button buttonSelectFile;
    public Text textFileName;

    /// <summary>
    /// Width divided by height of the source image. For a 1600x800 image it is 2, so with the lock
    /// on, a width of 400 gives a height of 200.
    /// </summary>
    private float fSourceScale;
    /// <summary>
    /// fWidth and fHeight hold the display size after GetImage's screen clamp and stay here until
    /// OnApply copies them to the object.
    /// </summary>
    private float fWidth;
    private float fHeight;
    /// <summary>
    /// OnApply sets this to true only after it has fully succeeded, and OnOkClick reads it to
    /// decide whether to close.
    /// </summary>
    private bool isApplyOK = false;

    /// <summary>
    /// The pending texture. GetImage replaces it, but the object receives it only in OnApply, so a
    /// loaded image that is never applied does not reach the object.
    /// </summary>
    private Texture2D texture2D;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start () {
        gmeCanvasMain    = GameObject.Find("CanvasMain");
        if (gmeCanvasMain == null)
            Debug.LogError("找不到CanvasMain");
        // If no object matches, Start returns early and the widgets keep their scene defaults.
        labObj2DRawImage = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) as LabObject2DRawImage;
        if (labObj2DRawImage == null)
            return;

        inputFieldWidth_now.text = labObj2DRawImage.fWidth_now.ToString();
        inputFieldHeight_now.text = labObj2DRawImage.fHeight_now.ToString();

        inputFieldWidth1.text = labObj2DRawImage.fWidth1.ToString();
        inputFieldHeight1.text = labObj2DRawImage.fHeight1.ToString();

        inputFieldWidth2.text = labObj2DRawImage.fWidth2.ToString();
        inputFieldHeight2.text = labObj2DRawImage.fHeight2.ToString();

        imageColor1.color = labObj2DRawImage.colRawImage1;
        imageBG1.color = labObj2DRawImage.colBG1;

        imageColor2.color = labObj2DRawImage.colRawImage2;
        imageBG2.color = labObj2DRawImage.colBG2;

        toggleLockScale1.isOn = labObj2DRawImage.isLockScale1;
        toggleLockScale2.isOn = labObj2DRawImage.isLockScale2;
        toggleIsTextPositionLock.isOn = labObj2DRawImage.isTextPositionLock;

        // Rebuilds the link list. Index 0 is the world-coordinates entry, followed by the showName
        // of each other lab object in list order, and the edited object is skipped so it cannot
        // link to itself.
        dropDownRelativeType.options.Clear();
        Dropdown.OptionData di;
        di = new Dropdown.OptionData();
        di.text = "世界坐标";
        dropDownRelativeType.options.Add(di);
        for (int i = 0; i<Lab3D.labObjs.Count; i++) {
            if (Lab3D.labObjs[i] == labObj2DRawImage)
                continue;
            di = new Dropdown.OptionData();
            di.text = Lab3D.labObjs[i].showName;
            dropDownRelativeType.options.Add(di);
        }
        // Defaults to world coordinates, then selects the first option whose text equals the
        // linked object's showName. Matching is by display text, so among duplicate names the
        // first one wins.
        dropDownRelativeType.value = 0;
        if (labObj2DRawImage.labObjTextLink != null) {
            for (int i = 0; i<dropDownRelativeType.options.Count; i++) {
                if (dropDownRelativeType.options[i].text == labObj2DRawImage.labObjTextLink.showName) {
                    dropDownRelativeType.value = i;
                    break;
                }
            }
        }

        // Copying the object's current image data means OnApply writes back unchanged values when
        // no new file is loaded.
        texture2D = labObj2DRawImage.texture2D;

        fWidth = labObj2DRawImage.fWidth;
        fHeight = labObj2DRawImage.fHeight;
        fSourceScale = labObj2DRawImage.fSourceScale;
        textFileName.text = labObj2DRawImage.strFileName;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnImageColor1Click() {
        // The swatch Image passed here is the one whose color OnApply later reads back as the
        // chosen color.
        GameObject.Find("CameraMain").GetComponent<CameraMain_S>().ShowColorBox(imageColor1.gameObject, imageColor1.color);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnImageColor2Click() {
        GameObject.Find("CameraMain").GetComponent<CameraMain_S>().ShowColorBox(imageColor2.gameObject, imageColor2.color);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnImageBG1Click() {
        GameObject.Find("CameraMain").GetComponent<CameraMain_S>().ShowColorBox(imageBG1.gameObject, imageBG1.color);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnImageBG2Click() {
        GameObject.Find("CameraMain").GetComponent<CameraMain_S>().ShowColorBox(imageBG2.gameObject, imageBG2.color);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnOkClick() {
        // If validation fails, the panel stays open with the message box shown.
        OnApply();
        if (isApplyOK)
            Destroy(this.gameObject);
    }

    // 点击应用
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnApply() {
        // Reset first, so that after an earlier success, a failed attempt does not still report
        // OK.
        isApplyOK = false;
        // 如果没有选择图片
        if (textFileName.text == "" || textFileName.text == "请选择图片") {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "请先选择图片", 0, null);
            return;
        }
        // Checks run in this order: file name, width1, height1, width2, height2, width_now,
        // height_now. The first failure shows a message tied to that field and returns before any
        // write, so the object is never left partly updated. Values from 20 to 3000 inclusive
        // pass.
        float f = 0;
        // 如果宽度不是数字
        if (!float.TryParse(inputFieldWidth1.text, out f)) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的宽度必须是数字", 0, inputFieldWidth1);
            return;
        }
        // 如果宽度小于20厘米或大于30米
        if (f < 20f || f > 3000f) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的宽度必须在20厘米到30米之间", 0, inputFieldWidth1);
            return;
        }
        // 如果高度不是数字
        if (!float.TryParse(inputFieldHeight1.text, out f)) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的高度必须是数字", 0, inputFieldHeight1);
            return;
        }
        // 如果高度小于20厘米或大于30米
        if (f < 20f || f > 3000f) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的高度必须在20厘米到30米之间", 0, inputFieldHeight1);
            return;
        }

        // 参照2的宽度不是数字
        if (!float.TryParse(inputFieldWidth2.text, out f)) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的宽度必须是数字", 0, inputFieldWidth2);
            return;
        }
        if (f < 20f || f > 3000f) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的宽度必须在20厘米到30米之间", 0, inputFieldWidth2);
            return;
        }
        // 参照2的高度不是数字
        if (!float.TryParse(inputFieldHeight2.text, out f)) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的高度必须是数字", 0, inputFieldHeight2);
            return;
        }
        if (f < 20f || f > 3000f) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的高度必须在20厘米到30米之间", 0, inputFieldHeight2);
            return;
        }

        // 当前宽度不是数字
        if (!float.TryParse(inputFieldWidth_now.text, out f)) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的宽度必须是数字", 0, inputFieldWidth_now);
            return;
        }
        if (f < 20f || f > 3000f) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的宽度必须在20厘米到30米之间", 0, inputFieldWidth_now);
            return;
        }
        // 当前高度不是数字
        if (!float.TryParse(inputFieldHeight_now.text, out f)) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的高度必须是数字", 0, inputFieldHeight_now);
            return;
        }
        if (f < 20f || f > 3000f) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的高度必须在20厘米到30米之间", 0, inputFieldHeight_now);
            return;
        }

        labObj2DRawImage.strFileName = textFileName.text;
        labObj2DRawImage.texture2D = texture2D;

        // These parses cannot fail, because each text already passed TryParse above and nothing
        // changes it in between.
        labObj2DRawImage.fWidth1 = float.Parse(inputFieldWidth1.text);
        labObj2DRawImage.fWidth2 = float.Parse(inputFieldWidth2.text);
        labObj2DRawImage.fWidth_now = float.Parse(inputFieldWidth_now.text);
        labObj2DRawImage.fHeight1 = float.Parse(inputFieldHeight1.text);
        labObj2DRawImage.fHeight2 = float.Parse(inputFieldHeight2.text);
        labObj2DRawImage.fHeight_now = float.Parse(inputFieldHeight_now.text);

        labObj2DRawImage.fSourceScale = fSourceScale;
        labObj2DRawImage.fWidth = fWidth;
        labObj2DRawImage.fHeight = fHeight;

        labObj2DRawImage.colRawImage1 = imageColor1.color;
        labObj2DRawImage.colRawImage2 = imageColor2.color;

        labObj2DRawImage.colBG1 = imageBG1.color;
        labObj2DRawImage.colBG2 = imageBG2.color;

        labObj2DRawImage.isLockScale1 = toggleLockScale1.isOn;
        labObj2DRawImage.isLockScale2 = toggleLockScale2.isOn;

        // The link is stored by display text, and the world-coordinates entry means no link. If
        // the lookup returns null, the link stays null and textPosition keeps its old value.
        labObj2DRawImage.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;
        if (labObj2DRawImage.strTextLinkOtherObjectShowName != "世界坐标") {
            labObj2DRawImage.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DRawImage.strTextLinkOtherObjectShowName);
            if (labObj2DRawImage.labObjTextLink != null) {
                // 如果是线条的尺寸显示
                if (labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve")) {
                    // For curve, table, 2D text and 2D raw-image targets, the offset is the
                    // world-space difference between target and object, divided per axis by the
                    // canvas scale. Example: target x 500, own x 300, scale 0.5 gives 400.
                    labObj2DRawImage.textPosition = new Vector2(
                        (labObj2DRawImage.labObjTextLink.gmeObj.transform.position.x - labObj2DRawImage.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
                        (labObj2DRawImage.labObjTextLink.gmeObj.transform.position.y - labObj2DRawImage.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y
                    );
                }
                // 如果是长方形表面的尺寸显示
                else if (labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable")) {
                    labObj2DRawImage.textPosition = new Vector2(
                        (labObj2DRawImage.labObjTextLink.gmeObj.transform.position.x - labObj2DRawImage.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
                        (labObj2DRawImage.labObjTextLink.gmeObj.transform.position.y - labObj2DRawImage.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y
                    );
                }
                // 其它按平面位置显示的物体
                else if (labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObject2DText") ||
                         labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObject2DRawImage")) {
                    labObj2DRawImage.textPosition = new Vector2(
                        (labObj2DRawImage.labObjTextLink.gmeObj.transform.position.x - labObj2DRawImage.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
                        (labObj2DRawImage.labObjTextLink.gmeObj.transform.position.y - labObj2DRawImage.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y
                    );
                }
                else {
                    // Any other target is projected to screen space through the main camera, and
                    // the object's position is subtracted. Both axes are then divided by the
                    // canvas x scale.
                    Vector2 p = UnityEngine.Camera.main.WorldToScreenPoint(labObj2DRawImage.labObjTextLink.gmeObj.transform.position);
                    labObj2DRawImage.textPosition = (p - (Vector2)labObj2DRawImage.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
                }
            }
        }
        else {
            // With world coordinates, textPosition takes the object's own position and the link is
            // cleared.
            labObj2DRawImage.textPosition = (Vector2)labObj2DRawImage.gmeObj.transform.position;
            labObj2DRawImage.labObjTextLink = null;
        }
        labObj2DRawImage.isTextPositionLock = toggleIsTextPositionLock.isOn;
        labObj2DRawImage.isChanged = true;
        isApplyOK = true;
    }

    // 最大宽度改变
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void EndEditWidth() {
        // Runs only while lock 1 is on and recomputes height1 as width1 / fSourceScale. Example:
        // ratio 1.5 and width 300 gives height 200. The computed height is not range-checked here;
        // OnApply checks it later.
        if (!toggleLockScale1.isOn)
            return;
        float f = 0;
        if (!float.TryParse(inputFieldWidth1.text, out f)) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的宽度必须是数字", 0, inputFieldWidth1);
            return;
        }
        if (f < 20f || f > 3000f) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的宽度必须在20厘米到30米之间", 0, inputFieldWidth1);
            return;
        }
        inputFieldHeight1.text = (f / fSourceScale).ToString();
    }

    // 最大高度改变
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void EndEditHeight() {
        // The inverse of EndEditWidth: width1 becomes height1 × fSourceScale, so height 200 at
        // ratio 1.5 gives width 300.
        if (!toggleLockScale1.isOn)
            return;
        float f = 0;
        if (!float.TryParse(inputFieldHeight1.text, out f)) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的高度必须是数字", 0, inputFieldHeight1);
            return;
        }
        if (f < 20f || f > 3000f) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的高度必须在20厘米到30米之间", 0, inputFieldHeight1);
            return;
        }
        inputFieldWidth1.text = (f * fSourceScale).ToString();
    }

    // 锁定改变
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnToggle1Changed() {
        // Turning the lock on recomputes the height from the current width, just as EndEditWidth
        // does. Turning it off leaves both fields as they are.
        if (!toggleLockScale1.isOn)
            return;
        float f = 0;
        if (!float.TryParse(inputFieldWidth1.text, out f)) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的宽度必须是数字", 0, inputFieldWidth1);
            return;
        }
        if (f < 20f || f > 3000f) {
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "输入的宽度必须在20厘米到30米之间", 0, inputFieldWidth1);
            return;
        }
        inputFieldHeight1.text = (f / fSourceScale).ToString();
    }

    // 点击选择文件按钮
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnSelectFileButtonClick() {
        Lab3D.mouseX = -3000000f;
        Lab3D.mouseY = -3000000f;
        string path = "";
        // Fills the Win32 open-file structure. The file and fileTitle strings act as buffers of
        // 1024 and 256 characters, and their lengths are passed as the capacities the dialog may
        // write into.
        OpenFileName openFileName = new OpenFileName ();
        openFileName.structSize = Marshal.SizeOf (openFileName );
        openFileName.filter = "图像文件(*.jpg;*.png;#.gif)\0*jpg;*png;#*gif";
        openFileName.file = new string(new char[ 1024 ]);
        openFileName.maxFile = openFileName.file.Length;
        openFileName.fileTitle = new string(new char[ 256 ]);
        openFileName.maxFileTitle = openFileName.fileTitle.Length;
        openFileName.initialDir = Application.dataPath;//默认路径 
        openFileName.title = "打开图片文件";
        openFileName.defExt = "";
        openFileName.flags = 0x00080000 | 0x00001000 | 0x00000800 | 0x00000200 | 0x00000008;//OFN_EXPLORER|OFN_FILEMUSTEXIST|OFN_PATHMUSTEXIST| OFN_ALLOWMULTISELECT|OFN_NOCHANGEDIR 

        // On cancel this returns false, the path stays empty and no load starts.
        if (WinDll.GetOpenFileName (openFileName ))
        {
            path = openFileName.file;
        }

        if (path != "") {
            // Loading runs as a coroutine, so the frame loop continues while the file is read.
            StartCoroutine(GetImage(path));
        }
    }

    // 获取图像
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private IEnumerator GetImage(string FileName) {
        // The screen's width-to-height ratio, taken before the yield, decides which side of the
        // image limits its size.
        float p = (float)Screen.width / Screen.height;
        WWW www = new WWW("file://" + FileName);
        yield return www;

        // Success means the request exists and its error is empty.
        if (www != null && string.IsNullOrEmpty(www.error)) {
            Texture2D texLoaded = www.texture;
            fWidth = texLoaded.width;
            fHeight = texLoaded.height;

            // Example: a 1920x1080 screen (p ≈ 1.78) with canvas scale 1 and a 3000x1000 image
            // (ratio 3 > p). The width limit is 1920 × 0.7 = 1344, so the size becomes 1344 by
            // 448.
            fSourceScale = fWidth / fHeight;
            // 图片比屏幕更宽时按宽度限制，否则按高度限制
            if (fSourceScale > p) {
                if (fWidth > ((float)Screen.width / gmeCanvasMain.transform.localScale.x * 0.7f)) {
                    fWidth = (float)Screen.width / gmeCanvasMain.transform.localScale.x * 0.7f;
                    fHeight = fWidth / fSourceScale;
                }
            }
            else if (fHeight > ((float)Screen.height / gmeCanvasMain.transform.localScale.x * 0.7f)) {
                // Images no wider than the screen ratio get their height capped at 70% of the
                // screen height, also divided by the canvas x scale. The width is then derived
                // from the ratio.
                fHeight = (float)Screen.height / gmeCanvasMain.transform.localScale.x * 0.7f;
                fWidth = fHeight * fSourceScale;
            }
            // Only the first width/height inputs receive the clamped size; the other size fields
            // are left as they were.
            inputFieldWidth1.text = fWidth.ToString();
            inputFieldHeight1.text = fHeight.ToString();
            textFileName.text = FileName;

            // Copies the pixels into a new texture of the same size, then destroys the one WWW
            // returned. Apply(true) also rebuilds the mip levels.
            texture2D = new Texture2D(texLoaded.width, texLoaded.height);
            texture2D.SetPixels(texLoaded.GetPixels());
            texture2D.Apply(true);
            Destroy(texLoaded);
            texture2D.filterMode = FilterMode.Bilinear;

            Debug.Log("图片获取成功！");
        }
        else {
            // On failure the earlier texture, sizes and file name stay as they were.
            Debug.Log("图片获取失败！");
            Lab3D.ShowMessageBox(Lab3D.MSG_ERROR, "图片读取失败", 0, null);
        }
    }

}
