/*
 * Lets the user edit the server IP and port used by the TcpClient_S on gmeTcpClient. Start
 * prefills both fields from that component. OnButtonOKClick writes them back, calls InitSocket,
 * saves them as two lines in a file under the ApplicationData folder, and starts a timer that
 * Update checks to destroy this panel and reload the active scene after 0.3 seconds.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class _IP_Port_Setting_S : MonoBehaviour {

    public GameObject gmeTcpClient;
    public InputField InputFieldIP; 
    public InputField InputFieldPort; 

    void Start()
    {
        InputFieldIP.text = gmeTcpClient.GetComponent<TcpClient_S>().strIP;
        InputFieldPort.text = gmeTcpClient.GetComponent<TcpClient_S>().strPort;
    }
    bool isButtonOKClick = false;
    float fTime;
    public void OnButtonOKClick()
    {
        gmeTcpClient.GetComponent<TcpClient_S>().strIP = InputFieldIP.text;
        gmeTcpClient.GetComponent<TcpClient_S>().strPort = InputFieldPort.text;
        // InitSocket runs before the file is saved, so it uses the new values even if saving
        // fails.
        gmeTcpClient.GetComponent<TcpClient_S>().InitSocket();


        FileStream fileStream = null;
        StreamWriter sw = null;
        try
        {
            // OpenOrCreate writes from the start of an existing file without truncating it; the IP
            // goes on the first line and the port on the second.
            fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9284), FileMode.OpenOrCreate);
            sw = new StreamWriter(fileStream);

            sw.WriteLine(gmeTcpClient.GetComponent<TcpClient_S>().strIP);
            sw.WriteLine(gmeTcpClient.GetComponent<TcpClient_S>().strPort);

            sw.Flush();
        }
        catch (Exception)
        {
            // A write failure only shows a message box; the timer below still starts, so the scene
            // reloads anyway.
            Lab3D.ShowMessageBox(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7938), vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9334), 0, null);
        }
        finally
        {
            if (sw != null)
            {
                sw.Close();
            }
            if (fileStream != null)
            {
                fileStream.Close();
            }
        }


        isButtonOKClick = true;
        fTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        if (isButtonOKClick)
        {
            if (Time.realtimeSinceStartup - fTime > 0.3f)   //保证输入IP的文本框能隔0.3s出现，如果一出现就直接进游戏，文本框会在picoVR启动的时候显示在耳机上放不下来，用户体验差
            {
                Destroy(gameObject);

                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
        }
    }

    public void OnButtonQuitClick()
    {
        Application.Quit();
    }
}
