/*
 * A Unity registration form that collects a serial number, an email, a user name and a unit name.
 * It lets Tab move focus through the four input fields. On OK it either shows a prompt or copies
 * the values into static Lab3D fields and starts the TCP client object. Awake loads the localized
 * strings first, and Start must fill the field lookup before Tab handling can work. The quit
 * button acts on its current label text: it either quits the application or unlocks and removes
 * this form.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.EventSystems;

public class _SN_User_Setting_S : MonoBehaviour
{
    public GameObject title;
    public GameObject info;
    public GameObject key;
    public GameObject email;
    public GameObject userName;
    public GameObject unitName;
    public GameObject message;
    public GameObject btnOKText;
    public GameObject btnQuitText;
    string quitText;
    /// <summary>
    /// Set in Awake and compared with the quit button's label in OnButtonQuitClick to pick the
    /// unlock path.
    /// </summary>
    public static string confirmText;
    string tiShiTextSN;
    string tiShiTextEmail;
    string tiShiText;
    /// <summary>
    /// Static texts set in Awake; textCC is written into the TCP client's notes when OK starts a
    /// connection.
    /// </summary>
    public static string textSC;
    public static string textUC;
    public static string textCS;
    public static string textCN;
    public static string textJC;
    public static string textCC;
    public static string textAJ;

    public GameObject keyText;
    public GameObject emailText;
    public GameObject userText;
    public GameObject unitText;
    public UnityEngine.Font arialFort;
    public InputField inputField_SN;
    public InputField inputField_Email;
    public InputField inputField_UserName;
    public InputField inputField_UnitName;
    public Button buttonJH;
    public Text textNotes;
    public Text textButtonQuit;
    public GameObject gmeSNUserTCPClient;

    private EventSystem system;
    /// <summary>
    /// Maps Tab order 0 to 3 onto the input fields; filled in Start.
    /// </summary>
    Dictionary<int, GameObject> dicobj = new Dictionary<int, GameObject>();
    /// <summary>
    /// Key of the field to focus next; it keeps its value between Tab presses.
    /// </summary>
    int index;

    bool isButtonOKClick;
    float fTime;

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void Awake()
    {
        // Unity runs Awake before Start and before any click, so these strings are ready for the
        // button handlers.
        textCN = StringTable.Get(4338);
        textSC = StringTable.Get(11064);
        textUC = StringTable.Get(11106);
        textCS = StringTable.Get(11190);
        textJC = StringTable.Get(11260);
        textCC = StringTable.Get(11318);
        textAJ = StringTable.Get(11340);
        quitText = StringTable.Get(8262);
        confirmText = StringTable.Get(11374);
        tiShiTextSN = StringTable.Get(11382);
        tiShiTextEmail = StringTable.Get(11408);
        tiShiText = StringTable.Get(7938);
    }
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void OptimizedText(string Mess_text)
    {
        int Mess_lengthP = 0;

        // The counter caps the passes at the string's length, so the loop ends even if a
        // replacement keeps producing new matches.
        while (Mess_text.Contains(StringTable.Get(11440)) && Mess_lengthP < Mess_text.Length)
        {
            Mess_text = Mess_text.Replace(StringTable.Get(11440), StringTable.Get(346));
            Mess_lengthP++;
        }
        return;

    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void Start()
    {
        system = EventSystem.current;
        // Key order sets the Tab order: serial, email, user name, unit name.
        dicobj.Add(0, inputField_SN.transform.gameObject);
        dicobj.Add(1, inputField_Email.transform.gameObject);
        dicobj.Add(2, inputField_UserName.transform.gameObject);
        dicobj.Add(3, inputField_UnitName.transform.gameObject);
        return;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public void OnButtonOKClick()
    {
        // The serial must be exactly 16 characters; with 15, the serial prompt is shown and
        // inputField_SN is passed to the message box.
        if (inputField_SN.text.Length == 16)
        {
            IsNumber(inputField_SN.text);
            if (IsEmail(inputField_Email.text))
            {
                // The four values go into static Lab3D fields before the client object is
                // activated.
                Lab3D.strUserSn = inputField_SN.text;
                Lab3D.strUserEmail = inputField_Email.text;
                Lab3D.strUserName = inputField_UserName.text;
                Lab3D.strUserUnitName = inputField_UnitName.text;
                // The client is activated before InitSocket, and fTimeSocketConneted is set to 0
                // only after InitSocket returns.
                gmeSNUserTCPClient.SetActive(true);
                gmeSNUserTCPClient.GetComponent<_SN_TCPClient_S>().InitSocket();
                gmeSNUserTCPClient.GetComponent<_SN_TCPClient_S>().fTimeSocketConneted = 0f;
                gmeSNUserTCPClient.GetComponent<_SN_TCPClient_S>().textNotes.text = textCC;
            }
            else
            {
                Lab3D.ShowMessageBox(tiShiText, tiShiTextEmail, 0, inputField_Email);
                ChangFont();
            }
        }
        else
        {
            Lab3D.ShowMessageBox(tiShiText, tiShiTextSN, 0, inputField_SN);
            ChangFont();
        }
        return;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Example: with the user name (key 2) selected, index becomes 3; from the unit name (key
        // 3), 4 equals Count and wraps to 0. If the selection is not one of the fields, index
        // keeps its last value.
        if (Input.GetKeyDown(KeyCode.Tab) == true && system.currentSelectedGameObject != null)
        {
            GameObject underInput = null;
            using (var dicInputField = dicobj.GetEnumerator())
            {
                while (dicInputField.MoveNext())
                {
                    var element = dicInputField.Current;
                    if (element.Value == system.currentSelectedGameObject)
                    {
                        index = element.Key + 1;
                        if (index == dicobj.Count)
                        {
                            index = 0;
                        }
                        break;
                    }
                }
            }
            // With keys 0 to 3 and the wrap, index always names an existing field; otherwise
            // underInput would stay null.
            dicobj.TryGetValue(index, out underInput);
            system.SetSelectedGameObject(underInput, new BaseEventData(system));
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void ChangFont()
    {
        return;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public void OnButtonQuitClick()
    {
        // If the label matches neither localized string, the click does nothing.
        if (textButtonQuit.text == quitText)
        {
            UnityEngine.Application.Quit();
        }
        else if (textButtonQuit.text == confirmText)
        {
            // The flags are set, and the canvas is marked opened when it is found, before this
            // form is destroyed; without the canvas only the flags change.
            Lab3D.isUnlocked = true;
            Lab3D.isNetPassed = true;
            GameObject canvasMain = GameObject.Find(StringTable.Get(4574));
            if (canvasMain != null)
            {
                canvasMain.GetComponent<_CanvasMain_S>().isModuleOpened = true;
            }
            Destroy(this.gameObject);
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public bool IsNumber(string strInput)
    {
        // The pattern comes from the string table, and a new Regex is built on every call.
        if (new System.Text.RegularExpressions.Regex(StringTable.Get(11448)).IsMatch(strInput))
        {
            return true;
        }
        return false;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public bool IsEmail(string strInput)
    {
        if (new System.Text.RegularExpressions.Regex(StringTable.Get(11468)).IsMatch(strInput))
        {
            return true;
        }
        return false;
    }
}
