// Stands in for the Janus WinForms controls (Janus.Windows.UI.Tab): a short plain stand-in built on
// standard WinForms (a TabControl).
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Janus.Windows.UI.Tab
{
    public class TabEventArgs : EventArgs
    {
        public TabEventArgs(UITabPage page) => Page = page;

        public UITabPage Page { get; }
    }

    public class TabCancelEventArgs : CancelEventArgs
    {
        public TabCancelEventArgs(UITabPage page) => Page = page;

        public UITabPage Page { get; }
    }

    /// <summary>A TabControl of UITabPages (add them to TabPages).</summary>
    public class UITab : TabControl
    {
        /// <summary>Raised before another page is selected; Cancel keeps the current one.</summary>
        public event EventHandler<TabCancelEventArgs> ChangingSelectedTab;
        public event EventHandler<TabEventArgs> SelectedTabChanged;

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            TabCancelEventArgs args = new TabCancelEventArgs(e.TabPage as UITabPage);
            ChangingSelectedTab?.Invoke(this, args);
            e.Cancel = e.Cancel || args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedTabChanged?.Invoke(this, new TabEventArgs(SelectedTab as UITabPage));
        }
    }

    public class UITabPage : TabPage
    {
    }
}
