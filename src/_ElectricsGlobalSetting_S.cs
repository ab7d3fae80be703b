/*
 * Edits the shared electrics display settings and the discovery notes from a dialog. Start copies
 * the current values from ElectricsCommon and Lab3D into the UI controls and into a private
 * DiscoveryNotes instance. The user then edits colour swatches, text fields and the notes. OnOK
 * validates the current limits and the number rule, writes everything back to the shared statics,
 * refreshes the blackboard object if one is found, and destroys the dialog. OnCancel destroys it
 * without writing anything back, and two tab buttons switch between the base page and the
 * blackboard page.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Runtime.CompilerServices;
using vJiGl01UUJfXfNWas3;

public class _ElectricsGlobalSetting_S : MonoBehaviour
{
    public GameObject gmePanelBase;
    public GameObject gmePanelBlackboard;

    public GameObject gmeButtonBase;
    public GameObject gmeButtonBlackboard;

    public Dropdown dropdownBackgroundType;

    public Image imageColBackground;
    public Image imageColDesktop;
    /// <summary>
    /// Shows Lab3D.strNumberRule without its first character, and OnOK adds a fixed prefix back
    /// when saving.
    /// </summary>
    public InputField inputfiledNumberRule;

    public Slider sliderWidthWire;
    public Image imageColWire;

    public Image imageColDirectI;
    public Image imageColDirectDZ;
    public InputField inputfieldDirectIMax;
    public InputField inputfieldDirectIMin;

    public InputField inputFieldText;
    public InputField inputFieldText1;
    public InputField inputFieldText2;
    public InputField inputFieldText3;
    public InputField inputFieldText4;
    public InputField inputFieldText5;
    public InputField inputFieldText6;
    public InputField inputFieldTextNotes;

    public Toggle ToggleIsShowLine;

    /// <summary>
    /// Working copy of the shared notes, filled in Start and changed by the notes handlers. It
    /// reaches ElectricsCommon only through the Copy call in OnOK.
    /// </summary>
    DiscoveryNotes		discoveryNotes = new DiscoveryNotes();

    /// <summary>
    /// Each OnInputFieldTextNDown handler leaves only one of these six panels active, and
    /// OnNotesEndEdit uses that state to decide which note string the shared notes field writes to.
    /// </summary>
    public GameObject	gmePanel1;
    public GameObject	gmePanel2;
    public GameObject	gmePanel3;
    public GameObject	gmePanel4;
    public GameObject	gmePanel5;
    public GameObject	gmePanel6;

    public GameObject	gmePanelLine;

    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
	void Start ()
    {
        gmePanelBase.SetActive(true);
        gmePanelBlackboard.SetActive(false);

        // Matches the stored type against three lookup strings in the same 0, 1, 2 order that OnOK
        // uses to write it back. A value that matches none of them leaves the dropdown at its
        // authored value.
        if (ElectricsCommon.strBackgroundType == DyyVDbaRvM1YfIq9il.KX0HrYNeb(9634))
        {
            dropdownBackgroundType.value	= 0;
        }
        else if (ElectricsCommon.strBackgroundType == DyyVDbaRvM1YfIq9il.KX0HrYNeb(9646))
        {
            dropdownBackgroundType.value	= 1;
        }
        else if (ElectricsCommon.strBackgroundType == DyyVDbaRvM1YfIq9il.KX0HrYNeb(9656))
        {
            dropdownBackgroundType.value	= 2;
        }

        imageColBackground.color		    = ElectricsCommon.colBackground;
        imageColDesktop.color		        = ElectricsCommon.colDesktopColor;
		// Drops the first character, so a four-character rule shows its last three. It expects the
		// stored rule to have at least one character.
		inputfiledNumberRule.text		    = Lab3D.strNumberRule.Substring (1, Lab3D.strNumberRule.Length - 1);
        sliderWidthWire.value			    = ElectricsCommon.fWidthWire;
        imageColWire.color				    = ElectricsCommon.colWire;
        imageColDirectI.color			    = ElectricsCommon.colDirectI;
		imageColDirectDZ.color			    = ElectricsCommon.colDirectDZ;
        inputfieldDirectIMax.text           = ElectricsCommon.fMaxDirectI.ToString();
        inputfieldDirectIMin.text           = ElectricsCommon.fMinDirectI.ToString();

        // Later edits go to this local instance, so cancelling leaves
        // ElectricsCommon.discoveryNotes as it was.
        discoveryNotes.Copy(ElectricsCommon.discoveryNotes);

        inputFieldText.text				    = discoveryNotes.strTitle;
        inputFieldText1.text                = discoveryNotes.strText1;
        inputFieldText2.text                = discoveryNotes.strText2;
        inputFieldText3.text                = discoveryNotes.strText3;
        inputFieldText4.text                = discoveryNotes.strText4;
        inputFieldText5.text                = discoveryNotes.strText5;
        inputFieldText6.text                = discoveryNotes.strText6;
  		// Starts on note 1 to match panel 1 being the active panel below.
  		inputFieldTextNotes.text            = discoveryNotes.strText1_Notes;

        gmePanel1.SetActive(true);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);

        // The toggle and the line panel both start from the stored flag, and Update keeps them in
        // step afterwards.
        if (discoveryNotes.isShowLine)
        {
            gmePanelLine.SetActive(true);
            ToggleIsShowLine.isOn           = true;
        }
        else
        {
            gmePanelLine.SetActive(false);
            ToggleIsShowLine.isOn           = false;
        }
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
	void Update ()
    {
        // Runs every frame, so the line panel follows the toggle at once, while the stored
        // isShowLine changes only in OnOK.
        if (ToggleIsShowLine.isOn)
        {
            gmePanelLine.SetActive(true);
        }
        else
        {
            gmePanelLine.SetActive(false);
        }
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageBackgroundClick()
    {
        // Finds the camera object by name and passes ShowColorBox this swatch and its current
        // colour. The four handlers below follow the same pattern for their own swatches. OnOK
        // reads the swatch colours back, so whatever colour a swatch holds when OK is pressed is
        // the colour that is saved.
        GameObject customPanel = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1786));
        customPanel.GetComponent<CameraMain_S>().ShowColorBox(imageColBackground.gameObject, imageColBackground.color);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageDesktopClick()
	{
        GameObject customPanel = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1786));
        customPanel.GetComponent<CameraMain_S>().ShowColorBox(imageColDesktop.gameObject, imageColDesktop.color);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageWireClick()
	{
        GameObject customPanel = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1786));
        customPanel.GetComponent<CameraMain_S>().ShowColorBox(imageColWire.gameObject, imageColWire.color);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageDirectIClick()
	{
        GameObject customPanel = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1786));
        customPanel.GetComponent<CameraMain_S>().ShowColorBox(imageColDirectI.gameObject, imageColDirectI.color);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageDirectDZClick()
	{
        GameObject customPanel = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1786));
        customPanel.GetComponent<CameraMain_S>().ShowColorBox(imageColDirectDZ.gameObject, imageColDirectDZ.color);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCancel()
    {
        // Writes nothing back, so edits to the controls and to the local notes copy are dropped.
        Destroy(gameObject);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnOK()
	{
		float		fMax;
		int			iMax;
        GameObject	controlObj;
        fMax = 0f;
        // The checks run in this order: max parses, max is above 0, min parses, min is above 0,
        // min is not above max, and the rule is an integer from 2 to 7. The first failure shows a
        // message tied to the offending field and returns before anything is saved.
        if (float.TryParse(inputfieldDirectIMax.text, out fMax) == false)
        {
            Lab3D.ShowMessageBox(DyyVDbaRvM1YfIq9il.KX0HrYNeb(5866), DyyVDbaRvM1YfIq9il.KX0HrYNeb(9666), 0, inputfieldDirectIMax);
            return;
        }
		if (fMax <= 0)
        {
            Lab3D.ShowMessageBox(DyyVDbaRvM1YfIq9il.KX0HrYNeb(5866), DyyVDbaRvM1YfIq9il.KX0HrYNeb(9666), 0, inputfieldDirectIMax);
            return;
        }
        // From here on fMax holds the parsed minimum, not the maximum.
        if (float.TryParse(inputfieldDirectIMin.text, out fMax) == false)
        {
            Lab3D.ShowMessageBox(DyyVDbaRvM1YfIq9il.KX0HrYNeb(5866), DyyVDbaRvM1YfIq9il.KX0HrYNeb(9716), 0, inputfieldDirectIMin);
            return;
        }
        if (fMax <= 0)
        {
            Lab3D.ShowMessageBox(DyyVDbaRvM1YfIq9il.KX0HrYNeb(5866), DyyVDbaRvM1YfIq9il.KX0HrYNeb(9716), 0, inputfieldDirectIMin);
            return;
        }
        // Max has already parsed, so re-parsing it here succeeds. For example, max "5" and min "8"
        // is rejected and focuses the min field, while min "5" equal to max "5" passes.
        if (fMax > float.Parse(inputfieldDirectIMax.text))
        {
            Lab3D.ShowMessageBox(DyyVDbaRvM1YfIq9il.KX0HrYNeb(5866), DyyVDbaRvM1YfIq9il.KX0HrYNeb(9766), 0, inputfieldDirectIMin);
            return;
        }
        if (int.TryParse(inputfiledNumberRule.text, out iMax) == false)
        {
            Lab3D.ShowMessageBox(DyyVDbaRvM1YfIq9il.KX0HrYNeb(5866), DyyVDbaRvM1YfIq9il.KX0HrYNeb(9834), 0, inputfiledNumberRule);
            return;
        }
        // Both ends of the range are allowed: "2" and "7" pass, while "8" fails with the third
        // argument set to 1 instead of 0.
        if (iMax < 2 || iMax > 7)
        {
            Lab3D.ShowMessageBox(DyyVDbaRvM1YfIq9il.KX0HrYNeb(5866), DyyVDbaRvM1YfIq9il.KX0HrYNeb(9834), 1, inputfiledNumberRule);
            return;
        }

        if (dropdownBackgroundType.value == 0)
		{
			ElectricsCommon.strBackgroundType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(9634);
		}
        else if (dropdownBackgroundType.value == 1)
        {
            ElectricsCommon.strBackgroundType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(9646);
        }
		else if (dropdownBackgroundType.value == 2)
		{
			ElectricsCommon.strBackgroundType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(9656);
		}

        // The three-component Color constructor sets alpha to 1, so the background, desktop and
        // wire colours are saved as opaque whatever the swatch alpha is.
        ElectricsCommon.colBackground		= new Color(imageColBackground.color.r, imageColBackground.color.g, imageColBackground.color.b);
        ElectricsCommon.colDesktopColor     = new Color(imageColDesktop.color.r, imageColDesktop.color.g, imageColDesktop.color.b);
		Lab3D.strNumberRule				    = DyyVDbaRvM1YfIq9il.KX0HrYNeb(9892) + inputfiledNumberRule.text;
		ElectricsCommon.fWidthWire			= sliderWidthWire.value;
        ElectricsCommon.colWire		        = new Color(imageColWire.color.r, imageColWire.color.g, imageColWire.color.b);
		// The two direct-current colours are copied whole, so their alpha is kept.
		ElectricsCommon.colDirectI			= imageColDirectI.color;
        ElectricsCommon.colDirectDZ		    = imageColDirectDZ.color;
        // These parses cannot fail because the same texts passed TryParse above.
        ElectricsCommon.fMaxDirectI	        = float.Parse(inputfieldDirectIMax.text);
        ElectricsCommon.fMinDirectI	        = float.Parse(inputfieldDirectIMin.text);

        // The per-item note strings are not read here. They reach discoveryNotes only through
        // OnNotesEndEdit, so an edit to the notes field counts only once that handler has run.
        discoveryNotes.strTitle             = inputFieldText.text;
        discoveryNotes.strText1             = inputFieldText1.text;
        discoveryNotes.strText2             = inputFieldText2.text;
        discoveryNotes.strText3             = inputFieldText3.text;
        discoveryNotes.strText4             = inputFieldText4.text;
        discoveryNotes.strText5             = inputFieldText5.text;
        discoveryNotes.strText6             = inputFieldText6.text;
        if (ToggleIsShowLine.isOn)
        {
            discoveryNotes.isShowLine       = true;
        }
        else
        {
            discoveryNotes.isShowLine       = false;
        }

        // Pushes the edited copy back into the shared notes before the blackboard refresh below
        // reads from them.
        ElectricsCommon.discoveryNotes.Copy(discoveryNotes);

        // Looks the blackboard object up by name, and the refresh is skipped when no object with
        // that name exists.
        controlObj      = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(9898));
        if (controlObj != null)
		{
            controlObj.GetComponent<_PlaneBlackboard_Discovery_S>().Refresh();
		}
        
		Lab3D.UpdatePlayerAndPlayerControl();

		// Closes the dialog only after every shared value has been written.
		Destroy(gameObject);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputFieldText1Down()
    {
        // Shows panel 1 and loads note 1 into the shared notes field. The other five handlers do
        // the same for their own panel and note.
        gmePanel1.SetActive(true);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);

        inputFieldTextNotes.text = discoveryNotes.strText1_Notes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputFieldText2Down()
    {
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(true);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);

        inputFieldTextNotes.text = discoveryNotes.strText2_Notes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputFieldText3Down()
    {
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(true);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);

        inputFieldTextNotes.text = discoveryNotes.strText3_Notes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputFieldText4Down()
    {
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(true);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);

        inputFieldTextNotes.text = discoveryNotes.strText4_Notes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputFieldText5Down()
    {
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(true);
        gmePanel6.SetActive(false);

        inputFieldTextNotes.text = discoveryNotes.strText5_Notes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputFieldText6Down()
    {
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(true);

        inputFieldTextNotes.text = discoveryNotes.strText6_Notes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnNotesEndEdit()
    {
        // Checks the panels in order 1 to 6 and writes only to the first active one. If none is
        // active, the edit is discarded.
        if (gmePanel1.activeSelf)
        {
            discoveryNotes.strText1_Notes   = inputFieldTextNotes.text;

            return;
        }
        if (gmePanel2.activeSelf)
        {
            discoveryNotes.strText2_Notes   = inputFieldTextNotes.text;

            return;
        }
        if (gmePanel3.activeSelf)
        {
            discoveryNotes.strText3_Notes   = inputFieldTextNotes.text;

            return;
        }
        if (gmePanel4.activeSelf)
        {
            discoveryNotes.strText4_Notes   = inputFieldTextNotes.text;

            return;
        }
        if (gmePanel5.activeSelf)
        {
            discoveryNotes.strText5_Notes   = inputFieldTextNotes.text;

            return;
        }
        if (gmePanel6.activeSelf)
        {
            discoveryNotes.strText6_Notes   = inputFieldTextNotes.text;

            return;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonBaseDown()
    {
        ColorBlock  colorBlock;
        // ColorBlock is a struct, so it is copied, changed and assigned back. This block is taken
        // from the selected button and marks it orange.
        colorBlock                      = gmeButtonBase.GetComponent<Button>().colors;
        colorBlock.normalColor          = Lab3D.colorOrangeButton;
        colorBlock.highlightedColor     = Lab3D.colorOrangeButton;
        gmeButtonBase.GetComponent<Button>().colors         = colorBlock;
        // Reuses the selected button's block for the other button, so that button keeps the
        // selected one's remaining colour settings and changes only its normal and highlighted
        // colours.
        colorBlock.normalColor          = UnityEngine.Color.white;
        colorBlock.highlightedColor     = Lab3D.colorOrangeHighLight;
        gmeButtonBlackboard.GetComponent<Button>().colors   = colorBlock;

        gmePanelBase.SetActive(true);
        gmePanelBlackboard.SetActive(false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonBlackboardDown()
    {
        ColorBlock  colorBlock;
        // Mirrors OnButtonBaseDown with the two buttons and the two panels swapped.
        colorBlock                      = gmeButtonBlackboard.GetComponent<Button>().colors;
        colorBlock.normalColor          = Lab3D.colorOrangeButton;
        colorBlock.highlightedColor     = Lab3D.colorOrangeButton;
        gmeButtonBlackboard.GetComponent<Button>().colors   = colorBlock;
        colorBlock.normalColor          = UnityEngine.Color.white;
        colorBlock.highlightedColor     = Lab3D.colorOrangeHighLight;
        gmeButtonBase.GetComponent<Button>().colors         = colorBlock;

        gmePanelBlackboard.SetActive(true);
        gmePanelBase.SetActive(false);
    }
}
