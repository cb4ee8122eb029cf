using System;
using System.Reflection;
using System.Windows.Forms;
using Dialogs = Tests.LPTuner.PagesFixture.Dialogs;

namespace Tests.Licensing
{
    /// <summary>
    /// Runs an action that may open message boxes; each message box is read (caption and text)
    /// and closed by a timer on the same thread, so the action does not wait for a user.
    /// </summary>
    internal sealed class DialogCatcher : IDisposable
    {
        private readonly Timer timer = new Timer();

        public string Caption { get; private set; }
        public string Text { get; private set; }
        public int Count { get; private set; }

        /// <summary>The full path a file dialog is answered with: typed into its name box, then Save or Open.</summary>
        public string FileName;

        public DialogCatcher()
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    Button accept = FileName == null ? null : Dialogs.Find<Button>(f, b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open");
                    if (accept != null)
                    {
                        Dialogs.Find<ComboBox>(f, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = FileName;
                        accept.PerformClick();
                        break;
                    }
                    if (!f.GetType().FullName.Contains("MessageBox")) continue;
                    Count++;
                    Caption = f.Text;
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Text = text == null ? null : (string)text.GetValue(f);
                    f.Close();
                    break;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    internal static class Priv
    {
        public static T Get<T>(object o, string field)
        {
            Type t = o.GetType();
            while (t != null)
            {
                FieldInfo f = t.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
                t = t.BaseType;
            }
            throw new MissingFieldException(o.GetType().Name, field);
        }

        public static void Call(object o, string method, params object[] args)
        {
            Type t = o.GetType();
            while (t != null)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance);
                if (m != null) { m.Invoke(o, args); return; }
                t = t.BaseType;
            }
            throw new MissingMethodException(o.GetType().Name, method);
        }
    }
}
