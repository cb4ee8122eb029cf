using System;
using System.Reflection;
using System.Windows.Forms;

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

        public DialogCatcher()
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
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
