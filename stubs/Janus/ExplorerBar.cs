// Stands in for the Janus WinForms controls (Janus.Windows.ExplorerBar): a short plain stand-in built
// on standard WinForms (flow panels of labels and links).
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.Common;

namespace Janus.Windows.ExplorerBar
{
    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(ExplorerBarItem item) => Item = item;

        public ExplorerBarItem Item { get; }
    }

    public class ExplorerBarItem
    {
        public string Key { get; set; } = "";
        public string Text { get; set; } = "";
    }

    /// <summary>A list of groups (add them to Groups); clicking an item raises ItemClick.</summary>
    public class ExplorerBar : FlowLayoutPanel
    {
        public ExplorerBar()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
            Groups = new NotifyingCollection<ExplorerBarGroup>(g => Controls.Add(g));
        }

        public event EventHandler<ItemEventArgs> ItemClick;

        public NotifyingCollection<ExplorerBarGroup> Groups { get; }

        internal void OnItemClick(ExplorerBarItem item) => ItemClick?.Invoke(this, new ItemEventArgs(item));
    }

    /// <summary>A captioned (Text) list of items, each shown as a link (add them to Items).</summary>
    public class ExplorerBarGroup : FlowLayoutPanel
    {
        private readonly Label caption = new Label { AutoSize = true };

        public ExplorerBarGroup()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoSize = true;
            caption.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(caption);
            Items = new NotifyingCollection<ExplorerBarItem>(ShowItem);
        }

        public NotifyingCollection<ExplorerBarItem> Items { get; }

        public override string Text
        {
            get { return caption.Text; }
            set { caption.Text = value; }
        }

        private void ShowItem(ExplorerBarItem item)
        {
            LinkLabel link = new LinkLabel { Text = item.Text, AutoSize = true };
            link.LinkClicked += delegate { (Parent as ExplorerBar)?.OnItemClick(item); };
            Controls.Add(link);
        }
    }
}
