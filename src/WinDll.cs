// Stands in for the Win32 file dialogs (comdlg32), which .NET on this platform has not.
using System.Runtime.InteropServices;

/// <summary>
/// The Windows file-dialog record that the open and save buttons fill in; Marshal.SizeOf gives
/// structSize, so the layout is sequential.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
public class OpenFileName
{
    public int structSize = 0;
    public string filter = null;
    public string file = null;
    public int maxFile = 0;
    public string fileTitle = null;
    public int maxFileTitle = 0;
    public string initialDir = null;
    public string title = null;
    public int flags = 0;
    public string defExt = null;
}

/// <summary>
/// The file dialogs. This build shows none: each returns false, as when the user cancels, and
/// the caller loads or saves nothing.
/// </summary>
public static class WinDll
{
    public static bool GetOpenFileName(OpenFileName ofn)
    {
        return false;
    }

    public static bool GetSaveFileName(OpenFileName ofn)
    {
        return false;
    }
}
