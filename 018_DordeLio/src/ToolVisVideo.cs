/*
 * Provides a dockable window that holds a panel for video, with a two-item context menu. A resize
 * of the panel is passed on to subscribers as the OnPanelVisibleVideo_Resized event. PWLocked
 * turns all context menu items off or on together. HideExt and ShowExt hide the window and restore
 * it only if it was visible.
 */
namespace DordeLio
{
    using Microsoft.Win32.SafeHandles;
    using DordeLio;
    using DordeLio.ConfigConf;
    using WeifenLuo.WinFormsUI.Docking;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Principal;
    using System.Windows.Forms;

    public class ToolVisVideo : DockContent
    {
        /// <summary>
        /// Configuration passed to the constructor; it is stored before InitializeComponent runs.
        /// </summary>
        private DordeLio.ConfigConf.Config Conf;
        public Panel VideoPanel;
        private ContextMenuStrip contextMenuStrip_VideoPanel;
        public ToolStripMenuItem ContextMenuItem_ShowIRrect;
        public ToolStripMenuItem ContextMenuItem_ContrastColor;
        private bool MustRestore;
        /// <summary>
        /// Backing delegate for OnPanelVisibleVideo_Resized, changed only by the synchronized add
        /// and remove accessors.
        /// </summary>
        private EventHandler panelVisibleVideoResized;
        protected bool pwlocked;
        private IContainer components;

        /// <summary>
        /// If InitializeComponent throws, the finally block disposes the form before the exception
        /// propagates.
        /// </summary>
        public ToolVisVideo(DordeLio.ConfigConf.Config conf)
        {
            bool constructed = false;
            try
            {
                this.Conf = conf;
                this.InitializeComponent();
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Every resize of the panel raises the event with this window as sender and a new
        /// EventArgs.
        /// </summary>
        private void VideoPanel_Resize(object sender, EventArgs e)
        {
            this.raise_OnPanelVisibleVideo_Resized(this, new EventArgs());
        }

        private void MenuItem_View_ImageInformation_ContrastColor_Click(object sender, EventArgs e)
        {
        }

        private void MenuItem_View_ImageInformation_IRrect_Click(object sender, EventArgs e)
        {
        }

        private void ContextMenuItem_File_Exit_Click(object sender, EventArgs e)
        {
        }

        public void HideExt()
        {
            // Captures visibility at the time of hiding, so ShowExt leaves an already hidden
            // window hidden.
            this.MustRestore = base.Visible;
            base.Hide();
        }

        public void ShowExt()
        {
            if (this.MustRestore)
            {
                base.Show();
            }
        }

        public bool PWLocked
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pwlocked;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Only a real change walks the menu. Each item is enabled exactly when the lock is
                // off, so this applies to items added later only if they are present at the next
                // change.
                if (this.pwlocked != value)
                {
                    this.pwlocked = value;
                    IEnumerator enumerator = this.contextMenuStrip_VideoPanel.Items.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            ToolStripItem current = (ToolStripItem) enumerator.Current;
                            byte num = (byte) (!this.pwlocked ? 1 : 0);
                            current.Enabled = num != 0;
                        }
                    }
                    finally
                    {
                        IDisposable disposable = enumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
            }
        }

        public event EventHandler OnPanelVisibleVideo_Resized
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.panelVisibleVideoResized = (EventHandler) Delegate.Combine(this.panelVisibleVideoResized, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.panelVisibleVideoResized = (EventHandler) Delegate.Remove(this.panelVisibleVideoResized, value);
            }
        }

        [SpecialName]
        protected void raise_OnPanelVisibleVideo_Resized(object value0, EventArgs value1)
        {
            // The delegate is read into a local once, so a concurrent remove between the null
            // check and the call cannot make the call fail.
            EventHandler handler = this.panelVisibleVideoResized;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void DisposeComponents()
        {
            IContainer components = this.components;
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// The context menu strip is created with the components container, so DisposeComponents
        /// also disposes it. Layout is suspended on both the strip and the form while the resources
        /// are applied.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ToolVisVideo));
            this.VideoPanel = new Panel();
            this.contextMenuStrip_VideoPanel = new ContextMenuStrip(this.components);
            this.ContextMenuItem_ShowIRrect = new ToolStripMenuItem();
            this.ContextMenuItem_ContrastColor = new ToolStripMenuItem();
            this.contextMenuStrip_VideoPanel.SuspendLayout();
            base.SuspendLayout();
            this.VideoPanel.ContextMenuStrip = this.contextMenuStrip_VideoPanel;
            manager.ApplyResources(this.VideoPanel, "VideoPanel");
            this.VideoPanel.Name = "VideoPanel";
            this.VideoPanel.Resize += new EventHandler(this.VideoPanel_Resize);
            this.contextMenuStrip_VideoPanel.Items.AddRange(new ToolStripItem[] { this.ContextMenuItem_ShowIRrect, this.ContextMenuItem_ContrastColor });
            this.contextMenuStrip_VideoPanel.Name = "contextMenuStrip1";
            manager.ApplyResources(this.contextMenuStrip_VideoPanel, "contextMenuStrip_VideoPanel");
            this.ContextMenuItem_ShowIRrect.Name = "ContextMenuItem_ShowIRrect";
            manager.ApplyResources(this.ContextMenuItem_ShowIRrect, "ContextMenuItem_ShowIRrect");
            this.ContextMenuItem_ShowIRrect.Click += new EventHandler(this.MenuItem_View_ImageInformation_IRrect_Click);
            this.ContextMenuItem_ContrastColor.Name = "ContextMenuItem_ContrastColor";
            manager.ApplyResources(this.ContextMenuItem_ContrastColor, "ContextMenuItem_ContrastColor");
            this.ContextMenuItem_ContrastColor.Click += new EventHandler(this.MenuItem_View_ImageInformation_ContrastColor_Click);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.VideoPanel);
            base.DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            base.HideOnClose = true;
            base.Name = "ToolVisVideo";
            this.contextMenuStrip_VideoPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
