/*
 * Offers three static camera presets. Each writes a position, a look-at point, a field of view and
 * the same grey background into slot 1 of Lab3D.labScene, then calls iniTCamrea with slot 1 on the
 * camera of the object named "MainCamera". If that object is missing, Find returns null and
 * GetComponent throws.
 */
using UnityEngine;

public class InitCam : MonoBehaviour
{

    public static void InitSj()
    {
        // Farthest and highest preset, using the scene's stored default field of view rather than
        // a literal.
        Lab3D.labScene.initCameraPosition1 = new Vector3(1.4f, 0.9f, 0f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.1f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137254901960784f, 0.3137254901960784f, 0.3137254901960784f, 1);
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(), 1);
    }

    public static void SetSj()
    {
        // Moves closer and lower than InitSj and narrows the view to 24 degrees.
        Lab3D.labScene.initCameraPosition1 = new Vector3(1f, 0.2f, 0f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.1f, 0f);
        Lab3D.labScene.initfieldOfView1 = 24f;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137254901960784f, 0.3137254901960784f, 0.3137254901960784f, 1);
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(), 1);
    }

    public static void Set3DShiJiao()
    {
        // Sits nearest and below the look-at height, with a wide 60-degree view.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.35f, 0.04f, 0f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.1f, 0f);
        Lab3D.labScene.initfieldOfView1 = 60f;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137254901960784f, 0.3137254901960784f, 0.3137254901960784f, 1);
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(), 1);
    }

    
}
