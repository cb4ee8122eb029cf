// Stand-in for the ComponentOne C1Ribbon library (an outside library that can't be had here).
// Written from this repository's callers only. The ribbon is the program's navigation, so this is a
// working control: a strip of tab headers (plus the application menu and the quick access toolbar)
// over the selected tab's groups, each item shown as a plain WinForms control that follows later
// changes of its item (Text, Enabled, Visible, Pressed, Checked, images).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public enum TextImageRelation { Overlay, ImageAboveText, ImageBeforeText, TextAboveImage, TextBeforeImage }
    public enum VisualStyle { Custom, System, Office2007Blue, Office2007Black, Office2007Silver, Office2010Blue, Office2010Black, Office2010Silver }

    /// <summary>A collection that tells its owner when items are added or removed.</summary>
    public class RibbonCollection<T> : Collection<T>
    {
        internal event EventHandler Changed;
        internal event Action<T> Added;
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Added?.Invoke(item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Added?.Invoke(item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
        public void AddRange(T[] items) { foreach (T i in items) Add(i); }
    }

    public class RibbonItemCollection : RibbonCollection<RibbonItem>
    {
        public void ClearAndDisposeItems()
        {
            List<RibbonItem> old = new List<RibbonItem>(this);
            Clear();
            foreach (RibbonItem i in old) i.Dispose();
        }
    }
    public class RibbonTabCollection : RibbonCollection<RibbonTab> { }
    public class RibbonGroupCollection : RibbonCollection<RibbonGroup> { }

    public class RibbonItem : Component
    {
        private string text, toolTip;
        private bool enabled = true, visible = true;
        private Image smallImage, largeImage;

        /// <summary>Raised when something shown by the item's control changes.</summary>
        internal event EventHandler Changed;
        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        public string ID { get; set; }
        public object Tag { get; set; }
        public string Description { get; set; }
        public TextImageRelation TextImageRelation { get; set; } = TextImageRelation.ImageBeforeText;
        public virtual string Text { get { return text; } set { text = value; OnChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }
        public string ToolTip { get { return toolTip; } set { toolTip = value; OnChanged(); } }
        public Image SmallImage { get { return smallImage; } set { smallImage = value; OnChanged(); } }
        public Image LargeImage { get { return largeImage; } set { largeImage = value; OnChanged(); } }

        public event EventHandler Click;
        /// <summary>Called by the item's control when the user clicks it.</summary>
        protected internal virtual void OnClick(EventArgs e) { Click?.Invoke(this, e); }
    }

    public class RibbonButton : RibbonItem
    {
        public RibbonButton() { }
        public RibbonButton(string text) { Text = text; }
    }

    public class RibbonToggleButton : RibbonItem
    {
        private bool pressed;
        public bool Pressed
        {
            get { return pressed; }
            set { if (pressed == value) return; pressed = value; OnChanged(); PressedChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler PressedChanged;
    }

    public class RibbonCheckBox : RibbonItem
    {
        private bool isChecked;
        public bool Checked
        {
            get { return isChecked; }
            set { if (isChecked == value) return; isChecked = value; OnChanged(); CheckedChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler CheckedChanged;
    }

    public class RibbonLabel : RibbonItem
    {
        public RibbonLabel() { }
        public RibbonLabel(string text) { Text = text; }
    }

    public class RibbonSeparator : RibbonItem { }

    public class RibbonEditBox : RibbonItem
    {
        public string Label { get; set; }
        public int GapBeforeTextArea { get; set; }
        public event EventHandler LostFocus;
        public event KeyPressEventHandler KeyPress;
        internal void RaiseLostFocus() { LostFocus?.Invoke(this, EventArgs.Empty); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
        /// <summary>Takes the typed text without redrawing the box being typed in.</summary>
        internal bool typing;
    }

    /// <summary>Base of the items that open a list of items.</summary>
    public class RibbonDropDownBase : RibbonItem
    {
        private bool droppedDown;
        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
        public event EventHandler DropDown;
        internal event EventHandler DroppedDownChanged;
        internal void RaiseDropDown() { DropDown?.Invoke(this, EventArgs.Empty); }
        /// <summary>Set by the shown menu itself, without asking it to open or close.</summary>
        internal void SetDroppedDown(bool value) { droppedDown = value; }
        public bool DroppedDown
        {
            get { return droppedDown; }
            set { if (droppedDown == value) return; droppedDown = value; DroppedDownChanged?.Invoke(this, EventArgs.Empty); }
        }
    }

    public class RibbonSplitButton : RibbonDropDownBase { }
    public class RibbonMenu : RibbonDropDownBase { }

    /// <summary>Toggle buttons of which at most one is pressed.</summary>
    public class RibbonToggleGroup : RibbonItem
    {
        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
        public bool AllowAllButtonsUp { get; set; } = true;

        public RibbonToggleGroup()
        {
            Items.Added += i =>
            {
                RibbonToggleButton t = i as RibbonToggleButton;
                if (t != null) t.PressedChanged += Member_PressedChanged;
            };
        }

        private void Member_PressedChanged(object sender, EventArgs e)
        {
            RibbonToggleButton t = (RibbonToggleButton)sender;
            if (t.Pressed)
            {
                foreach (RibbonItem i in Items)
                    if (i != t && i is RibbonToggleButton) ((RibbonToggleButton)i).Pressed = false;
            }
            else if (!AllowAllButtonsUp)
            {
                foreach (RibbonItem i in Items)
                    if (i is RibbonToggleButton && ((RibbonToggleButton)i).Pressed) return;
                t.Pressed = true;
            }
        }
    }

    public class RibbonListItem : RibbonItem
    {
        public RibbonListItem() { }
        public RibbonListItem(RibbonItem item) { Items.Add(item); }
        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
        public bool AllowSelection { get; set; } = true;
    }

    public class RibbonGroup : RibbonItem
    {
        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
        public Image Image { get; set; }
        public event EventHandler DialogLauncherClick;
        internal bool HasDialogLauncher { get { return DialogLauncherClick != null; } }
        internal void RaiseDialogLauncherClick() { DialogLauncherClick?.Invoke(this, EventArgs.Empty); }
    }

    public class RibbonTab : RibbonItem
    {
        public RibbonGroupCollection Groups { get; } = new RibbonGroupCollection();
    }

    public class RibbonApplicationMenu : RibbonItem
    {
        private bool droppedDown;
        public RibbonItemCollection LeftPaneItems { get; } = new RibbonItemCollection();
        public RibbonItemCollection RightPaneItems { get; } = new RibbonItemCollection();
        public RibbonItemCollection BottomPaneItems { get; } = new RibbonItemCollection();
        /// <summary>
        /// Stored only: ShowApplicationMenu opens a ContextMenuStrip sized by its entries, while
        /// C1Ribbon gives the application menu this width.
        /// </summary>
        public int DropDownWidth { get; set; }
        public event EventHandler DropDown;
        internal event EventHandler DroppedDownChanged;
        internal void RaiseDropDown() { DropDown?.Invoke(this, EventArgs.Empty); }
        /// <summary>Set by the shown menu itself, without asking it to open or close.</summary>
        internal void SetDroppedDown(bool value) { droppedDown = value; }
        public bool DroppedDown
        {
            get { return droppedDown; }
            set { if (droppedDown == value) return; droppedDown = value; DroppedDownChanged?.Invoke(this, EventArgs.Empty); }
        }
    }

    public class RibbonConfigToolBar : RibbonItem
    {
        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
    }

    public class RibbonQat : RibbonItem
    {
        private bool belowRibbon;
        public RibbonItemCollection ItemLinks { get; } = new RibbonItemCollection();
        /// <summary>
        /// The value is kept and PositionChanged is raised, but RebuildHeader always puts the quick
        /// access items in the header strip, unlike C1Ribbon, which moves the toolbar below the
        /// ribbon when this is true.
        /// </summary>
        public bool BelowRibbon
        {
            get { return belowRibbon; }
            set { if (belowRibbon == value) return; belowRibbon = value; PositionChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler PositionChanged;
    }

    /// <summary>A form that hosts a ribbon; here a plain form.</summary>
    public class C1RibbonForm : Form
    {
        /// <summary>
        /// Stored only: this stub's form has no ribbon-styled caption, so the value changes
        /// nothing, unlike C1Ribbon, whose forms take their look from this holder.
        /// </summary>
        public VisualStyle VisualStyleHolder { get; set; }
    }

    /// <summary>
    /// The ribbon: tab headers, application menu and quick access toolbar on top, the selected tab's
    /// groups below. Tabs keep their index in <see cref="Tabs"/> whether shown or not.
    /// </summary>
    public class C1Ribbon : Control, ISupportInitialize
    {
        private readonly FlowLayoutPanel header = new FlowLayoutPanel();
        private readonly FlowLayoutPanel body = new FlowLayoutPanel();
        private readonly ToolTip tips = new ToolTip();
        private RibbonApplicationMenu appMenu;
        private RibbonQat qat;
        private int selectedTabIndex = -1;
        private bool initializing;

        public C1Ribbon()
        {
            Dock = DockStyle.Top;
            Height = 140;
            header.Dock = DockStyle.Top;
            header.Height = 28;
            header.WrapContents = false;
            body.Dock = DockStyle.Fill;
            body.WrapContents = false;
            body.AutoScroll = true;
            Controls.Add(body);
            Controls.Add(header);
            Tabs.Changed += (s, e) => { if (selectedTabIndex >= Tabs.Count) selectedTabIndex = Tabs.Count - 1; if (selectedTabIndex < 0 && Tabs.Count > 0) selectedTabIndex = 0; RebuildAll(); };
            Tabs.Added += t =>
            {
                t.Changed += (s, e) => RebuildHeader();
                t.Groups.Changed += (s, e) => { if (SelectedTab == t) RebuildBody(); };
                t.Groups.Added += g => g.Items.Changed += (s, e) => { if (SelectedTab == t) RebuildBody(); };
                foreach (RibbonGroup g in t.Groups) g.Items.Changed += (s, e) => { if (SelectedTab == t) RebuildBody(); };
            };
        }

        public RibbonTabCollection Tabs { get; } = new RibbonTabCollection();
        /// <summary>
        /// Stored only: the stub paints plain WinForms controls whatever the style, unlike
        /// C1Ribbon, where VisualStyle sets the colors of the whole ribbon.
        /// </summary>
        public VisualStyle VisualStyle { get; set; }
        /// <summary>
        /// Stored only: this stub never collapses its body, while C1Ribbon lets the user minimize
        /// the ribbon to its tab strip when this is true.
        /// </summary>
        public bool AllowMinimize { get; set; }
        /// <summary>
        /// Stored only: RebuildHeader never shows the items of this holder, while C1Ribbon shows
        /// the configuration toolbar in the tab row.
        /// </summary>
        public RibbonConfigToolBar ConfigToolBarHolder { get; set; }

        public RibbonApplicationMenu ApplicationMenuHolder
        {
            get { return appMenu; }
            set { appMenu = value; RebuildHeader(); }
        }

        public RibbonQat QatHolder
        {
            get { return qat; }
            set
            {
                qat = value;
                if (qat != null) qat.ItemLinks.Changed += (s, e) => RebuildHeader();
                RebuildHeader();
            }
        }

        public event EventHandler SelectedTabChanged;

        /// <summary>Index in Tabs of the shown tab; setting another one raises SelectedTabChanged.</summary>
        public int SelectedTabIndex
        {
            get { return selectedTabIndex; }
            set
            {
                if (value < 0 || value >= Tabs.Count || value == selectedTabIndex) return;
                selectedTabIndex = value;
                RebuildAll();
                SelectedTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public RibbonTab SelectedTab
        {
            get { return selectedTabIndex >= 0 && selectedTabIndex < Tabs.Count ? Tabs[selectedTabIndex] : null; }
            set { SelectedTabIndex = Tabs.IndexOf(value); }
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; RebuildAll(); }

        private void RebuildAll() { RebuildHeader(); RebuildBody(); }

        private static void ClearPanel(Control panel)
        {
            List<Control> old = new List<Control>();
            foreach (Control c in panel.Controls) old.Add(c);
            panel.Controls.Clear();
            // A control may be rebuilt from its own click handler: dispose it once that is over.
            foreach (Control c in old)
            {
                if (panel.IsHandleCreated && !panel.IsDisposed) panel.BeginInvoke((Action)c.Dispose);
                else c.Dispose();
            }
        }

        private void RebuildHeader()
        {
            if (initializing || IsDisposed) return;
            header.SuspendLayout();
            ClearPanel(header);
            if (appMenu != null)
            {
                Button b = NewButton(appMenu, false);
                b.Text = "\u2261";
                b.Click += (s, e) => ShowApplicationMenu(b);
                appMenu.DroppedDownChanged += (s, e) => { if (appMenu.DroppedDown && !b.IsDisposed) ShowApplicationMenu(b); };
                header.Controls.Add(b);
            }
            if (qat != null)
                foreach (RibbonItem i in qat.ItemLinks) header.Controls.Add(CreateView(i, true));
            for (int i = 0; i < Tabs.Count; i++)
            {
                RibbonTab tab = Tabs[i];
                int index = i;
                Button b = new Button { Text = tab.Text, AutoSize = true, FlatStyle = FlatStyle.Flat, Visible = tab.Visible, Enabled = tab.Enabled, Height = 24 };
                b.FlatAppearance.BorderSize = index == selectedTabIndex ? 1 : 0;
                if (index == selectedTabIndex) b.Font = new Font(b.Font, FontStyle.Bold);
                b.Click += (s, e) => SelectedTabIndex = index;
                header.Controls.Add(b);
            }
            header.ResumeLayout();
        }

        private void RebuildBody()
        {
            if (initializing || IsDisposed) return;
            body.SuspendLayout();
            ClearPanel(body);
            RibbonTab tab = SelectedTab;
            if (tab != null)
            {
                foreach (RibbonGroup g in tab.Groups)
                {
                    GroupBox box = new GroupBox { Text = g.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Height = 104, Padding = new Padding(2) };
                    FlowLayoutPanel items = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Dock = DockStyle.Fill, WrapContents = false, Location = new Point(3, 16) };
                    foreach (RibbonItem i in g.Items) items.Controls.Add(CreateView(i, false));
                    if (g.HasDialogLauncher)
                    {
                        Button launcher = new Button { Text = "\u2198", Width = 22, Height = 22 };
                        launcher.Click += (s, e) => g.RaiseDialogLauncherClick();
                        items.Controls.Add(launcher);
                    }
                    box.Controls.Add(items);
                    Bind(g, box, () => { box.Text = g.Text; box.Visible = g.Visible; box.Enabled = g.Enabled; });
                    body.Controls.Add(box);
                }
            }
            body.ResumeLayout();
        }

        /// <summary>Keeps the control in step with its item until the control is disposed.</summary>
        private void Bind(RibbonItem item, Control c, Action update)
        {
            EventHandler h = (s, e) =>
            {
                if (c.IsDisposed) return;
                if (c.InvokeRequired) c.BeginInvoke(update); else update();
            };
            item.Changed += h;
            c.Disposed += (s, e) => item.Changed -= h;
            update();
        }

        private Button NewButton(RibbonItem item, bool small)
        {
            Button b = new Button { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, MinimumSize = new Size(24, 24) };
            Bind(item, b, () =>
            {
                b.Text = item.Text;
                b.Image = small ? (item.SmallImage ?? item.LargeImage) : (item.LargeImage ?? item.SmallImage);
                b.TextImageRelation = item.TextImageRelation == TextImageRelation.ImageAboveText ? System.Windows.Forms.TextImageRelation.ImageAboveText : System.Windows.Forms.TextImageRelation.ImageBeforeText;
                b.Enabled = item.Enabled;
                b.Visible = item.Visible;
                tips.SetToolTip(b, C1.Win.C1SuperTooltip.C1SuperTooltip.PlainText(item.ToolTip ?? item.Description));
            });
            return b;
        }

        /// <summary>The WinForms control that shows one ribbon item.</summary>
        private Control CreateView(RibbonItem item, bool small)
        {
            if (item is RibbonToggleButton)
            {
                RibbonToggleButton t = (RibbonToggleButton)item;
                CheckBox c = new CheckBox { Appearance = Appearance.Button, AutoSize = true, MinimumSize = new Size(24, 24) };
                Bind(item, c, () =>
                {
                    c.Text = item.Text; c.Image = item.SmallImage ?? item.LargeImage; c.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                    c.Enabled = item.Enabled; c.Visible = item.Visible; c.Checked = t.Pressed;
                    tips.SetToolTip(c, C1.Win.C1SuperTooltip.C1SuperTooltip.PlainText(item.ToolTip));
                });
                c.Click += (s, e) => { t.Pressed = c.Checked; item.OnClick(e); c.Checked = t.Pressed; };
                return c;
            }
            if (item is RibbonCheckBox)
            {
                RibbonCheckBox k = (RibbonCheckBox)item;
                CheckBox c = new CheckBox { AutoSize = true };
                Bind(item, c, () => { c.Text = item.Text; c.Enabled = item.Enabled; c.Visible = item.Visible; c.Checked = k.Checked; });
                c.Click += (s, e) => { k.Checked = c.Checked; item.OnClick(e); };
                return c;
            }
            if (item is RibbonEditBox)
            {
                RibbonEditBox eb = (RibbonEditBox)item;
                FlowLayoutPanel p = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(1) };
                Label l = new Label { AutoSize = true, Text = eb.Label, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, eb.GapBeforeTextArea, 0) };
                TextBox t = new TextBox { Width = 70 };
                p.Controls.Add(l);
                p.Controls.Add(t);
                Bind(item, p, () => { if (!eb.typing) t.Text = item.Text; l.Text = eb.Label; t.Enabled = item.Enabled; p.Visible = item.Visible; });
                t.TextChanged += (s, e) => { eb.typing = true; try { eb.Text = t.Text; } finally { eb.typing = false; } };
                t.KeyPress += (s, e) => eb.RaiseKeyPress(e);
                t.LostFocus += (s, e) => eb.RaiseLostFocus();
                return p;
            }
            if (item is RibbonLabel || item is RibbonSeparator)
            {
                Label l = new Label { AutoSize = true, Margin = new Padding(3, 6, 3, 0) };
                if (item is RibbonSeparator) { l.AutoSize = false; l.Width = 2; l.Height = 60; l.BorderStyle = BorderStyle.Fixed3D; }
                else Bind(item, l, () => { l.Text = item.Text; l.Visible = item.Visible; l.Image = item.SmallImage; });
                return l;
            }
            if (item is RibbonToggleGroup || item is RibbonListItem)
            {
                RibbonItemCollection members = item is RibbonToggleGroup ? ((RibbonToggleGroup)item).Items : ((RibbonListItem)item).Items;
                FlowLayoutPanel p = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
                foreach (RibbonItem i in members) p.Controls.Add(CreateView(i, small));
                Bind(item, p, () => { p.Visible = item.Visible; p.Enabled = item.Enabled; });
                return p;
            }
            Button b = NewButton(item, small);
            if (item is RibbonDropDownBase)
            {
                RibbonDropDownBase d = (RibbonDropDownBase)item;
                b.Text = item.Text + " \u25BE";
                Bind(item, b, () => b.Text = item.Text + " \u25BE");
                b.Click += (s, e) => ShowDropDown(d, b);
                d.DroppedDownChanged += (s, e) => { if (d.DroppedDown && !b.IsDisposed && b.Visible) ShowDropDown(d, b); };
            }
            else
            {
                b.Click += (s, e) => item.OnClick(e);
            }
            return b;
        }

        private void ShowDropDown(RibbonDropDownBase d, Control under)
        {
            d.RaiseDropDown();
            ContextMenuStrip menu = new ContextMenuStrip();
            AddMenuItems(menu.Items, d.Items);
            menu.Closed += (s, e) => { d.SetDroppedDown(false); BeginInvoke((Action)menu.Dispose); };
            d.SetDroppedDown(true);
            if (under.IsHandleCreated) menu.Show(under, new Point(0, under.Height));
        }

        /// <summary>
        /// The left, right and bottom panes come out as one flat list, cut apart by separators,
        /// unlike C1Ribbon, whose application menu shows the left and right panes side by side.
        /// </summary>
        private void ShowApplicationMenu(Control under)
        {
            appMenu.RaiseDropDown();
            ContextMenuStrip menu = new ContextMenuStrip();
            AddMenuItems(menu.Items, appMenu.LeftPaneItems);
            if (appMenu.RightPaneItems.Count > 0) { menu.Items.Add(new ToolStripSeparator()); AddMenuItems(menu.Items, appMenu.RightPaneItems); }
            if (appMenu.BottomPaneItems.Count > 0) { menu.Items.Add(new ToolStripSeparator()); AddMenuItems(menu.Items, appMenu.BottomPaneItems); }
            menu.Closed += (s, e) => { appMenu.SetDroppedDown(false); BeginInvoke((Action)menu.Dispose); };
            appMenu.DroppedDownChanged += (s, e) => { if (!appMenu.DroppedDown && !menu.IsDisposed) menu.Close(); };
            appMenu.SetDroppedDown(true);
            if (under.IsHandleCreated) menu.Show(under, new Point(0, under.Height));
        }

        /// <summary>The items of a drop down as menu entries; sub menus open their own items.</summary>
        internal static void AddMenuItems(ToolStripItemCollection target, RibbonItemCollection items)
        {
            foreach (RibbonItem i in items)
            {
                if (!i.Visible) continue;
                if (i is RibbonSeparator) { target.Add(new ToolStripSeparator()); continue; }
                if (i is RibbonListItem)
                {
                    RibbonListItem li = (RibbonListItem)i;
                    if (li.Items.Count == 1 && li.Items[0] is RibbonSeparator) { target.Add(new ToolStripSeparator()); continue; }
                    string text = "";
                    foreach (RibbonItem sub in li.Items) text += sub.Text;
                    ToolStripMenuItem m = new ToolStripMenuItem(text) { Enabled = li.AllowSelection && li.Enabled, ToolTipText = C1.Win.C1SuperTooltip.C1SuperTooltip.PlainText(li.ToolTip) };
                    m.Click += (s, e) => li.OnClick(e);
                    target.Add(m);
                    continue;
                }
                ToolStripMenuItem mi = new ToolStripMenuItem(i.Text, i.SmallImage) { Enabled = i.Enabled, ToolTipText = C1.Win.C1SuperTooltip.C1SuperTooltip.PlainText(i.ToolTip) };
                if (i is RibbonLabel) mi.Enabled = false;
                if (i is RibbonToggleButton) mi.Checked = ((RibbonToggleButton)i).Pressed;
                if (i is RibbonCheckBox) mi.Checked = ((RibbonCheckBox)i).Checked;
                RibbonItem item = i;
                if (i is RibbonDropDownBase)
                {
                    RibbonDropDownBase d = (RibbonDropDownBase)i;
                    mi.DropDownItems.Add(new ToolStripMenuItem());
                    mi.DropDownOpening += (s, e) => { d.RaiseDropDown(); mi.DropDownItems.Clear(); AddMenuItems(mi.DropDownItems, d.Items); };
                }
                else if (i is RibbonToggleButton)
                    mi.Click += (s, e) => { RibbonToggleButton t = (RibbonToggleButton)item; t.Pressed = !t.Pressed; item.OnClick(e); };
                else if (i is RibbonCheckBox)
                    mi.Click += (s, e) => { RibbonCheckBox k = (RibbonCheckBox)item; k.Checked = !k.Checked; item.OnClick(e); };
                else
                    mi.Click += (s, e) => item.OnClick(e);
                target.Add(mi);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The tabs belong to the pages that built them: they are only detached here.
            if (disposing) tips.Dispose();
            base.Dispose(disposing);
        }
    }
}
