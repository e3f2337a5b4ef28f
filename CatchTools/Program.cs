/*
 * Starts the application as a single instance, with DPI awareness set before any window exists. A
 * named mutex guards the instance, and on non-Windows platforms LockInstance adds a byte lock on a
 * temp file. MainForm runs only when both checks succeed; otherwise a message box reports that the
 * program is already running.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;


namespace CatchTools
{
    static class Program
    {
        private enum ProcessDPIAwareness
        {
            ProcessDPIUnaware = 0,
            ProcessSystemDPIAware = 1,
            ProcessPerMonitorDPIAware = 2
        }

        [DllImport("shcore.dll")]
        static extern int SetProcessDpiAwareness(ProcessDPIAwareness value);
        [DllImport("user32.dll")]
        public static extern bool SetProcessDPIAware();

        /// <summary>
        /// Created when the type loads, with a request for initial ownership, before Main runs.
        /// </summary>
        private static readonly Mutex Mutex = new Mutex(true, "CatchTools");

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>	
        [STAThread]
        static void Main()
        {
            SetDpiAwareness();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);           
            // Zero timeout, so a second copy fails at once instead of waiting for the first one to
            // exit.
            if (Mutex.WaitOne(TimeSpan.Zero, true) && LockInstance())
            {
                Application.Run(new MainForm());
                // Released only after the main form closes, so the name stays held for the whole
                // session.
                Mutex.ReleaseMutex();
            }
            else
            {
                MessageBox.Show("软件已经在运行中！", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Held in a static field so the stream, and its byte lock, stay open until the process
        /// ends.
        /// </summary>
        private static FileStream instanceLock;

        /// <summary>
        /// Mono shares no named mutex between processes; there a lock on a file in the temp folder
        /// tells the second process that the first one runs.
        /// </summary>
        private static bool LockInstance()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return true;
            }
            try
            {
                instanceLock = new FileStream(Path.Combine(Path.GetTempPath(), "CatchTools.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                // Locks byte 0. A second process locking the same byte gets an IOException and is
                // refused.
                instanceLock.Lock(0, 1);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary> 
        /// 设置当前程序进程的DPI识别方式，使得Winform应用可以获取当前屏幕的缩放比例。 
        /// 注意：该方法必须在当前程序第一个窗口创建之前执行，否则将会调用失败。
        /// </summary> 
        private static void SetDpiAwareness()
        {
            try
            {
                // Only the user32 call is made. Any failure is swallowed so that startup
                // continues.
                SetProcessDPIAware();
            }
            catch (Exception)
            {
            }
        }
    }
}
