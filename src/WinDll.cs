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
/// The file dialogs. No window is shown: each dialog writes its title and filter on the console and
/// reads the chosen path from standard input into file, as the callers read it; an empty line or the
/// end of input is Cancel, and the caller loads or saves nothing.
/// </summary>
public static class WinDll
{
    public static bool GetOpenFileName(OpenFileName ofn)
    {
        return Ask(ofn);
    }

    public static bool GetSaveFileName(OpenFileName ofn)
    {
        return Ask(ofn);
    }

    static bool Ask(OpenFileName ofn)
    {
        System.Console.WriteLine(ofn.title + " [" + (ofn.filter ?? "").Replace('\0', ' ').Trim() + "]:");
        string path = System.Console.ReadLine();
        if (string.IsNullOrWhiteSpace(path))
            return false;
        ofn.file = path.Trim();
        return true;
    }
}
