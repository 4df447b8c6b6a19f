// Stands in for the Janus WinForms controls (Janus.Windows.UI.Dock): a short plain stand-in built on
// standard WinForms. Groups and panels are Panels; the manager raises the groups' events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.UI.Dock
{
    /// <summary>SelectedPanel is the panel about to be selected.</summary>
    public class GroupSelectedPanelChangingEventArgs : EventArgs
    {
        public GroupSelectedPanelChangingEventArgs(UIPanel selectedPanel) => SelectedPanel = selectedPanel;

        public UIPanel SelectedPanel { get; }
    }

    public class GroupSelectedPanelChangedEventArgs : EventArgs
    {
        public GroupSelectedPanelChangedEventArgs(UIPanel selectedPanel) => SelectedPanel = selectedPanel;

        public UIPanel SelectedPanel { get; }
    }

    /// <summary>Raises the selection events of the panel groups given to Add.</summary>
    public class UIPanelManager : Component
    {
        public event EventHandler<GroupSelectedPanelChangingEventArgs> GroupSelectedPanelChanging;
        public event EventHandler<GroupSelectedPanelChangedEventArgs> GroupSelectedPanelChanged;

        public void Add(params UIPanelGroup[] groups)
        {
            foreach (UIPanelGroup group in groups)
            {
                group.Manager = this;
            }
        }

        internal void OnChanging(UIPanel panel) => GroupSelectedPanelChanging?.Invoke(this, new GroupSelectedPanelChangingEventArgs(panel));
        internal void OnChanged(UIPanel panel) => GroupSelectedPanelChanged?.Invoke(this, new GroupSelectedPanelChangedEventArgs(panel));
    }

    /// <summary>A Panel with a caption bar (its Text, if any); Closed hides it.</summary>
    public class UIPanelBase : Panel
    {
        private bool closed;

        public UIPanelBase() => ResizeRedraw = true;

        public bool Closed
        {
            get => closed;
            set
            {
                closed = value;
                if (this is UIPanel && Parent is UIPanelGroup)
                {
                    ((UIPanelGroup) Parent).Arrange();
                }
                else
                {
                    Visible = !value;
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Padding = new Padding(0, Text.Length > 0 ? 20 : 0, 0, 0);
            Invalidate();
            (Parent as UIPanelGroup)?.Arrange();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(0, 0, Width, Padding.Top);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>
    /// A group of UIPanels (its Controls). As a Navigation group it shows its selected panel and a
    /// button per panel to select it; otherwise it shows its open panels one under another.
    /// </summary>
    public class UIPanelGroup : UIPanelBase
    {
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, Visible = false };
        private UIPanel selectedPanel;
        private bool navigation;

        public UIPanelGroup() => Controls.Add(buttons);

        public UIPanelManager Manager { get; set; }

        public bool Navigation
        {
            get => navigation;
            set
            {
                buttons.Visible = navigation = value;
                Arrange();
            }
        }

        /// <summary>Another panel raises the manager's events; with none set, the first panel is selected.</summary>
        public UIPanel SelectedPanel
        {
            get => selectedPanel;
            set
            {
                if (value != selectedPanel)
                {
                    Manager?.OnChanging(value);
                    selectedPanel = value;
                    Arrange();
                    Manager?.OnChanged(value);
                }
            }
        }

        private List<UIPanel> Panels => Controls.OfType<UIPanel>().ToList();
        private List<UIPanel> Shown => Panels.Where(p => !p.Closed && (!navigation || p == selectedPanel)).ToList();

        internal void Arrange()
        {
            selectedPanel = Panels.Contains(selectedPanel) ? selectedPanel : Panels.FirstOrDefault();
            buttons.Controls.Clear();
            foreach (UIPanel panel in Panels)
            {
                Button button = new Button { Text = panel.Text, AutoSize = true, Visible = !panel.Closed };
                button.Click += delegate { SelectedPanel = panel; };
                buttons.Controls.Add(button);
                panel.Dock = DockStyle.None;
                panel.Visible = Shown.Contains(panel);
            }

            PerformLayout();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Arrange();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            List<UIPanel> shown = Shown;
            int height = ClientSize.Height - Padding.Top - (navigation ? buttons.Height : 0);
            for (int i = 0; i < shown.Count; i++)
            {
                int top = height * i / shown.Count;
                shown[i].SetBounds(0, Padding.Top + top, ClientSize.Width, height * (i + 1) / shown.Count - top);
            }
        }
    }

    /// <summary>A panel with a caption; its content goes in its InnerContainer.</summary>
    public class UIPanel : UIPanelBase
    {
        private UIPanelInnerContainer innerContainer;

        public UIPanelInnerContainer InnerContainer
        {
            get => innerContainer;
            set => Controls.Add(innerContainer = value);
        }
    }

    /// <summary>The client area of a UIPanel (docked to fill it).</summary>
    public class UIPanelInnerContainer : Panel
    {
        public UIPanelInnerContainer() => Dock = DockStyle.Fill;
    }
}
