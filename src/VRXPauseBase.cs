/*
 * Pauses and resumes the experience as the pause status changes. Entering pause takes a snapshot
 * of every AudioSource, pauses the playing ones and stops time; leaving pause resumes them and
 * sets time scale back to 1. Each entered status sets a screen brightness and pause-canvas text.
 * Entering Pause, and entering Playing from Lock, sends a numeric status as JSON through the
 * socket client. OnStartPlay decides from the target scene whether to lock, unlock or block
 * playback.
 */
using Baidu.VR;
using System.Collections.Generic;
using UnityEngine;
using Baidu.VR.LitJson;

public class VRXPauseBase : IVRXPause
{
    public float Brightness = 0.7f;
    public string Text;
    public string TextWhileStoped;

    string LockSceneName = "ExhibitionRoom";
    bool _existLockScene = false;
    bool _checkedLockScene = false;
    /// <summary>
    /// The lookup runs only on the first read and is cached, so a scene loaded or unloaded later
    /// doesn't change the result; a name that isn't loaded gives an invalid scene with a negative
    /// build index.
    /// </summary>
    bool ExistLockScene
    {
        get
        {
            if (!_checkedLockScene)
            {
                var scene = UnityEngine.SceneManagement.SceneManager.GetSceneByName(LockSceneName);
                _existLockScene = scene.name != null && scene.buildIndex >= 0; // from Unity Doc
                _checkedLockScene = true;
            }
            return _existLockScene;
        }
    }

    protected List<AudioSource> playingList = new List<AudioSource>();
    protected AudioSource[] currAudios;
    protected Brightness.Controller brightnessCtrl;

    bool _pauseCanvasShowing = false;
    /// <summary>
    /// The setter does nothing when the value is unchanged, so repeated calls don't show the canvas
    /// again; it hides the canvas only when a valid canvas instance exists.
    /// </summary>
    bool PauseCanvasShowing
    {
        get { return _pauseCanvasShowing; }
        set
        {
            if (value == _pauseCanvasShowing)
                return;
            _pauseCanvasShowing = value;
            if (value)
                Singleton2<PauseCanvas>.Instance.Show();
            else if (Singleton2<PauseCanvas>.IsInstanceValid)
                Singleton2<PauseCanvas>.Instance.Hide();
        }
    }

    /// <summary>
    /// While not Playing, catches sources from the pause-time snapshot that have started playing
    /// again, pauses them and records them so that resuming unpauses them too; sources created
    /// after the pause are not in the snapshot.
    /// </summary>
    void Update()    //此方法出来篮子声音消失问题
    {
        //2021.11.12更新，通过暂停播放及记录现在播放的音频解决篮子处声音关闭问题
        if (Status == PauseStatus.Playing)
        {
            return;
        }
        if (currAudios == null)
        {
            return;
        }
        if (currAudios.Length == 0)
        {
            return;
        }
        for (int i = 0; i < currAudios.Length; i++)
        {

            AudioSource currAudio = currAudios[i];
            if (currAudio != null)
            {
                if (currAudio.isPlaying)
                {
                    playingList.Add(currAudio);
                    currAudio.Pause();

                }
            }


        }
    }

    protected override void OnStatusUpToPause()
    {
        currAudios = FindObjectsOfType<AudioSource>();
        // Clearing first means resuming unpauses only sources paused during this pause.
        playingList.Clear();
        for (int i = 0; i < currAudios.Length; i++)
        {
            AudioSource currAudio = currAudios[i];
            if (currAudio.isPlaying)
            {
                playingList.Add(currAudio);
                currAudio.Pause();
            }
        }
        Time.timeScale = 0;
    }

    protected override void OnStatusDownFromPause()
    {
        // Time scale is set to 1, not to whatever it was before the pause; the null check skips
        // sources destroyed while paused.
        Time.timeScale = 1;
        if (playingList != null && playingList.Count > 0)
        {
            foreach (var audio in playingList)
            {
                if (audio != null)
                {
                    audio.UnPause();
                }
            }
            playingList.Clear();
        }
        ClearBrightnessAndText();
    }

    protected override void OnPlayingEnter()
    {
        // Sends status 2 only when moving from Lock to Playing; other moves into Playing send
        // nothing.
        if (_lastStatus == PauseStatus.Lock)
        {
            Report(2);
        }
    }

    protected override void OnPauseEnter()
    {
        SetBrightnessAndText(Brightness, Text);
        Report(4);
    }

    protected override void OnLockEnter()
    {
        // Lock uses brightness 0; if TextWhileStoped is null or empty, the canvas is hidden
        // instead.
        SetBrightnessAndText(0, TextWhileStoped);
    }

    void Report(int status)
    {
        // Example: entering pause sends status 4 with taskName ExhibitionRenWu and the current
        // lesson and scene names.
        var reportMsg = new JsonData()
        {
            ["taskName"] = "ExhibitionRenWu",
            ["lessonName"] = Singleton2<Baidu.VR.SocketClient>.Instance.lessonName,
            ["sceneName"] = Singleton2<SceneSwitch>.Instance.GetCurSceneName(),
            ["status"] = status
        }.ToJson();
        Singleton<SocketClientSingleton>.Instance.reportStatus(reportMsg);
    }

    void SetBrightnessAndText(float brightness, string text)
    {
        // The controller is created once and reused through Show until ClearBrightnessAndText
        // discards it.
        if (brightnessCtrl == null)
            brightnessCtrl = new Brightness.Controller(brightness);
        else brightnessCtrl.Show(brightness);

        if (string.IsNullOrEmpty(text))
        {
            PauseCanvasShowing = false;
        }
        else
        {
            Singleton2<PauseCanvas>.Instance.SetText(text);
            PauseCanvasShowing = true;
        }
    }

    void ClearBrightnessAndText()
    {
        if (brightnessCtrl != null)
        {
            brightnessCtrl.Hide();
            brightnessCtrl = null;
        }
        PauseCanvasShowing = false;
    }

    public override IVRXPause.SolveStartPlayerResult OnStartPlay(VRXTarget target)
    {
        if (ExistLockScene)
        {
            return default(IVRXPause.SolveStartPlayerResult);
        }
        else if (target.sceneName == LockSceneName)
        {
            // mPaused is read before TryLock so the check uses the state from before locking.
            // Example: the target is ExhibitionRoom, that scene isn't loaded, and playback is
            // already paused; TryLock succeeds, but the saved flag returns Block.
            bool paused = mPaused;
            if (!TryLock())
                return IVRXPause.SolveStartPlayerResult.Block;
            if (paused)
                return IVRXPause.SolveStartPlayerResult.Block;
            return IVRXPause.SolveStartPlayerResult.OK;
        }
        else if (TryUnlock())
        {
            return IVRXPause.SolveStartPlayerResult.Dump;
        }
        return default(IVRXPause.SolveStartPlayerResult);
    }
}
