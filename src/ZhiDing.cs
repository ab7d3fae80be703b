/*
 * Once per process, finds the game's own top-level window and calls SetWindowPos on it with its
 * current position and size. GetProcessWnd locates the window through EnumWindows, and
 * GetWindowRect supplies the rectangle that is passed back.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

public class ZhiDing : MonoBehaviour
{
    public static int StarNum = 0;
    public Rect screenPosition;
    
    //声明环境
    [DllImport("user32.dll")]
    private static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

    struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    void Awake()
    {
        // StarNum is static, so later instances and scene loads skip this block.
        if (StarNum == 0)
        { 
           StarNum = 1; 
           IntPtr hwnd = GetProcessWnd();
           RECT r = new RECT();
           GetWindowRect(hwnd, ref r);
           // Width and height come from the rectangle edges, for example left 100 and right 900
           // give a width of 800.
           float width = r.right - r.left;
           float height = r.bottom - r.top;
           SetWindowPos(hwnd, 0, r.left, r.top, (int)width, (int)height, 0x0040);

        }
    }

    //获取游戏窗口
    public static IntPtr GetProcessWnd()
    {
        IntPtr ptrWnd = IntPtr.Zero;
        uint pid = (uint)System.Diagnostics.Process.GetCurrentProcess().Id;

        // EnumWindows calls this callback for each top-level window, passing the process id
        // through lParam; returning false stops the walk.
        if (!EnumWindows(new WNDENUMPROC(delegate (IntPtr hwnd, uint lParam)
        {
            uint id = 0;

            if (GetParent(hwnd) == IntPtr.Zero)
            {
                GetWindowThreadProcessId(hwnd, ref id);
                if (id == lParam)
                {
                    ptrWnd = hwnd;
                    // Clearing the last error lets the caller tell an early stop from a failure,
                    // since EnumWindows returns false in both cases.
                    SetLastError(0);
                    return false;
                }
            }
            return true;
        }), pid))
        {
            if (Marshal.GetLastWin32Error() == 0)
            {
                return ptrWnd;
            }
        }

        return IntPtr.Zero;
    }

    //声明
    public delegate bool WNDENUMPROC(IntPtr hwnd, uint lParam);

    [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern bool EnumWindows(WNDENUMPROC lpEnumFunc, uint lParam);
    [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern IntPtr GetParent(IntPtr hWnd);
    [DllImport("user32.dll")]
    public static extern uint GetWindowThreadProcessId(IntPtr hWnd, ref uint lpdwProcessId);
    [DllImport("kernel32.dll")]
    public static extern void SetLastError(uint dwErrCode);

    [DllImport("user32.dll")]
    private static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);
}
