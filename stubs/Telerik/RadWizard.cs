// Stand-in for the Telerik WinControls UI wizard (RadWizard, its pages and event args), written
// from the callers in this repository: a control that shows one page's content panel at a time,
// with Back, Next, Finish and Cancel buttons.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class WizardCancelEventArgs : CancelEventArgs
    {
    }

    public delegate void WizardCancelEventHandler(object sender, WizardCancelEventArgs e);

    public class SelectedPageChangedEventArgs : EventArgs
    {
        public SelectedPageChangedEventArgs(WizardPage selectedPage, WizardPage previousPage)
        {
            SelectedPage = selectedPage;
            PreviousPage = previousPage;
        }

        public WizardPage SelectedPage { get; private set; }
        public WizardPage PreviousPage { get; private set; }
    }

    public delegate void SelectedPageChangedEventHandler(object sender, SelectedPageChangedEventArgs e);

    public class WizardPage
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public Panel ContentArea { get; set; }
    }

    public class WizardWelcomePage : WizardPage
    {
    }

    public class WizardCompletionPage : WizardPage
    {
    }

    public class WizardPageCollection : List<WizardPage>
    {
    }

    public class RadWizard : RadControl
    {
        private readonly WizardPageCollection pages = new WizardPageCollection();
        private readonly Label titleLabel = new Label();
        private readonly Panel buttonPanel = new Panel();
        private readonly Button backButton = new Button();
        private readonly Button nextButton = new Button();
        private readonly Button finishButton = new Button();
        private readonly Button cancelButton = new Button();
        private WizardPage selectedPage;

        public event WizardCancelEventHandler Next;
        public event WizardCancelEventHandler Previous;
        public event EventHandler Finish;
        public event EventHandler Cancel;
        public event SelectedPageChangedEventHandler SelectedPageChanged;

        public RadWizard()
        {
            titleLabel.Dock = DockStyle.Top;
            titleLabel.Height = 30;
            titleLabel.Font = new System.Drawing.Font(Font.FontFamily, 12f);
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 36;
            backButton.Text = "< Back";
            nextButton.Text = "Next >";
            finishButton.Text = "Finish";
            cancelButton.Text = "Cancel";
            Button[] buttons = { backButton, nextButton, finishButton, cancelButton };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Anchor = AnchorStyles.Top | AnchorStyles.Right;
                buttonPanel.Controls.Add(buttons[i]);
            }
            buttonPanel.Resize += delegate { LayoutButtons(); };
            backButton.Click += delegate { GoBack(); };
            nextButton.Click += delegate { GoNext(); };
            finishButton.Click += delegate { if (Finish != null) Finish(this, EventArgs.Empty); };
            cancelButton.Click += delegate { if (Cancel != null) Cancel(this, EventArgs.Empty); };
            Controls.Add(titleLabel);
            Controls.Add(buttonPanel);
        }

        [Browsable(false)]
        public WizardPageCollection Pages { get { return pages; } }

        public WizardWelcomePage WelcomePage { get; set; }
        public WizardCompletionPage CompletionPage { get; set; }

        public Button BackButton { get { return backButton; } }
        public Button NextButton { get { return nextButton; } }
        public Button FinishButton { get { return finishButton; } }
        public Button CancelButton { get { return cancelButton; } }

        [Browsable(false)]
        public WizardPage SelectedPage
        {
            get { return selectedPage ?? (pages.Count > 0 ? pages[0] : null); }
            set
            {
                WizardPage previous = SelectedPage;
                selectedPage = value;
                ShowPage();
                if (previous != value && SelectedPageChanged != null)
                    SelectedPageChanged(this, new SelectedPageChangedEventArgs(value, previous));
            }
        }

        public override void EndInit()
        {
            ShowPage();
        }

        private void GoNext()
        {
            WizardCancelEventArgs e = new WizardCancelEventArgs();
            WizardPage before = SelectedPage;
            if (Next != null) Next(this, e);
            // A handler that chose another page itself has done the move.
            if (e.Cancel || SelectedPage != before) return;
            int i = pages.IndexOf(before);
            if (i >= 0 && i + 1 < pages.Count) SelectedPage = pages[i + 1];
        }

        private void GoBack()
        {
            WizardCancelEventArgs e = new WizardCancelEventArgs();
            WizardPage before = SelectedPage;
            if (Previous != null) Previous(this, e);
            if (e.Cancel || SelectedPage != before) return;
            int i = pages.IndexOf(before);
            if (i > 0) SelectedPage = pages[i - 1];
        }

        private void ShowPage()
        {
            WizardPage page = SelectedPage;
            foreach (WizardPage p in pages)
            {
                if (p.ContentArea == null) continue;
                p.ContentArea.Visible = p == page;
                if (p == page)
                {
                    p.ContentArea.Dock = DockStyle.Fill;
                    p.ContentArea.BringToFront();
                }
            }
            titleLabel.Text = page == null ? "" : page.Title;
            bool completion = page is WizardCompletionPage;
            nextButton.Visible = !completion;
            finishButton.Visible = completion;
        }

        private void LayoutButtons()
        {
            int x = buttonPanel.Width - 8;
            Button[] order = { cancelButton, finishButton, nextButton, backButton };
            foreach (Button b in order)
            {
                x -= b.Width + 6;
                b.Location = new System.Drawing.Point(x, 6);
            }
        }
    }
}
