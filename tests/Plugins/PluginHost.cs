using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Tests.Plugins
{
    /// <summary>
    /// Helpers for driving the plug-ins as the program does: its UI thread and its user's
    /// answers to dialogs.
    /// </summary>
    static class PluginHost
    {
        /// <summary>
        /// Runs the action while answering every modal dialog it opens (message boxes) with the
        /// given result, as a user would; returns the titles of the dialogs answered.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            var titles = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        titles.Add(f.Text);
                        f.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
                PumpUntil(() => false, 300);
            }
            return titles;
        }

        /// <summary>
        /// Pumps the UI messages of this thread (OPC callbacks arrive through them) until the
        /// condition holds or the time is up.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int timeoutMs = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }
    }
}
