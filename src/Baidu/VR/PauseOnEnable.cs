/*
 * Pauses the game while this component is enabled: enabling applies the brightness controller,
 * sets the time scale to zero and shows the shared pause canvas with Text, and disabling hides the
 * controller and canvas. One frame after Start, it reports status 2 as JSON through the socket
 * client when the lesson name is "notclassroom".
 */
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using Baidu.VR.LitJson;

namespace Baidu.VR
{
public class PauseOnEnable : MonoBehaviour {
    public float Brightness;
    public string Text;
    protected Brightness.Controller brightnessCtrl;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        StartCoroutine(DelayReport());
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnEnable()
    {
        // OnDisable nulls this field, so after any disable the next enable constructs a new
        // controller.
        if (brightnessCtrl != null)
            brightnessCtrl.Show(Brightness);
        else
            brightnessCtrl = new Brightness.Controller(Brightness);

        Time.timeScale = 0;

        Singleton2<PauseCanvas>.Instance.SetText(Text);

        Singleton2<PauseCanvas>.Instance.Show();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDisable()
    {

        if (brightnessCtrl != null)
            brightnessCtrl.Hide();

        brightnessCtrl = null;

        // Checked so disabling does not create or use a canvas instance that is no longer valid.
        if (Singleton2<PauseCanvas>.IsInstanceValid)
            Singleton2<PauseCanvas>.Instance.Hide();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator DelayReport()
    {
        // Waits one frame before reading lessonName.
        yield return null;

        if (Singleton2<SocketClient>.Instance.lessonName == "notclassroom")
        {
            Report(2);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Report(int status)
    {
        string strJson = new JsonData
        {
            [JsonKey.DEVICE_SN] = PluginHandler.SerialNumber,
            [JsonKey.LESSON_NAME] = Singleton2<SocketClient>.Instance.lessonName,
            [JsonKey.SCENE_NAME] = Singleton2<SceneSwitch>.Instance.GetCurSceneName(),
            [JsonKey.STATUS] = status
        }.ToJson();

        Singleton<SocketClientSingleton>.Instance.reportStatus(strJson);
    }
}
}
