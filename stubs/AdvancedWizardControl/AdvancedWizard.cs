// Stand-in for the third-party AdvancedWizardControl: a small working wizard that shows
// one page of WizardPages at a time, with Help, Back, Next, Finish and Cancel buttons.
// Next and Back raise their events first and move only if the handlers allow it.
// Each page gets its window handles when it is added, on the thread that adds it, so that
// under Mono InvokeRequired answers a worker thread for any page's control, as on Windows.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using AdvancedWizardControl.EventArguments;
using AdvancedWizardControl.WizardPages;

namespace AdvancedWizardControl.WizardPages
{
    public class AdvancedWizardPage : Panel
    {
    }
}

namespace AdvancedWizardControl.EventArguments
{
    public class WizardEventArgs : EventArgs
    {
        public WizardEventArgs(int currentPageIndex)
        {
            CurrentPageIndex = currentPageIndex;
            AllowPageChange = true;
        }

        public int CurrentPageIndex { get; private set; }

        public bool AllowPageChange { get; set; }
    }

    public class WizardPageEventArgs : EventArgs
    {
        public WizardPageEventArgs(AdvancedWizardPage page)
        {
            Page = page;
        }

        public AdvancedWizardPage Page { get; private set; }
    }
}

namespace AdvancedWizardControl.Wizard
{
    public class AdvancedWizard : UserControl
    {
        private readonly Panel pageHost = new Panel { Dock = DockStyle.Fill };
        private readonly Button helpButton = new Button { Text = "Help" };
        private readonly Button backButton = new Button { Text = "< Back" };
        private readonly Button nextButton = new Button { Text = "Next >" };
        private readonly Button finishButton = new Button { Text = "Finish" };
        private readonly Button cancelButton = new Button { Text = "Cancel" };

        public AdvancedWizard()
        {
            WizardPages = new PageCollection(this);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancelButton, finishButton, nextButton, backButton, helpButton });
            Controls.Add(pageHost);
            Controls.Add(buttons);
            helpButton.Click += (s, e) => Help?.Invoke(this, new WizardPageEventArgs(CurrentPage));
            backButton.Click += (s, e) => Move(Back, -1);
            nextButton.Click += (s, e) => ClickNext();
            finishButton.Click += (s, e) =>
            {
                var args = new WizardEventArgs(CurrentPageIndex);
                Finish?.Invoke(this, args);
                if (args.AllowPageChange) Finished?.Invoke(this, EventArgs.Empty);
            };
            cancelButton.Click += (s, e) => Cancel?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<WizardEventArgs> Next;
        public event EventHandler<WizardEventArgs> Back;
        public event EventHandler<WizardEventArgs> Finish;
        public event EventHandler Finished;
        public event EventHandler Cancel;
        public event EventHandler<WizardPageEventArgs> Help;

        public Collection<AdvancedWizardPage> WizardPages { get; private set; }

        public int CurrentPageIndex { get; private set; }

        public AdvancedWizardPage CurrentPage
        {
            get { return CurrentPageIndex < WizardPages.Count ? WizardPages[CurrentPageIndex] : null; }
        }

        public bool BackButtonEnabled { get { return backButton.Enabled; } set { backButton.Enabled = value; } }
        public bool NextButtonEnabled { get { return nextButton.Enabled; } set { nextButton.Enabled = value; } }
        public bool FinishButtonEnabled { get { return finishButton.Enabled; } set { finishButton.Enabled = value; } }

        public void ClickNext()
        {
            Move(Next, 1);
        }

        private void Move(EventHandler<WizardEventArgs> handlers, int step)
        {
            var args = new WizardEventArgs(CurrentPageIndex);
            handlers?.Invoke(this, args);
            int target = CurrentPageIndex + step;
            if (args.AllowPageChange && target >= 0 && target < WizardPages.Count)
            {
                CurrentPageIndex = target;
                ShowCurrentPage();
            }
        }

        private void ShowCurrentPage()
        {
            AdvancedWizardPage page = CurrentPage;
            if (page != null && pageHost.Controls.Contains(page)) return;
            pageHost.Controls.Clear();
            if (page == null) return;
            page.Dock = DockStyle.Fill;
            pageHost.Controls.Add(page);
        }

        private class PageCollection : Collection<AdvancedWizardPage>
        {
            private readonly AdvancedWizard owner;

            public PageCollection(AdvancedWizard owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, AdvancedWizardPage item)
            {
                base.InsertItem(index, item);
                CreateHandles(item);
                owner.ShowCurrentPage();
            }

            private static void CreateHandles(Control control)
            {
                IntPtr handle = control.Handle;
                foreach (Control child in control.Controls) CreateHandles(child);
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                owner.ShowCurrentPage();
            }
        }
    }
}
