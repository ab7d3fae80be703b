/*
 * Keeps the drawing board panel's button tints in step with the selection held in the shared
 * fields iColButtonIndex, strLineType and strMainButton. SetColorButtonColor marks the chosen
 * color button and copies that button's Image color into colNow. It then refreshes the size,
 * line-type and main button groups, so each group can pick up the new colNow. The two line-type
 * click handlers change only strLineType and refresh that one group. Each refresh reads a Button's
 * ColorBlock, which is a struct copy, edits the copy and assigns it back, because editing the copy
 * alone changes nothing on screen.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    /// <summary>
    /// Repaints the eight color buttons so only the one picked by iColButtonIndex stands out,
    /// updates colNow, and then cascades into the other three refresh methods.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetColorButtonColor()
    {
        // These are copies of each button's ColorBlock; the edits below take effect only through
        // the assignments further down.
        ColorBlock buttonColorBlockOrange = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_chengse").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockRed = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_hongse").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockRedline = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_hongxian").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockBlue = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_lanse").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockBlueduoxian = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_lanse_Duoxian").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockBluelin = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_lanxian").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockPurple = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_zise").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockGreen = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_lvse").GetComponent<Button>().colors;

        // Every color button first gets the same dark gray, so a previously selected button loses
        // its highlight; the three-argument Color constructor leaves alpha at 1.
        buttonColorBlockOrange.normalColor = new Color(0.11764706f, 0.11764706f, 0.11764706f);
        buttonColorBlockRed.normalColor = new Color(0.11764706f, 0.11764706f, 0.11764706f);
        buttonColorBlockRedline.normalColor = new Color(0.11764706f, 0.11764706f, 0.11764706f);
        buttonColorBlockBlue.normalColor = new Color(0.11764706f, 0.11764706f, 0.11764706f);
        buttonColorBlockBlueduoxian.normalColor = new Color(0.11764706f, 0.11764706f, 0.11764706f);
        buttonColorBlockBluelin.normalColor = new Color(0.11764706f, 0.11764706f, 0.11764706f);
        buttonColorBlockPurple.normalColor = new Color(0.11764706f, 0.11764706f, 0.11764706f);
        buttonColorBlockGreen.normalColor = new Color(0.11764706f, 0.11764706f, 0.11764706f);

        // Indexes 1 to 8 map to the eight buttons in the order read above. Any other value leaves
        // all eight dark and leaves colNow at its previous value, and the later refreshes then
        // reuse that old colour.
        switch (iColButtonIndex)
        {
            case 1:
                {
                    // The selected button gets a lighter gray of 0.4, which stands out against the
                    // 0.1176 base of the others.
                    buttonColorBlockOrange.normalColor = new Color(0.4f, 0.4f, 0.4f);
                    // colNow takes the button's Image color, the swatch it shows, not its
                    // ColorBlock tint, so the selected colour follows whatever the Image is set
                    // to.
                    colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_chengse").GetComponent<Image>().color;
                    break;
                }
            case 2:
                {
                    buttonColorBlockRed.normalColor = new Color(0.4f, 0.4f, 0.4f);
                    colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_hongse").GetComponent<Image>().color;
                    break;
                }
            case 3:
                {
                    buttonColorBlockRedline.normalColor = new Color(0.4f, 0.4f, 0.4f);
                    colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_hongxian").GetComponent<Image>().color;
                    break;
                }
            case 4:
                {
                    // Example: with iColButtonIndex = 4, only Button_yanse_lanse becomes 0.4 gray,
                    // and colNow becomes that button's Image color.
                    buttonColorBlockBlue.normalColor = new Color(0.4f, 0.4f, 0.4f);
                    colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_lanse").GetComponent<Image>().color;
                    break;
                }
            case 5:
                {
                    buttonColorBlockBlueduoxian.normalColor = new Color(0.4f, 0.4f, 0.4f);
                    colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_lanse_Duoxian").GetComponent<Image>().color;
                    break;
                }
            case 6:
                {
                    buttonColorBlockBluelin.normalColor = new Color(0.4f, 0.4f, 0.4f);
                    colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_lanxian").GetComponent<Image>().color;
                    break;
                }
            case 7:
                {
                    buttonColorBlockPurple.normalColor = new Color(0.4f, 0.4f, 0.4f);
                    colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_zise").GetComponent<Image>().color;
                    break;
                }
            case 8:
                {
                    buttonColorBlockGreen.normalColor = new Color(0.4f, 0.4f, 0.4f);
                    colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_lvse").GetComponent<Image>().color;
                    break;
                }
        }

        // Writing all eight blocks back is what applies both the reset and the highlight; if this
        // step were skipped, the buttons would keep their old tints.
        Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_chengse").GetComponent<Button>().colors = buttonColorBlockOrange;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_hongse").GetComponent<Button>().colors = buttonColorBlockRed;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_hongxian").GetComponent<Button>().colors = buttonColorBlockRedline;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_lanse").GetComponent<Button>().colors = buttonColorBlockBlue;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_lanse_Duoxian").GetComponent<Button>().colors = buttonColorBlockBlueduoxian;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_lanxian").GetComponent<Button>().colors = buttonColorBlockBluelin;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_zise").GetComponent<Button>().colors = buttonColorBlockPurple;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_yanse_lvse").GetComponent<Button>().colors = buttonColorBlockGreen;

        // These calls must come after colNow is assigned, because SetLineTypeButtonColor and
        // SetMainButtonColor read colNow.
        SetSizeButtonColor();
        SetLineTypeButtonColor();
        SetMainButtonColor();
    }

    /// <summary>
    /// Selects the first line type. The string must match the case label in SetLineTypeButtonColor
    /// exactly, since the switch compares strings case-sensitively.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonShiXianClick()
    {
        strLineType = "Shixian";
        SetLineTypeButtonColor();
    }

    /// <summary>
    /// Selects the other line type and refreshes only the two line-type buttons, leaving colNow and
    /// the other groups untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonXuXianClick()
    {
        strLineType = "Xuxian";
        SetLineTypeButtonColor();
    }

    /// <summary>
    /// Tints the selected line-type button with colNow and the other with 0.5 gray, then sets both
    /// hover colours to colNow.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetLineTypeButtonColor()
    {
        ColorBlock buttonColorBlockShixian = Lab3D.GetChildGameObjectByName(gameObject, "Button_shixian").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockXuxian = Lab3D.GetChildGameObjectByName(gameObject, "Button_xuxian").GetComponent<Button>().colors;

        // If strLineType matches neither label, both buttons keep the normal colours they already
        // had, because this method has no reset step before the switch.
        switch (strLineType)
        {
            case "Shixian":
                {
                    buttonColorBlockShixian.normalColor = colNow;
                    // Example: with strLineType "Shixian" and colNow taken from
                    // Button_yanse_lanse, Button_shixian shows that colour at rest and
                    // Button_xuxian shows 0.5 gray.
                    buttonColorBlockXuxian.normalColor = new Color(0.5f, 0.5f, 0.5f);
                    break;
                }
            case "Xuxian":
                {
                    buttonColorBlockXuxian.normalColor = colNow;
                    buttonColorBlockShixian.normalColor = new Color(0.5f, 0.5f, 0.5f);
                    break;
                }
        }

        // This runs for both buttons whatever the selection, so hovering either one previews the
        // current colour.
        buttonColorBlockShixian.highlightedColor = colNow;
        buttonColorBlockXuxian.highlightedColor = colNow;

        Lab3D.GetChildGameObjectByName(gameObject, "Button_shixian").GetComponent<Button>().colors = buttonColorBlockShixian;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_xuxian").GetComponent<Button>().colors = buttonColorBlockXuxian;
    }

    /// <summary>
    /// Resets the eight main buttons to 0.5 gray and then tints the one named by strMainButton.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetMainButtonColor()
    {
        ColorBlock buttonColorBlockBiShua = Lab3D.GetChildGameObjectByName(gameObject, "Button_bishua").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockRedCircle = Lab3D.GetChildGameObjectByName(gameObject, "Button_yuanhuan_hong").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockXian = Lab3D.GetChildGameObjectByName(gameObject, "Button_xian").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockBlueCircle = Lab3D.GetChildGameObjectByName(gameObject, "Button_yuanhuan_lan").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockDelete = Lab3D.GetChildGameObjectByName(gameObject, "Button_delete").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockCube = Lab3D.GetChildGameObjectByName(gameObject, "Button_cube").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockPolygon = Lab3D.GetChildGameObjectByName(gameObject, "Button_duobianxing").GetComponent<Button>().colors;
        ColorBlock buttonColorBlockPointline = Lab3D.GetChildGameObjectByName(gameObject, "Button_diandianxian").GetComponent<Button>().colors;

        // Alpha is given explicitly as 1, which matches the three-argument form, so every button
        // starts fully opaque.
        buttonColorBlockBiShua.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        buttonColorBlockRedCircle.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        buttonColorBlockXian.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        buttonColorBlockBlueCircle.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        buttonColorBlockDelete.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        buttonColorBlockCube.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        buttonColorBlockPolygon.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        buttonColorBlockPointline.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);

        // The case labels are the child object names themselves, so strMainButton has to hold the
        // exact name of one of these children. Any other value leaves all eight gray.
        switch (strMainButton)
        {
            case "Button_bishua":
                {
                    // This button alone uses the fixed Lab3D.colorOrangeButton rather than colNow,
                    // so its tint does not follow the chosen colour.
                    buttonColorBlockBiShua.normalColor = Lab3D.colorOrangeButton;
                    break;
                }
            case "Button_yuanhuan_hong":
                {
                    // Every other main button takes colNow, so it matches the colour picked in
                    // SetColorButtonColor when called from there.
                    buttonColorBlockRedCircle.normalColor = colNow;
                    break;
                }
            case "Button_xian":
                {
                    buttonColorBlockXian.normalColor = colNow;
                    break;
                }
            case "Button_yuanhuan_lan":
                {
                    buttonColorBlockBlueCircle.normalColor = colNow;
                    break;
                }
            case "Button_delete":
                {
                    buttonColorBlockDelete.normalColor = colNow;
                    break;
                }
            case "Button_cube":
                {
                    buttonColorBlockCube.normalColor = colNow;
                    break;
                }
            case "Button_duobianxing":
                {
                    buttonColorBlockPolygon.normalColor = colNow;
                    break;
                }
            case "Button_diandianxian":
                {
                    buttonColorBlockPointline.normalColor = colNow;
                    break;
                }
        }

        // Writing back all eight copies applies the gray reset as well as the highlight, which
        // clears a previously selected main button.
        Lab3D.GetChildGameObjectByName(gameObject, "Button_bishua").GetComponent<Button>().colors = buttonColorBlockBiShua;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_yuanhuan_hong").GetComponent<Button>().colors = buttonColorBlockRedCircle;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_xian").GetComponent<Button>().colors = buttonColorBlockXian;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_yuanhuan_lan").GetComponent<Button>().colors = buttonColorBlockBlueCircle;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_delete").GetComponent<Button>().colors = buttonColorBlockDelete;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_cube").GetComponent<Button>().colors = buttonColorBlockCube;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_duobianxing").GetComponent<Button>().colors = buttonColorBlockPolygon;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_diandianxian").GetComponent<Button>().colors = buttonColorBlockPointline;
    }
}
