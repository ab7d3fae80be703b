/*
 * Keeps shared optics state in static fields and writes or reads it as one binary block: a bool,
 * two strings, then nine floats for the camera's position, its look-at point and its rotation.
 * Save takes these from the live camera transform. Load only fills the Cam fields and leaves
 * applying them to other code.
 */
using UnityEngine;
using System.IO;

public static class OpticCommon
{
    public static GameObject CameraMain;
    public static bool LightBool = true;
    public static string ModuleState = "ReadyToStart";
    public static string ControlState = "Fixed";

    public static float CamMainPos_X;
    public static float CamMainPos_Y;
    public static float CamMainPos_Z;

    public static float CamLokAt_X;
    public static float CamLokAt_Y;
    public static float CamLokAt_Z;

    public static float CamRot_X;
    public static float CamRot_Y;
    public static float CamRot_Z;

    public static void Save(BinaryWriter bw)
    {
        // The camera is looked up by name on every save. If no object has that name, Find returns
        // null and the first position read throws.
        CameraMain = GameObject.Find("MAIN_CAMERA_OBJECT");

        bw.Write(LightBool);
        bw.Write(ModuleState);
        bw.Write(ControlState);

        //主相机位置和旋转参数
        bw.Write(CameraMain.transform.position.x);
        bw.Write(CameraMain.transform.position.y);
        bw.Write(CameraMain.transform.position.z);

        //注视点
        bw.Write(Lab3D.labScene.lookAtPositionNow1.x);
        bw.Write(Lab3D.labScene.lookAtPositionNow1.y);
        bw.Write(Lab3D.labScene.lookAtPositionNow1.z);

        bw.Write(CameraMain.transform.eulerAngles.x);
        bw.Write(CameraMain.transform.eulerAngles.y);
        bw.Write(CameraMain.transform.eulerAngles.z);

        return;
    }
    public static void Load(BinaryReader br)
    {
        LightBool= br.ReadBoolean();
        ModuleState= br.ReadString();
        ControlState= br.ReadString();

        //主相机位置和旋转参数
        CamMainPos_X = br.ReadSingle();
        CamMainPos_Y = br.ReadSingle();
        CamMainPos_Z = br.ReadSingle();

        //注视点
        CamLokAt_X = br.ReadSingle();
        CamLokAt_Y = br.ReadSingle();
        CamLokAt_Z = br.ReadSingle();

        CamRot_X = br.ReadSingle();
        CamRot_Y = br.ReadSingle();
        CamRot_Z = br.ReadSingle();
    }
}
