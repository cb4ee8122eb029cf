using System;
using System.Diagnostics;
using System.Windows.Forms;
using CalroDor_Logging;

namespace TunerCommBase
{
    /// <summary>
    /// Holds at most one on-screen keyboard process, which later calls reuse while it runs.
    /// </summary>
    public static class keyboard
    {
        private static readonly Logger errorLog = new Logger(typeof(keyboard));
        static Process keyprocess;

        /// <summary>
        /// opens the native on-screen keyboard if not already open
        /// and moves to the specified screen position
        /// </summary>
        /// <param name="LeftLocation">Left screen position in pixels</param>
        /// <param name="TopLocation">Top screen position in pixels</param>
        public static void showKeypad(int LeftLocation, int TopLocation)
        {
            try
            {
                // A new process starts only when none was started yet or the previous one exited;
                // otherwise the running window is just moved.
                if (keyprocess == null || keyprocess.HasExited)
                {
                    keyprocess = new Process();
                    keyprocess.StartInfo.UseShellExecute = false;
                    keyprocess.StartInfo.RedirectStandardOutput = true;
                    keyprocess.StartInfo.RedirectStandardError = true;
                    keyprocess.StartInfo.CreateNoWindow = true;

                    //note we used to use C:\windows\system32\osk.exe here
                    //but now this host process is running as 64bit and
                    //will not see the 64bit path, so we'll run from
                    //the sysnative folder (see http://msdn.microsoft.com/en-us/library/windows/desktop/aa384187.aspx)
                    //and follow up through 32bit folder just to be sure"
                    string winDir = Environment.GetEnvironmentVariable("WINDIR");
                    string kbDir = null;
                    kbDir = System.IO.Path.Combine(System.IO.Path.Combine(winDir, "sysnative"), "osk.exe");
                    // Each candidate must exist on disk, so the first found wins in the order
                    // sysnative, system32, bare name.
                    if (!System.IO.File.Exists(kbDir)) kbDir = null;
                    if (kbDir == null)
                    {
                        kbDir = System.IO.Path.Combine(System.IO.Path.Combine(winDir, "system32"), "osk.exe");
                        if (!System.IO.File.Exists(kbDir)) kbDir = null;
                    }
                    if (kbDir == null)
                    {
                        // try to launch it without a path - maybe it's in
                        // this process' path
                        kbDir = "osk.exe";
                    }
                    keyprocess.StartInfo.FileName = kbDir; 
                    keyprocess.StartInfo.Arguments = "";
                    keyprocess.StartInfo.WorkingDirectory = @"c:\";
                    keyprocess.Start();
                    // Waiting for input idle gives the keyboard time to create its main window
                    // before its handle is read below.
                    keyprocess.WaitForInputIdle();

                }
                // Negative positions are clamped to 0, so (-20, 100) becomes (0, 100).
                if (LeftLocation < 0) LeftLocation = 0;
                if (TopLocation < 0) TopLocation = 0;

                // Size is fixed at 800 by 350 pixels. SWP_NOZORDER makes HWND_BOTTOM ignored, so
                // the z-order stays as it is.
                Win32.SetWindowPos((int)keyprocess.MainWindowHandle,
                      Win32.HWND_BOTTOM,
                      LeftLocation,TopLocation,800,350,
                      Win32.SWP_SHOWWINDOW | Win32.SWP_NOZORDER);
               
            }
            catch (Exception e)
            {
                // Failures are logged and not rethrown, so callers see no exception.
                errorLog.LogException(e);
            }
        }

        /// <summary>
        /// closes the on-screen-keyboard if it isn't already closed.
        /// </summary>
        public static void killKeypad()
        {
            try
            {
                if (keyprocess != null && !keyprocess.HasExited) keyprocess.Kill();

            }
            catch (Exception e)
            {
                string ex = e.Message;
            }
        }
    }
}
