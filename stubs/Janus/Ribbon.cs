// Stands in for the Janus WinForms controls (Janus.Windows.Ribbon): a short plain stand-in built on
// standard WinForms. The ribbon is a TabControl of tabs holding groups; each group is a ToolStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.Common;

namespace Janus.Windows.Ribbon
{
    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(CommandBase command) => Command = command;

        public CommandBase Command { get; }
    }

    /// <summary>A command (Key, Text, Enabled, Visible), shown as an item in each bar or menu it is added to.</summary>
    public abstract class CommandBase : Component
    {
        private readonly List<ToolStripItem> items = new List<ToolStripItem>();
        private string text = "";
        private bool enabled = true;
        private bool visible = true;

        public string Key { get; set; } = "";

        public string Text { get { return text; } set { text = value; items.ForEach(i => i.Text = value); } }
        public bool Enabled { get { return enabled; } set { enabled = value; items.ForEach(i => i.Enabled = value); } }
        public bool Visible { get { return visible; } set { visible = value; items.ForEach(i => i.Visible = value); } }

        internal ToolStripItem CreateItem(bool menu, Action<CommandBase> click)
        {
            ToolStripItem item = NewItem(menu);
            if (click != null && this is ButtonCommand)
            {
                item.Click += delegate { click(this); };
            }

            item.Text = text;
            item.Enabled = enabled;
            item.Visible = visible;
            items.Add(item);
            return item;
        }

        internal abstract ToolStripItem NewItem(bool menu);

        internal static NotifyingCollection<CommandBase> CommandsOf(ToolStrip strip, bool menu, Action<CommandBase> click) =>
            new NotifyingCollection<CommandBase>(c => strip.Items.Add(c.CreateItem(menu, click)));
    }

    public class ButtonCommand : CommandBase
    {
        internal override ToolStripItem NewItem(bool menu) => menu ? new ToolStripMenuItem() : (ToolStripItem) new ToolStripButton();
    }

    public class SeparatorCommand : CommandBase
    {
        internal override ToolStripItem NewItem(bool menu) => new ToolStripSeparator();
    }

    /// <summary>A text panel of the status bar; it takes the room left.</summary>
    public class StatusBarPanel : CommandBase
    {
        internal override ToolStripItem NewItem(bool menu) => new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
    }

    /// <summary>The command bar on top: its TabPages are RibbonTabs; a click on a group's button raises CommandClick.</summary>
    public class Ribbon : TabControl
    {
        public Ribbon()
        {
            Dock = DockStyle.Top;
            Height = 62;
        }

        public event EventHandler<CommandEventArgs> CommandClick;

        internal void OnCommandClick(CommandBase command) => CommandClick?.Invoke(this, new CommandEventArgs(command));
    }

    public class RibbonTab : TabPage
    {
        private readonly FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill };

        public RibbonTab()
        {
            Controls.Add(flow);
            Groups = new NotifyingCollection<RibbonGroup>(g => flow.Controls.Add(g));
        }

        public NotifyingCollection<RibbonGroup> Groups { get; }
    }

    /// <summary>A captioned row of commands (add them to Commands); Visible shows or hides it.</summary>
    public class RibbonGroup : ToolStrip
    {
        private readonly ToolStripLabel caption = new ToolStripLabel();

        public RibbonGroup()
        {
            Dock = DockStyle.None;
            GripStyle = ToolStripGripStyle.Hidden;
            caption.Font = new Font(Font, FontStyle.Bold);
            Items.Add(caption);
            Commands = CommandBase.CommandsOf(this, false, OnCommandClick);
        }

        public NotifyingCollection<CommandBase> Commands { get; }

        public override string Text { get => caption.Text; set => caption.Text = value; }

        private void OnCommandClick(CommandBase command)
        {
            Control parent = Parent;
            while (parent != null && !(parent is Ribbon))
            {
                parent = parent.Parent;
            }

            (parent as Ribbon)?.OnCommandClick(command);
        }
    }

    /// <summary>A context menu of commands (add them to Commands); a click raises CommandClick.</summary>
    public class RibbonContextMenu : ContextMenuStrip
    {
        public RibbonContextMenu()
        {
            Commands = CommandBase.CommandsOf(this, true, c => CommandClick?.Invoke(this, new CommandEventArgs(c)));
        }

        public RibbonContextMenu(IContainer container) : this() => container.Add(this);

        public event EventHandler<CommandEventArgs> CommandClick;

        public NotifyingCollection<CommandBase> Commands { get; }
    }

    /// <summary>The status bar: its Commands are StatusBarPanels and ButtonCommands.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar() => Commands = CommandBase.CommandsOf(this, false, null);

        public NotifyingCollection<CommandBase> Commands { get; }
    }
}
