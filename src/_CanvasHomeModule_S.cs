/*
 * Drives a home menu of five entries, each made of a background panel, an icon image, a title text
 * and a subtitle text wired in the inspector. Pointer-enter handlers highlight an entry by making
 * its background opaque dark grey and its icon and texts white. Pointer-exit handlers restore it
 * with a transparent background and grey icon and texts. Pointer-down handlers either load another
 * scene by name or, for the TongBu entry, reset Lab3D and raise a flag for other code to read. Two
 * more handlers quit the application or open a web page.
 */
using UnityEngine;

using System.Diagnostics;

public class _CanvasHomeModule_S : MonoBehaviour
{
    /// <summary>
    /// Background panels; only their alpha changes between the highlighted and normal states, since
    /// both states use the same RGB.
    /// </summary>
    public GameObject gmePanelTongBu;
    public GameObject gmePanelLiXue;
    public GameObject gmePanelDianXue;
    public GameObject gmePanelGuangXue;
    public GameObject gmePanelQiCaiGui;

    /// <summary>
    /// Icon images, switched between white and 0.75 grey.
    /// </summary>
    public GameObject gmeImageTongBu;
    public GameObject gmeImageLiXue;
    public GameObject gmeImageDianXue;
    public GameObject gmeImageGuangXue;
    public GameObject gmeImageQiCaiGui;

    /// <summary>
    /// Title texts, switched between white and 157/255 grey.
    /// </summary>
    public GameObject gmeTextTongBu;
    public GameObject gmeTextLiXue;
    public GameObject gmeTextDianXue;
    public GameObject gmeTextGuangXue;
    public GameObject gmeTextQiCaiGui;

