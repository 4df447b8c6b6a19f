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

        // Every page's controls are made with the tab, not when their page is first shown, so
        // their data bindings are live from the start (Mono binds a control once its handle is
        // made, and then puts the source's value over the control's).
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            foreach (TabPage page in TabPages)
            {
                CreateHandles(page);
            }
        }

        private static void CreateHandles(Control control)
        {
            _ = control.Handle;
            foreach (Control child in control.Controls)
            {
                CreateHandles(child);
            }
        }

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
