// Stand-in for ComponentOne C1Command and C1SuperTooltip (outside libraries that can't be had here).
// Written from this repository's callers only: a context-menu holder that is never shown by the
// callers, and a tooltip that shows the HTML-like text as plain text through a WinForms ToolTip.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    public enum VisualStyle { Custom, System, Office2007Blue, Office2007Black, Office2007Silver }

    public class C1CommandLink : Component
    {
        public string Text { get; set; }
    }

    public class C1CommandLinks : Collection<C1CommandLink>
    {
        public void AddRange(C1CommandLink[] links) { foreach (C1CommandLink l in links) Add(l); }
    }

    public class C1ContextMenu : Component
    {
        public string Name { get; set; }
        public C1CommandLinks CommandLinks { get; } = new C1CommandLinks();
        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleBase { get; set; }
    }

    public class C1CommandHolder : Component, ISupportInitialize
    {
        public Collection<Component> Commands { get; } = new Collection<Component>();
        public Control Owner { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace C1.Win.C1SuperTooltip
{
    public class C1SuperTooltip : Component
    {
        private readonly ToolTip tip = new ToolTip();

        public C1SuperTooltip() { }
        public C1SuperTooltip(IContainer container) { container?.Add(this); }

        public int InitialDelay { get { return tip.InitialDelay; } set { tip.InitialDelay = value; } }
        public int AutoPopDelay { get { return tip.AutoPopDelay; } set { tip.AutoPopDelay = value; } }
        public Font Font { get; set; }

        /// <summary>Shows the text without its markup: line breaks for br/p, other tags dropped.</summary>
        public static string PlainText(string html)
        {
            if (html == null) return null;
            string s = Regex.Replace(html, @"<\s*(br|/p|/div|/tr)\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]*>", "");
            return s.Replace("&nbsp;", " ").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&");
        }

        public void SetToolTip(Control control, string text) { tip.SetToolTip(control, PlainText(text)); }
        public void RemoveAll() { tip.RemoveAll(); }
        public void Hide(Control control) { tip.Hide(control); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip.Dispose();
            base.Dispose(disposing);
        }
    }
}
