/*
 * Drives a blackboard that shows a title and up to six clickable 3D text entries from
 * ElectricsCommon.discoveryNotes, plus a scrollable UI note for the selected entry. Putting an
 * entry's game object on the "WireFrame" layer marks it as a pending selection. Refresh fills the
 * texts, hides entries whose text is empty and puts a starting entry on that layer. Each Update
 * then handles at most one pending entry: it shows that entry's note, records the entry in
 * strCurrent and moves it back to "Default". RefreshSub greys every entry, brightens the one named
 * by strCurrent and sizes the note and its scroll view to the text.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class _PlaneBlackboard_Discovery_S : MonoBehaviour
{
    public GameObject gme3DTextNameOfShiYan;
    public GameObject gmeText1;
    public GameObject gmeText2;
    public GameObject gmeText3;
    public GameObject gmeText4;
    public GameObject gmeText5;
    public GameObject gmeText6;
    public GameObject gmeRawImageMask;
    public GameObject gmeTextNote;
    private Text noteText;
    public GameObject gmeShowLine;
    public GameObject gmeScrollView;
    private RectTransform rectTransformTextNote;
    /// <summary>
    /// Key of the entry whose note is shown. It is empty after Refresh, so the next pending entry
    /// always counts as a change, and RefreshSub matches it against the same six literals that
    /// Update assigns.
    /// </summary>
    private String strCurrent;
    private bool isFirstUpdate;
    private String strCurrentShowModel;

    [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        if(!false)
        {
            // Cached here because Start runs before the first Update, whose RefreshSub call writes
            // noteText and resizes this RectTransform.
            rectTransformTextNote=gmeTextNote.GetComponent<RectTransform>();
            noteText = gmeTextNote.GetComponent<Text>();
            noteText.text="";
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        // Runs once, on the first frame. Refresh marks a starting entry, RefreshSub shows the
        // placeholder and sizes the panels, and the branch below then selects that entry in the
        // same frame.
        if (!isFirstUpdate)
        {
            isFirstUpdate = true;
            this.Refresh();
            this.RefreshSub();
        }

        // Because this is an else-if chain, at most one pending entry is handled per frame, lower
        // numbers first, and an inactive entry on the layer is skipped. Every branch returns its
        // entry to Default even when it is already current, so picking the shown entry again
        // changes nothing.
        if (gmeText1.layer == LayerMask.NameToLayer("WireFrame") && gmeText1.activeSelf)
        {
            if (strCurrent != "DiscoveryButton")
            {
                // Only the first three entries reset Lab3D.mouseState to 0; entries four to six
                // leave it as it is.
                Lab3D.mouseState=0;
                strCurrent = "DiscoveryButton";
                noteText.text = ElectricsCommon.discoveryNotes.strText1_Notes;
                this.RefreshSub();
            }
            gmeText1.layer = LayerMask.NameToLayer("Default");
        }
        else if (gmeText2.layer == LayerMask.NameToLayer("WireFrame") && gmeText2.activeSelf)
        {
            if (strCurrent != "ExperimentButton")
            {
                Lab3D.mouseState=0;
                strCurrent = "ExperimentButton";
                noteText.text = ElectricsCommon.discoveryNotes.strText2_Notes;
                this.RefreshSub();
            }
            gmeText2.layer = LayerMask.NameToLayer("Default");
        }
        else if (gmeText3.layer == LayerMask.NameToLayer("WireFrame") && gmeText3.activeSelf)
        {
            if (strCurrent != "ResearchButton")
            {
                Lab3D.mouseState=0;
                strCurrent = "ResearchButton";
                noteText.text = ElectricsCommon.discoveryNotes.strText3_Notes;
                this.RefreshSub();
            }
            gmeText3.layer = LayerMask.NameToLayer("Default");
        }
        else if (gmeText4.layer == LayerMask.NameToLayer("WireFrame") && gmeText4.activeSelf)
        {
            if (strCurrent != "UserName")
            {
                strCurrent = "UserName";
                noteText.text = ElectricsCommon.discoveryNotes.strText4_Notes;
                this.RefreshSub();
            }
            gmeText4.layer = LayerMask.NameToLayer("Default");
        }
        else if (gmeText5.layer == LayerMask.NameToLayer("WireFrame") && gmeText5.activeSelf)
        {
            if (strCurrent != "CameraButton")
            {
                strCurrent = "CameraButton";
                noteText.text = ElectricsCommon.discoveryNotes.strText5_Notes;
                this.RefreshSub();
            }
            gmeText5.layer = LayerMask.NameToLayer("Default");
        }
        else if (gmeText6.layer == LayerMask.NameToLayer("WireFrame") && gmeText6.activeSelf)
        {
            if (strCurrent != "Note")
            {
                strCurrent = "Note";
                noteText.text = ElectricsCommon.discoveryNotes.strText6_Notes;
                this.RefreshSub();
            }
            gmeText6.layer = LayerMask.NameToLayer("Default");
        }
    }


    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnScrollDown()
    {
        // Sets the shared static Lab3D.isMouseCtrlButton flag; nothing in this class clears it.
        Lab3D.isMouseCtrlButton=true;
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        // Set by the first non-empty entry, so only that entry gets the WireFrame layer in the
        // checks below.
        bool IsHaveNote = false;
        if(!false)
        {
            gme3DTextNameOfShiYan.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strTitle;
            gmeText1.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText1;
            gmeText2.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText2;
            gmeText3.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText3;
            gmeText4.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText4;
            gmeText5.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText5;
            gmeText6.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText6;
            // Clearing the note here means that a later RefreshSub with no selection shows the
            // placeholder instead of the previous entry's note.
            gmeTextNote.GetComponent<Text>().text = "";

            // All layers are reset first so that no leftover pending selection survives a refresh.
            gmeText1.layer = LayerMask.NameToLayer("Default");
            gmeText2.layer = LayerMask.NameToLayer("Default");
            gmeText3.layer = LayerMask.NameToLayer("Default");
            gmeText4.layer = LayerMask.NameToLayer("Default");
            gmeText5.layer = LayerMask.NameToLayer("Default");
            gmeText6.layer = LayerMask.NameToLayer("Default");

            // An entry with empty text is deactivated, and Update ignores inactive entries even if
            // they sit on WireFrame.
            if(ElectricsCommon.discoveryNotes.strText1=="")
            {
                gmeText1.SetActive(false);
            }
            else
            {
                gmeText1.SetActive(true);
                if (IsHaveNote == false)
                {
                    IsHaveNote = true;
                    gmeText1.layer = LayerMask.NameToLayer("WireFrame");
                }
            }
            if(ElectricsCommon.discoveryNotes.strText2=="")
            {
                gmeText2.SetActive(false);
            }
            else
            {
                gmeText2.SetActive(true);
                if (IsHaveNote == false)
                {
                    IsHaveNote = true;
                    gmeText2.layer = LayerMask.NameToLayer("WireFrame");
                }
            }
            if(ElectricsCommon.discoveryNotes.strText3=="")
            {
                gmeText3.SetActive(false);
            }
            else
            {
                gmeText3.SetActive(true);
                if (IsHaveNote == false)
                {
                    IsHaveNote = true;
                    gmeText3.layer = LayerMask.NameToLayer("WireFrame");
                }
            }
            if(ElectricsCommon.discoveryNotes.strText4=="")
            {
                gmeText4.SetActive(false);
            }
            else
            {
                gmeText4.SetActive(true);
                if (IsHaveNote == false)
                {
                    IsHaveNote = true;
                    gmeText4.layer = LayerMask.NameToLayer("WireFrame");
                }
            }
            if(ElectricsCommon.discoveryNotes.strText5=="")
            {
                gmeText5.SetActive(false);
            }
            else
            {
                gmeText5.SetActive(true);
                if (IsHaveNote == false)
                {
                    IsHaveNote = true;
                    gmeText5.layer = LayerMask.NameToLayer("WireFrame");
                }
            }
            if(ElectricsCommon.discoveryNotes.strText6=="")
            {
                gmeText6.SetActive(false);
            }
            else
            {
                gmeText6.SetActive(true);
                if (IsHaveNote == false)
                {
                    IsHaveNote = true;
                    gmeText6.layer = LayerMask.NameToLayer("WireFrame");
                }
            }


            // The separator line's visibility follows isShowLine on every refresh.
            if (ElectricsCommon.discoveryNotes.isShowLine)
            {
                gmeShowLine.SetActive(true);
            }
            else
            {
                gmeShowLine.SetActive(false);
            }
            // Entry 1 is put on WireFrame in every case. Example: if strText1 is empty and
            // strText3 is the first non-empty text, entry 1 is inactive on WireFrame and entry 3
            // is active on WireFrame, so Update selects entry 3. If strText1 is non-empty, entry 1
            // was already first and is the one selected.
            gmeText1.layer = LayerMask.NameToLayer("WireFrame");
            // Emptied so the next selection always differs from it and rewrites the note. Refresh
            // does no recolouring itself; that waits for Update.
            strCurrent = "";
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RefreshSub()
    {
        if (!false)
        {
            // Every entry is dimmed to grey 0.45 and the current one is raised to 0.85. Reading
            // .material gives each renderer its own material instance, so other objects sharing
            // the material are not tinted.
            gmeText1.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
            gmeText2.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
            gmeText3.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
            gmeText4.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
            gmeText5.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
            gmeText6.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);

            if (strCurrent == "DiscoveryButton")
            {
                gmeText1.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
            }
            else if (strCurrent == "ExperimentButton")
            {
                gmeText2.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
            }
            else if (strCurrent == "ResearchButton")
            {
                gmeText3.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
            }
            else if (strCurrent == "UserName")
            {
                gmeText4.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
            }
            else if (strCurrent == "CameraButton")
            {
                gmeText5.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
            }
            else if (strCurrent == "Note")
            {
                gmeText6.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
            }
            // An empty note, as after Refresh or when the entry's notes string is empty, is
            // replaced by a placeholder message, so the sizing below always measures some text.
            if (noteText.text == "")
            {
                noteText.text = ("没有笔记！");
            }
            // The note is made as tall as its laid-out text at a width of 492, and the scroll
            // view, 471 wide, follows that height up to a cap of 276.67. Example: a
            // preferredHeight of 150 gives a view 150 high, while 400 gives 276.67 and the
            // remaining 123.33 of the note scrolls.
            rectTransformTextNote.sizeDelta = new Vector2(492, noteText.preferredHeight);
            if (noteText.preferredHeight < 276.67f)
            {
                gmeScrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(471, noteText.preferredHeight);
            }
            else
            {
                gmeScrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(471, 276.67f);
            }
        }
    }
}
