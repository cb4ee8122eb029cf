using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LP_Tuner;

namespace Tests.LPTuner
{
    /// <summary>
    /// Answers the message boxes and dialogs the program opens while a test runs: records each
    /// caption and presses the button with the given text (or closes the dialog).
    /// </summary>
    sealed class DialogAnswerer : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 200 };
        public readonly List<string> Captions = new List<string>();

        /// <summary>Called with each dialog before its button is pressed (e.g. to fill it in).</summary>
        public Action<Form> Prepare;

        public DialogAnswerer(string button)
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is RibbonForm1 || !f.Visible || !f.Modal) continue;
                    Captions.Add(f.Text);
                    Prepare?.Invoke(f);
                    Button b = Buttons(f).FirstOrDefault(x => x.Text == button);
                    if (b != null) b.PerformClick(); else f.Close();
                }
            };
            timer.Start();
        }

        static IEnumerable<Button> Buttons(Control c)
        {
            foreach (Control k in c.Controls)
            {
                if (k is Button) yield return (Button)k;
                foreach (Button b in Buttons(k)) yield return b;
            }
        }

        public void Dispose() { timer.Dispose(); }
    }
}