    /// <summary>
    /// Subtitle texts, switched between white and 203/255 grey.
    /// </summary>
    public GameObject gmeSubTongBu;
    public GameObject gmeSubLiXue;
    public GameObject gmeSubDianXue;
    public GameObject gmeSubGuangXue;
    public GameObject gmeSubQiCaiGui;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Unlike the other entries this loads no scene: it calls Lab3D.Init and then sets
    /// Lab3D.isCanvasHomeTongBu, leaving the reaction to code that reads that static flag.
    /// </summary>
    public void OnPanelTongBuDown() 
    {
        Lab3D.Init();
        Lab3D.isCanvasHomeTongBu = true;
    }
    public void OnPanelTongBuEnter()
    {
        // 0.1882353 is 48/255, so the background becomes opaque dark grey (48,48,48); a
        // three-argument Color has alpha 1.
        gmePanelTongBu.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.1882353f, 0.1882353f, 0.1882353f);
        gmeImageTongBu.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1);
        gmeTextTongBu.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(1, 1, 1);
        gmeSubTongBu.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(1, 1, 1);
    } 
    public void OnPanelTongBuExit()
    {
        // Same grey with alpha 0, so the background vanishes without changing its RGB; the icon
        // becomes 0.75 grey, the subtitle 203/255 grey and the title 157/255 grey.
        gmePanelTongBu.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.1882353f, 0.1882353f, 0.1882353f, 0);
        gmeImageTongBu.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmeSubTongBu.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(0.79607844f, 0.79607844f, 0.79607844f);
        gmeTextTongBu.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(0.6156863f, 0.6156863f, 0.6156863f);
    }

    public void OnPanelLiXueDown()
    {
        // LoadLevel replaces the current scene, so this menu and its state are unloaded; the name
        // must match a scene in the build settings.
        Application.LoadLevel("Lx04AwikJpXuImkUf7");
        print("LiXue adfasdfagQEFHQE");
    }
    /// <summary>
    /// Same highlight as the TongBu entry, applied to the LiXue objects in a different order with
    /// the same end result.
    /// </summary>
    public void OnPanelLiXueEnter()
    {
        gmeImageLiXue.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1);
        gmePanelLiXue.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.1882353f, 0.1882353f, 0.1882353f);
        gmeTextLiXue.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(1, 1, 1);
        gmeSubLiXue.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(1, 1, 1);
    }
    public void OnPanelLiXueExit()
    {
        gmeImageLiXue.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmePanelLiXue.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.1882353f, 0.1882353f, 0.1882353f, 0);
        gmeSubLiXue.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(0.79607844f, 0.79607844f, 0.79607844f);
        gmeTextLiXue.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(0.6156863f, 0.6156863f, 0.6156863f);
    }

    public void OnPanelDianXueDown()
    {
        // Loads the DianXue scene and logs a console message, like the LiXue handler.
        Application.LoadLevel("Lx05ngiLqKlkVOuM2j");
        print("DianXue adfasdfagQEFHQE");
    }
    public void OnPanelDianXueEnter()
    {
        gmeImageDianXue.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1);
        gmePanelDianXue.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.1882353f, 0.1882353f, 0.1882353f);
        gmeTextDianXue.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(1, 1, 1);
        gmeSubDianXue.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(1, 1, 1);
    }
    public void OnPanelDianXueExit()
    {
        gmePanelDianXue.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.1882353f, 0.1882353f, 0.1882353f, 0);
        gmeImageDianXue.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmeSubDianXue.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(0.79607844f, 0.79607844f, 0.79607844f);
        gmeTextDianXue.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(0.6156863f, 0.6156863f, 0.6156863f);
    }

    /// <summary>
    /// The name lacks the "Panel" part used by the other handlers, so any event binding must use
    /// this exact name.
    /// </summary>
    public void OnGuangXueDown()
    {
        Application.LoadLevel("Lx06ZkyNybVAvkFtgS");
        print("GuangXue adfasdfagQEFHQE");
    }
    public void OnPanelGuangXueEnter()
    {
        gmeImageGuangXue.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1);
        gmePanelGuangXue.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.1882353f, 0.1882353f, 0.1882353f);
        gmeTextGuangXue.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(1, 1, 1);
        gmeSubGuangXue.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(1, 1, 1);
    }
    public void OnPanelGuangXueExit()
    {
        gmePanelGuangXue.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.1882353f, 0.1882353f, 0.1882353f, 0);
        gmeImageGuangXue.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmeTextGuangXue.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(0.6156863f, 0.6156863f, 0.6156863f);
        gmeSubGuangXue.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(0.79607844f, 0.79607844f, 0.79607844f);
    }

    /// <summary>
    /// The QiCaiGui enter handler is declared before its down handler but works like the others.
    /// </summary>
    public void OnPanelQiCaiGuiEnter()
    {
        gmeImageQiCaiGui.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1);
        gmePanelQiCaiGui.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.1882353f, 0.1882353f, 0.1882353f);
        gmeTextQiCaiGui.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(1, 1, 1);
        gmeSubQiCaiGui.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(1, 1, 1);
    }
    /// <summary>
    /// Loads a scene like the other down handlers but writes no console message.
    /// </summary>
    public void OnPanelQiCaiGuiDown()
    {
        Application.LoadLevel("Lx03MxA8tLRxeEUVLY");
    }
    public void OnPanelQiCaiGuiExit()
    {
        gmePanelQiCaiGui.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.1882353f, 0.1882353f,0.1882353f, 0);
        gmeImageQiCaiGui.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmeTextQiCaiGui.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(0.6156863f, 0.6156863f, 0.6156863f);
        gmeSubQiCaiGui.gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(0.79607844f, 0.79607844f, 0.79607844f);
    }

    /// <summary>
    /// Application.Quit has no effect inside the Unity editor; it only closes a built player.
    /// </summary>
    public void OnClose()
    {
        Application.Quit();
    }

    public void OnShell()
    {
        // Opens the address in the system's default browser while the application keeps running.
        Application.OpenURL("http://company.example/kexue/compony");
    }
}
