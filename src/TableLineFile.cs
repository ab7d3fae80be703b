using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row (Panel_TableLine) of the load-file table: _PanelLoadFile.OK loads the first row whose
/// toggle is on.
/// </summary>
public class TableLineFile : MonoBehaviour
{
    public Toggle toggle;
}
