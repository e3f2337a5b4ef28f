using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// Window calls of the overlay. On Windows they go to user32; elsewhere (Mono, where these
    /// entry points are missing) they act on this program's own controls, found by handle.
    /// </summary>
    public static class NativeMethod
    {
        public static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        private static class User32
        {
            [DllImport("user32.dll")]
            public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
            [DllImport("user32.dll")]
            public static extern bool SetCursorPos(int x, int y);
            [DllImport("user32.dll")]
            public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool bRepaint);
            [DllImport("user32.dll")]
            public static extern bool SetForegroundWindow(IntPtr hWnd);
            [DllImport("user32.dll")]
            public static extern bool EnumChildWindows(IntPtr hWndParent, DrawArea.EnumWindowsProc lpEnumFunc, IntPtr lParam);
        }

        private static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Sends msg with wParam to the window. Off Windows the window must be one of this
        /// program's (the main window): the message goes to its WndProc, at once on its own
        /// thread, or queued to its thread from another one.
        /// </summary>
        public static void SendMessage(IntPtr hWnd, int msg, int wParam)
        {
            if (IsWindows)
            {
                User32.SendMessage(hWnd, msg, (IntPtr)wParam, IntPtr.Zero);
                return;
            }
            Control control = Control.FromHandle(hWnd);
            if (control == null || control.IsDisposed)
            {
                return;
            }
            Message message = Message.Create(hWnd, msg, (IntPtr)wParam, IntPtr.Zero);
            Action deliver = () => wndProc.Invoke(control, new object[] { message });
            if (control.InvokeRequired)
            {
                control.BeginInvoke(deliver);
            }
            else
            {
                deliver();
            }
        }

        public static bool SetCursorPos(int x, int y)
        {
            if (IsWindows)
            {
                return User32.SetCursorPos(x, y);
            }
            Cursor.Position = new Point(x, y);
            return true;
        }

        public static bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint)
        {
            if (IsWindows)
            {
                return User32.MoveWindow(hWnd, x, y, width, height, repaint);
            }
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return false;
            }
            control.Bounds = new Rectangle(x, y, width, height);
            return true;
        }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            if (IsWindows)
            {
                return User32.SetForegroundWindow(hWnd);
            }
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null)
            {
                return false;
            }
            form.Activate();
            return true;
        }

        /// <summary>
        /// Calls proc for every descendant window of hWnd until it returns false.
        /// </summary>
        public static bool EnumChildWindows(IntPtr hWnd, DrawArea.EnumWindowsProc proc, IntPtr lParam)
        {
            if (IsWindows)
            {
                return User32.EnumChildWindows(hWnd, proc, lParam);
            }
            Control control = Control.FromHandle(hWnd);
            return control != null && EnumControls(control, proc, lParam);
        }

        private static bool EnumControls(Control parent, DrawArea.EnumWindowsProc proc, IntPtr lParam)
        {
            foreach (Control child in parent.Controls)
            {
                if (!proc(child.Handle, lParam) || !EnumControls(child, proc, lParam))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Window rectangles in screen coordinates.
    /// </summary>
    public static class AutoSelectApi
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll", EntryPoint = "GetClientRect")]
        private static extern bool GetClientRectW32(IntPtr hWnd, out RECT rect);
        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        private static extern bool GetWindowRectW32(IntPtr hWnd, out RECT rect);
        [DllImport("user32.dll")]
        private static extern bool ClientToScreen(IntPtr hWnd, ref Point point);

        /// <summary>
        /// The window's client area, placed on the screen.
        /// </summary>
        public static Rectangle GetClientRect(IntPtr hWnd)
        {
            if (NativeMethod.IsWindows)
            {
                GetClientRectW32(hWnd, out RECT rect);
                Point origin = Point.Empty;
                ClientToScreen(hWnd, ref origin);
                return new Rectangle(origin.X, origin.Y, rect.Right - rect.Left, rect.Bottom - rect.Top);
            }
            Control control = Control.FromHandle(hWnd);
            return control == null ? Rectangle.Empty : control.RectangleToScreen(control.ClientRectangle);
        }

        /// <summary>
        /// The whole window, frame included.
        /// </summary>
        public static Rectangle GetWindowRect(IntPtr hWnd)
        {
            if (NativeMethod.IsWindows)
            {
                GetWindowRectW32(hWnd, out RECT rect);
                return Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
            }
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return Rectangle.Empty;
            }
            return control.Parent == null ? control.Bounds : control.Parent.RectangleToScreen(control.Bounds);
        }

        /// <summary>
        /// A screen rectangle in the coordinates of the overlay, which covers the virtual screen:
        /// the virtual screen itself becomes (0, 0, width, height).
        /// </summary>
        public static Rectangle ScreenToClient(Rectangle rect)
        {
            Rectangle screen = SystemInformation.VirtualScreen;
            return new Rectangle(rect.X - screen.X, rect.Y - screen.Y, rect.Width, rect.Height);
        }
    }

    /// <summary>
    /// Window style and size of the pinned image.
    /// </summary>
    public static class FmStyleApi
    {
        private const int GWL_STYLE = -16;
        private const int WS_POPUP = unchecked((int)0x80000000);
        private const int WS_CAPTION = 0x00C00000;
        private const int WS_THICKFRAME = 0x00040000;

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        private static extern int GetWindowLongW32(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLongW32(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Off Windows only GWL_STYLE of a form is known, read from its border style.
        /// </summary>
        public static int GetWindowLong(IntPtr hWnd, int nIndex)
        {
            if (NativeMethod.IsWindows)
            {
                return GetWindowLongW32(hWnd, nIndex);
            }
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null || nIndex != GWL_STYLE)
            {
                return 0;
            }
            switch (form.FormBorderStyle)
            {
                case FormBorderStyle.None:
                    return WS_POPUP;
                case FormBorderStyle.Sizable:
                case FormBorderStyle.SizableToolWindow:
                    return WS_CAPTION | WS_THICKFRAME;
                default:
                    return WS_CAPTION;
            }
        }

        /// <summary>
        /// Off Windows GWL_STYLE sets the form's border style: no caption gives none, a thick
        /// frame a sizable one.
        /// </summary>
        public static int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong)
        {
            if (NativeMethod.IsWindows)
            {
                return SetWindowLongW32(hWnd, nIndex, dwNewLong);
            }
            int old = GetWindowLong(hWnd, nIndex);
            Form form = Control.FromHandle(hWnd) as Form;
            if (form != null && nIndex == GWL_STYLE)
            {
                FormBorderStyle style = (dwNewLong & WS_CAPTION) == 0 ? FormBorderStyle.None
                    : (dwNewLong & WS_THICKFRAME) != 0 ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
                if (form.FormBorderStyle != style)
                {
                    form.FormBorderStyle = style;
                }
            }
            return old;
        }

        public static bool MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool bRepaint)
        {
            return NativeMethod.MoveWindow(hWnd, x, y, nWidth, nHeight, bRepaint);
        }
    }

    /// <summary>
    /// Layered-window drawing of EditTitle (Windows only).
    /// </summary>
    public static class HelpWin32
    {
        public const byte AC_SRC_OVER = 0x00;
        public const byte AC_SRC_ALPHA = 0x01;
        public const int ULW_ALPHA = 0x00000002;

        [StructLayout(LayoutKind.Sequential)]
        public struct Point
        {
            public int x;
            public int y;

            public Point(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Size
        {
            public int cx;
            public int cy;

            public Size(int cx, int cy)
            {
                this.cx = cx;
                this.cy = cy;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        [DllImport("user32.dll")]
        public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pprSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hdc);
    }

    /// <summary>
    /// Keyboard hook while the full-screen overlay is open (Windows). The overlay covers every
    /// other window, so a key pressed while another window holds the focus is sent to the overlay
    /// instead, and Esc, Enter, Tab and the arrows keep working. Off Windows nothing is hooked.
    /// </summary>
    public static class HookAPI
    {
        private delegate IntPtr LowLevelKeyboardProc(int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, LowLevelKeyboardProc lpfn, IntPtr hMod, int dwThreadId);
        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr hhk);
        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetModuleHandle(string lpModuleName);

        private const int WH_KEYBOARD_LL = 13;
        private const int WM_KEYDOWN = 0x0100;
        private static IntPtr hook;
        private static LowLevelKeyboardProc hookProc;

        public static void Hook_Start()
        {
            if (!NativeMethod.IsWindows || hook != IntPtr.Zero)
            {
                return;
            }
            hookProc = KeyboardProc;
            hook = SetWindowsHookEx(WH_KEYBOARD_LL, hookProc, GetModuleHandle(null), 0);
        }

        public static void Hook_Clear()
        {
            if (hook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(hook);
                hook = IntPtr.Zero;
            }
        }

        private static IntPtr KeyboardProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            DrawArea area = StaticValue.drawArea;
            // Only the top-level overlay: the GIF watermark editor is embedded and must not take
            // the keys typed into the window being recorded.
            if (nCode >= 0 && wParam == (IntPtr)WM_KEYDOWN && area != null && !area.IsDisposed && area.TopLevel
                && area.Visible && GetForegroundWindow() != area.Handle)
            {
                int virtualKey = Marshal.ReadInt32(lParam);
                PostMessage(area.Handle, WM_KEYDOWN, (IntPtr)virtualKey, IntPtr.Zero);
                return (IntPtr)1;
            }
            return CallNextHookEx(hook, nCode, wParam, lParam);
        }
    }
}
