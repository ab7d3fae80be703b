/*
 * Drives a single on-screen message box reached through the static instance. Awake caches the
 * panel, icons, background Image and Text from fixed child positions, then hides everything. Each
 * show method enables the background and panel and writes the text. Two of them size the
 * background to the measured text width. The timed ones run a coroutine that hides the box again
 * after a delay, and each new timed call cancels the previous timer, so only the latest delay
 * applies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TiShiCtrl : MonoBehaviour {
    public static TiShiCtrl instance;

    public GameObject gmeMessage;
    public GameObject gmePanelBody;
    Image gmeImageMessage;
    GameObject gmeImageGood, gmeImageJingGao, gmeImageTiShi;
    public Text textMessage;
    float timeDisAppear;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	
    void Awake()
    {
        instance = this;

        gmeMessage = gameObject;

        // Requires child 0 to be the panel body and an Icon child with at least three children; a
        // missing child throws here.
        gmePanelBody = transform.GetChild(0).gameObject;
        gmeImageGood = transform.Find("Icon").GetChild(0).gameObject;
        gmeImageJingGao = transform.Find("Icon").GetChild(1).gameObject;
        gmeImageTiShi = transform.Find("Icon").GetChild(2).gameObject;
        gmeImageGood.SetActive(false);
        gmeImageJingGao.SetActive(false);
        gmeImageTiShi.SetActive(false);
        gmeImageMessage = GetComponent<Image>();

        textMessage = transform.Find("Text").GetComponent<Text>();
        textMessage.gameObject.SetActive(true);

        // Runs last, because it needs the background Image and panel cached above.
        SetGmeMessageFalse();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    /// <summary>
    /// 无注释显示
    /// </summary>
    /// <param name="str"></param>
    public void TiShiMessageSet(string str)
    {   
        // Shows without a timer; a timer left from an earlier timed call still runs and can hide
        // this text.
        gmeImageMessage.enabled = true;
        gmePanelBody.SetActive(true);
        textMessage.text = str;
        gmeImageMessage.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(GetLengthOfText(str, textMessage), 50);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    /// <summary>
    /// 有注释显示
    /// </summary>
    /// <param name="str"></param>
    public void TiShiMessageSet(string str, float time)
    {   
        timeDisAppear = time;
        // Cancels a pending hide so an older timer cannot close this newer message early.
        StopAllCoroutines();
        gmeImageMessage.enabled = true;
        gmePanelBody.SetActive(true);
        
        textMessage.text = str;
        gmeImageMessage.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(GetLengthOfText(str, textMessage), 50);
        
       
        StartCoroutine(later());
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	

    /// <summary>
    /// time秒后更新提示
    /// </summary>
    /// <returns></returns>
    IEnumerator later()
    {
        yield return new WaitForSeconds(timeDisAppear);
        SetGmeMessageFalse();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

    /// <summary>
    /// 让提示框失活
    /// </summary>
    public void SetGmeMessageFalse()
    {
        gmeImageMessage.enabled = false; 
        gmePanelBody.SetActive(false);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    int GetLengthOfText(string message, Text txt)
    {
        int totalLength = 0;
        Font myFont = txt.font;
        // Glyphs must be in the font texture before GetCharacterInfo returns their advance widths.
        myFont.RequestCharactersInTexture(message, txt.fontSize, txt.fontStyle);
        CharacterInfo characterInfo = new CharacterInfo();

        char[] arr = message.ToCharArray();

        for (int i = 0; i < arr.Length; ++i)
        {
            myFont.GetCharacterInfo(arr[i], out characterInfo, txt.fontSize);

            totalLength += characterInfo.advance;
        }

        // Adds 55 units of padding; for example, four glyphs of advance 12 give 48 + 55 = 103, and
        // an empty string gives 55.
        return totalLength + 55;
    }
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	
    /// <summary>
    /// 无注释显示
    /// </summary>
    /// <param name="str"></param>
    public void TiShiMessageSet_S(string str, float time)
    {
        // Unlike the other timed overload, keeps the background's current width instead of
        // resizing it to the text.
        gmeImageMessage.enabled = true;
        gmePanelBody.SetActive(true);

        textMessage.text = str;
        timeDisAppear = time;
        StopAllCoroutines();
        StartCoroutine(later());
    }
}
