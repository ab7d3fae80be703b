using UnityEngine;

/// <summary>
/// The scene-file chooser of Canvas_S (panelForm_FileSelect_Scene_S); sDefaultResourceType is the
/// kind of file it lists first.
/// </summary>
public class FileSelect_Scene_S : MonoBehaviour
{
    public string sDefaultResourceType;
}
