using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// Centres the next window this thread activates (the save dialog opened right after) on the
    /// given form. On Windows a one-shot CBT hook moves it as it is activated; elsewhere the
    /// dialogs are forms that place themselves, so nothing is done.
    /// </summary>
    public static class CenterForm
    {
        private delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId);
        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr hhk);
        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);
        [DllImport("kernel32.dll")]
        private static extern int GetCurrentThreadId();

        private const int WH_CBT = 5;
        private const int HCBT_ACTIVATE = 5;
        private static IntPtr hook;
        private static HookProc hookProc;
        private static Form owner;

        public static void CenterChild(Form form)
        {
            if (!NativeMethod.IsWindows || hook != IntPtr.Zero)
            {
                return;
            }
            owner = form;
            hookProc = CbtProc;
            hook = SetWindowsHookEx(WH_CBT, hookProc, IntPtr.Zero, GetCurrentThreadId());
        }

        private static IntPtr CbtProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            IntPtr current = hook;
            if (nCode == HCBT_ACTIVATE)
            {
                // wParam is the window being activated.
                UnhookWindowsHookEx(hook);
                hook = IntPtr.Zero;
                Rectangle child = AutoSelectApi.GetWindowRect(wParam);
                Rectangle parent = owner.Bounds;
                NativeMethod.MoveWindow(wParam, parent.X + (parent.Width - child.Width) / 2, parent.Y + (parent.Height - child.Height) / 2, child.Width, child.Height, false);
            }
            return CallNextHookEx(current, nCode, wParam, lParam);
        }
    }
}
