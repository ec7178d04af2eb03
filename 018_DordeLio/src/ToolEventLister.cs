/*
 * Dockable event log panel. AddEvent stores every reported event in events, folds repeats of the
 * last entry into its count, caps the history and mirrors entries that pass the priority filter
 * into listView1. View changes go through updateList, which marshals itself to the UI thread.
 * listUpdateMutex keeps AddEvent and the menu-driven refreshFilterList from working on events and
 * the view at once. The context menu toggles filter bits and logging flags in the shared Appl
 * config, raising ConfigChanged after each change, and copies rows to the clipboard.
 */
#pragma warning disable 0108

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DordeLio
{
	public class ToolEventLister : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInfo;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemError;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCritical;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWarning;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopySel;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLog;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLogDroppedFrames;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLogToFile;
		private System.ComponentModel.IContainer components;
		private Helper.DoubleBufferedListView listView1;
		private System.Windows.Forms.ColumnHeader ColumnDate;
		private System.Windows.Forms.ColumnHeader ColumnTime;
		private System.Windows.Forms.ColumnHeader ColumnCount;
		private System.Windows.Forms.ColumnHeader ColumnSource;
		private System.Windows.Forms.ColumnHeader ColumnState;
		private System.Windows.Forms.ColumnHeader ColumnMessage;
		private System.Windows.Forms.ContextMenuStrip ContextMenuStrip_filter;

		/// <summary>
		/// Visibility captured by HideExt, so ShowExt brings the panel back only if it was shown
		/// before.
		/// </summary>
		private bool MustRestore;
		private ConfigAppl.MainSection Appl;
		/// <summary>
		/// Full history in arrival order, whatever the filter; the view holds only the subset
		/// passing Appl.EventLogFilter, so indexes in the two differ once anything is filtered out.
		/// </summary>
		private List<ListViewItem> events;
		/// <summary>
		/// Counts new entries and is never decreased, so once it reaches the configured maximum
		/// every new entry removes the oldest one.
		/// </summary>
		private uint eventCounter;

		private Mutex listUpdateMutex;

		private delegate void updateListDelegate(ListViewItem lvi, ListMod mode, int index);
		
		private enum ListMod {
			Add,
			Remove,
			Focus,
			Resize,
			Update,
			BeginUpdate,
			EndUpdate
		};

		/// <summary>
		/// Runs one view operation on the UI thread: off that thread it calls itself through
		/// Invoke, which waits until the switch has run. Remove, Focus and Update do nothing when
		/// index is at or past the row count; modes that take no row are passed -1.
		/// </summary>
		private void updateList(ListViewItem lvi, ListMod mode, int index)
		{
			if (this.listView1.InvokeRequired)
			{
				updateListDelegate method = updateList;
				object[] args = new object[3];
				args[0] = lvi;
				args[1] = mode;
				args[2] = index;
				this.listView1.Invoke(method, args);
			}
			else
			{
				switch (mode)
				{
					case ListMod.Add:
						this.listView1.Items.Add(lvi);
						break;
					case ListMod.Remove:
						if (index < this.listView1.Items.Count)
							this.listView1.Items.RemoveAt(index);
						break;
					case ListMod.Focus:
						if (index < this.listView1.Items.Count)
							this.listView1.Items[index].EnsureVisible();
						break;
					case ListMod.Resize:
						// Column 5 is the message column, resized to its content after each add.
						this.listView1.Columns[5].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
						break;
					case ListMod.Update:
						if (index < this.listView1.Items.Count)
							this.listView1.Items[index] = (ListViewItem)lvi.Clone();
						break;
					case ListMod.BeginUpdate:
						this.listView1.BeginUpdate();
						break;
					case ListMod.EndUpdate:
						this.listView1.EndUpdate();
						break;
				}
			}
		}

		/// <summary>
		/// If any setup step throws, the half-built form is disposed before the exception leaves
		/// the constructor.
		/// </summary>
		public ToolEventLister(ConfigAppl.MainSection appl)
		{
			bool success = false;
			try
			{
				this.InitializeComponent();
				this.DoubleBuffered = true;
				this.Appl = appl;
				this.events = new List<ListViewItem>();
				this.listUpdateMutex = new Mutex();
				this.eventCounter = 0;
				success = true;
			}
			finally
			{
				if (!success)
				{
					base.Dispose(true);
				}
			}
		}

		public void HideExt()
		{
			MustRestore = Visible;
			Hide();
		}

		public void ShowExt()
		{
			if (MustRestore)
				Show();
		}

		public void AddEvent(string date, string time, string source, string msg, NotifierMessagePriority priority, string priorityLabel, uint Count, bool TimeLimitForEqualEvents)
		{
			// Lock held for the whole method so the merge check, the cap and the view update see
			// one consistent state; every path that takes it reaches ReleaseMutex in the finally
			// block, even when an exception is thrown inside.
			if (listUpdateMutex.WaitOne())
			{
				try
				{
				uint T = Module1.timeGetTime();
				bool equal = false;
				bool OverridedEvent = false;
				// A new event is folded into the last stored entry when priority and message match
				// and, if TimeLimitForEqualEvents is set, the previous occurrence is under 5000
				// timer units old. Example: the last entry has count 2 and t 1000; the same
				// message arrives with Count 1 at T 4500; 3500 is below 5000, so the row shows 3
				// and t becomes 4500.
				if (events.Count > 0)
				{
					var Tag = (eventItem)events[events.Count - 1].Tag;
					if (Tag != null && Tag.p == priority && Tag.msg.Equals(msg))
					{
						if (TimeLimitForEqualEvents == false || T - Tag.t < 5000)
						{
							equal = true;
							Tag.count += (int)Count;
							Tag.t = T;
							// The merged entry gets a new item and a copy of the tag; date, time,
							// source and label come from the latest call.
							events[events.Count - 1] = new ListViewItem(new string[]{ date, time, Tag.count.ToString(), source, priorityLabel, msg });
							events[events.Count - 1].Tag = new eventItem(Tag);
						}
					}
				}
				if (!equal)
				{
					events.Add(new ListViewItem(new string[]{ date, time, Count.ToString(), source, priorityLabel, msg }));
					events[events.Count - 1].Tag = new eventItem(priority, T, Count, msg);
					// Cap example: with a maximum of 3, the fourth new entry makes events hold 4
					// and the oldest is dropped, leaving 3. OverridedEvent records whether that
					// dropped entry was visible under the filter.
					if (eventCounter >= (uint)Appl.EventLogViewMaxEntries)
					{
						OverridedEvent = (Appl.EventLogFilter & (1 << (int)((eventItem)events[0].Tag).p)) != 0;
						events.RemoveAt(0);
					}
					eventCounter++;
				}
				// Warning is orange, Error red, Severe red on bisque; any other priority is black
				// on a transparent background.
				Color color = Color.Black, backColor = Color.Transparent;
				switch (priority)
				{
					case NotifierMessagePriority.Warning:  color = Color.Orange; break;
					case NotifierMessagePriority.Error:    color = Color.Red;    break;
					case NotifierMessagePriority.Severe:   color = Color.Red; backColor = Color.Bisque;    break;
				}
				events[events.Count - 1].ForeColor = color;
				events[events.Count - 1].BackColor = backColor;
				// The filter bit is 1 shifted by the priority's value, so a priority whose value
				// is 2 needs mask 4 set. Filtered-out events stay in events and appear after
				// refreshFilterList.
				if ((Appl.EventLogFilter & (1 << (int)priority)) != 0)
				{
					// BeginUpdate and EndUpdate bracket the steps so the view repaints once.
					updateList(null, ListMod.BeginUpdate, -1);
					if (!equal){
						// OverridedEvent is only set when the dropped entry passed the filter, so it
						// is then row 0 of the view.
						if (OverridedEvent)
							updateList(null, ListMod.Remove, 0);
						updateList(events[events.Count - 1], ListMod.Add, events.Count-1);
						updateList(null, ListMod.Resize, -1);
						updateList(null, ListMod.Focus, listView1.Items.Count - 1);
					} else 
						updateList(events[events.Count - 1], ListMod.Update, listView1.Items.Count - 1);
					updateList(null, ListMod.EndUpdate, -1);
				}
				}
				finally
				{
				listUpdateMutex.ReleaseMutex();
				}
			}
		}

		/// <summary>
		/// Tag of each stored item: priority, timer value of the latest occurrence, accumulated
		/// count and message text, used for merging, capping and filtering.
		/// </summary>
		private class eventItem
		{
			public NotifierMessagePriority p;
			public uint t;
			public int count;
			public string msg;

			/// <summary>
			/// Copy constructor used when a merged entry is rebuilt, so the new item gets its own
			/// tag.
			/// </summary>
			public eventItem(eventItem ei)
			{
				this.p = ei.p;
				this.t = ei.t;
				this.count = ei.count;
				this.msg = ei.msg;
			}
			
			public eventItem(NotifierMessagePriority priority, uint time, uint count, string msg)
			{
				this.p = priority;
				this.t = time;

				this.count = (int)count;
				this.msg = msg;
			}
		};

		public event EventHandler ConfigChanged;

		protected void RaiseConfigChanged(object sender, EventArgs e)
		{
			// The handler is copied to a local so an unsubscribe between the null check and the
			// call cannot leave it null.
			EventHandler handler = ConfigChanged;
			if (handler != null)
				handler(sender, e);
		}

		private void Cleanup()
		{
			if (components != null)
				components.Dispose();
		}

		/// <summary>
		/// Rebuilds the view from events with the current filter; it runs on the UI thread from
		/// menu clicks and takes listUpdateMutex, as AddEvent does. AddEvent on another thread
		/// holds it while it waits for this thread in Invoke, so messages are handled meanwhile.
		/// </summary>
		private void refreshFilterList()
		{
			while (!listUpdateMutex.WaitOne(10))
				Application.DoEvents();
			try
			{
				// Re-adds the stored items in history order, so the view again matches events
				// filtered by the current bits.
				listView1.Items.Clear();
				var F = Appl.EventLogFilter;
				foreach (ListViewItem i in events)
				{
					if ((F & (1 << (int)((eventItem)i.Tag).p)) != 0)
					{
						listView1.Items.Add(i);
					}
				}
			}
			finally
			{
				listUpdateMutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// Copies all rows when all is true, otherwise only the selected ones. Each becomes a line
		/// of six semicolon-separated fields ending with a semicolon, such as
		/// date;time;3;source;label;message;. Nothing is written when there are no rows to copy.
		/// </summary>
		private void CopyRowsToClipboard(bool all)
		{
			if ((all && listView1.Items != null && listView1.Items.Count > 0) ||
				(!all && listView1.SelectedItems != null && listView1.SelectedItems.Count > 0))
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				if (!all)
				{
					foreach (ListViewItem r in listView1.SelectedItems)
					{
						sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};", r.SubItems[0].Text,
																			     r.SubItems[1].Text,
																			     r.SubItems[2].Text,
																			     r.SubItems[3].Text,
																			     r.SubItems[4].Text,
																			     r.SubItems[5].Text));
					}
				}
				else
				{
					foreach (ListViewItem r in listView1.Items)
					{
						sb.AppendLine(string.Format("{0};{1};{2};{3};{4};{5};", r.SubItems[0].Text,
																			     r.SubItems[1].Text,
																			     r.SubItems[2].Text,
																			     r.SubItems[3].Text,
																			     r.SubItems[4].Text,
																			     r.SubItems[5].Text));
					}
				}

				Clipboard.SetText(sb.ToString());
			}
		}

		#region InitializeComponent

		/// <summary>
		/// Builds the six-column detail list in the same order as the string arrays AddEvent
		/// creates, plus one context menu shared by the list and the panel; texts and layout come
		/// from resources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DordeLio.ToolEventLister));
			this.listView1 = new Helper.DoubleBufferedListView();
			this.ColumnDate = new System.Windows.Forms.ColumnHeader();
			this.ColumnTime = new System.Windows.Forms.ColumnHeader();
			this.ColumnCount = new System.Windows.Forms.ColumnHeader();
			this.ColumnSource = new System.Windows.Forms.ColumnHeader();
			this.ColumnState = new System.Windows.Forms.ColumnHeader();
			this.ColumnMessage = new System.Windows.Forms.ColumnHeader();
			this.ContextMenuStrip_filter = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemError = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCritical = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemWarning = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCopySel = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemLog = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemLogToFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemLogDroppedFrames = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuStrip_filter.SuspendLayout();
			this.SuspendLayout();

			this.listView1.AllowColumnReorder = true;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.ColumnDate, this.ColumnTime, this.ColumnCount, this.ColumnSource,
				this.ColumnState, this.ColumnMessage
			});

			this.listView1.ContextMenuStrip = this.ContextMenuStrip_filter;
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.listView1.Name = "listView1";
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.KeyUp += new KeyEventHandler(this.OnKeyUp);
			// 
			// ColumnDate
			// 
			this.ColumnDate.Name = "ColumnDate";
			resources.ApplyResources(this.ColumnDate, "ColumnDate");
			// 
			// ColumnTime
			// 
			this.ColumnTime.Name = "ColumnTime";
			resources.ApplyResources(this.ColumnTime, "ColumnTime");
			// 
			// ColumnCount
			// 
			this.ColumnCount.Name = "ColumnCount";
			resources.ApplyResources(this.ColumnCount, "ColumnCount");
			// 
			// ColumnSource
			// 
			this.ColumnSource.Name = "ColumnSource";
			resources.ApplyResources(this.ColumnSource, "ColumnSource");
			// 
			// ColumnState
			// 
			this.ColumnState.Name = "ColumnState";
			resources.ApplyResources(this.ColumnState, "ColumnState");
			// 
			// ColumnMessage
			// 
			this.ColumnMessage.Name = "ColumnMessage";
			resources.ApplyResources(this.ColumnMessage, "ColumnMessage");
			// 
			// ContextMenuStrip_filter
			// 
			this.ContextMenuStrip_filter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemInfo,
            this.toolStripMenuItemError,
            this.toolStripMenuItemCritical,
            this.toolStripMenuItemWarning,
            this.toolStripMenuItem1,
            this.toolStripMenuItemCopy,
            this.toolStripMenuItemCopySel,
            this.toolStripMenuItem2,
            this.toolStripMenuItemLog,
            this.toolStripMenuItemLogToFile,
            this.toolStripMenuItemLogDroppedFrames});
			this.ContextMenuStrip_filter.Name = "ContextMenuStrip_filter";
			resources.ApplyResources(this.ContextMenuStrip_filter, "ContextMenuStrip_filter");
			this.ContextMenuStrip_filter.Opening += new CancelEventHandler(this.ContextMenuStrip_filter_Opening);
			// 
			// toolStripMenuItemInfo
			// 
			this.toolStripMenuItemInfo.CheckOnClick = true;
			this.toolStripMenuItemInfo.Name = "toolStripMenuItemInfo";
			resources.ApplyResources(this.toolStripMenuItemInfo, "toolStripMenuItemInfo");
			this.toolStripMenuItemInfo.Click += new System.EventHandler(this.toolStripMenuItemInfo_Click);
			// 
			// toolStripMenuItemError
			// 
			this.toolStripMenuItemError.CheckOnClick = true;
			this.toolStripMenuItemError.Name = "toolStripMenuItemError";
			resources.ApplyResources(this.toolStripMenuItemError, "toolStripMenuItemError");
			this.toolStripMenuItemError.Click += new System.EventHandler(this.toolStripMenuItemError_Click);
			// 
			// toolStripMenuItemCritical
			// 
			this.toolStripMenuItemCritical.CheckOnClick = true;
			this.toolStripMenuItemCritical.Name = "toolStripMenuItemCritical";
			resources.ApplyResources(this.toolStripMenuItemCritical, "toolStripMenuItemCritical");
			this.toolStripMenuItemCritical.Click += new System.EventHandler(this.toolStripMenuItemCritical_Click);
			// 
			// toolStripMenuItemWarning
			// 
			this.toolStripMenuItemWarning.CheckOnClick = true;
			this.toolStripMenuItemWarning.Name = "toolStripMenuItemWarning";
			resources.ApplyResources(this.toolStripMenuItemWarning, "toolStripMenuItemWarning");
			this.toolStripMenuItemWarning.Click += new System.EventHandler(this.toolStripMenuItemWarning_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// toolStripMenuItemCopy
			// 
			this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
			resources.ApplyResources(this.toolStripMenuItemCopy, "toolStripMenuItemCopy");
			this.toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
			// 
			// toolStripMenuItemCopySel
			// 
			this.toolStripMenuItemCopySel.Name = "toolStripMenuItemCopySel";
			resources.ApplyResources(this.toolStripMenuItemCopySel, "toolStripMenuItemCopySel");
			this.toolStripMenuItemCopySel.Click += new System.EventHandler(this.toolStripMenuItemCopySel_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			// 
			// toolStripMenuItemLog
			// 
			this.toolStripMenuItemLog.CheckOnClick = true;
			this.toolStripMenuItemLog.Name = "toolStripMenuItemLog";
			resources.ApplyResources(this.toolStripMenuItemLog, "toolStripMenuItemLog");
			this.toolStripMenuItemLog.Click += new System.EventHandler(this.toolStripMenuItemLog_Click);
			// 
			// toolStripMenuItemLogToFile
			// 
			this.toolStripMenuItemLogToFile.CheckOnClick = true;
			this.toolStripMenuItemLogToFile.Name = "toolStripMenuItemLogToFile";
			resources.ApplyResources(this.toolStripMenuItemLogToFile, "toolStripMenuItemLogToFile");
			this.toolStripMenuItemLogToFile.Click += new System.EventHandler(this.toolStripMenuItemLogToFile_Click);
			// 
			// toolStripMenuItemLogDroppedFrames
			// 
			this.toolStripMenuItemLogDroppedFrames.CheckOnClick = true;
			this.toolStripMenuItemLogDroppedFrames.Name = "toolStripMenuItemLogDroppedFrames";
			resources.ApplyResources(this.toolStripMenuItemLogDroppedFrames, "toolStripMenuItemLogDroppedFrames");
			this.toolStripMenuItemLogDroppedFrames.Click += new System.EventHandler(this.toolStripMenuItemLogDroppedFrames_Click);
			// 
			// ToolEventLister
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ContextMenuStrip = this.ContextMenuStrip_filter;
			this.Controls.Add(this.listView1);
			this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft) 
						| WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
						| WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
						| WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
			this.HideOnClose = true;
			this.Name = "ToolEventLister";
			this.ContextMenuStrip_filter.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region PriorityClicked

		/// <summary>
		/// Sets or clears this priority's filter bit in the shared config, rebuilds the view, then
		/// tells listeners the config changed.
		/// </summary>
		private void PriorityClicked(NotifierMessagePriority priority, bool Checked)
		{
			if (Checked)
				Appl.EventLogFilter |= (1 << (int)priority);
			else
				Appl.EventLogFilter &= ~(1 << (int)priority);

			refreshFilterList();

			RaiseConfigChanged(this, new EventArgs());
		}

		#endregion

		#region OnKeyUp

		private void OnKeyUp(object sender, KeyEventArgs e)
		{
			// Ctrl+C copies the selected rows, or every row when nothing is selected, and only
			// while CloseButton is true.
			if (this.CloseButton && e.Control && e.KeyCode == Keys.C)
			{
				this.CopyRowsToClipboard(this.listView1.SelectedItems != null && this.listView1.SelectedItems.Count > 0 ? false : true);
				e.Handled = true;
			}
		}

		#endregion

		#region ToolEventLog-Context Menü

		private void toolStripMenuItemInfo_Click(object sender, EventArgs e)
		{
			PriorityClicked(NotifierMessagePriority.Info, toolStripMenuItemInfo.Checked);
		}

		private void toolStripMenuItemError_Click(object sender, EventArgs e)
		{
			PriorityClicked(NotifierMessagePriority.Error, toolStripMenuItemError.Checked);
		}

		private void toolStripMenuItemCritical_Click(object sender, EventArgs e)
		{
			PriorityClicked(NotifierMessagePriority.Severe, toolStripMenuItemCritical.Checked);
		}

		private void toolStripMenuItemWarning_Click(object sender, EventArgs e)
		{
			PriorityClicked(NotifierMessagePriority.Warning, toolStripMenuItemWarning.Checked);
		}

		private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
		{
			this.CopyRowsToClipboard(true);
		}

		private void toolStripMenuItemCopySel_Click(object sender, EventArgs e)
		{
			this.CopyRowsToClipboard(false);
		}

		private void toolStripMenuItemLog_Click(object sender, EventArgs e)
		{
			Appl.EventLogView = toolStripMenuItemLog.Checked;
			RaiseConfigChanged(sender, e);
		}

		private void toolStripMenuItemLogToFile_Click(object sender, EventArgs e)
		{
			Appl.EventLog = toolStripMenuItemLogToFile.Checked;
			RaiseConfigChanged(sender, e);
		}

		/// <summary>
		/// Check marks are reloaded from the config each time the menu opens, so they follow
		/// changes made elsewhere.
		/// </summary>
		private void ContextMenuStrip_filter_Opening(object sender, CancelEventArgs e)
		{

			byte a = (byte)((Appl.EventLogFilter >> 1) & 0x01);
			toolStripMenuItemInfo.Checked = (a != 0);
			// Warning
			byte c = (byte)((Appl.EventLogFilter >> 2) & 0x01);
			toolStripMenuItemWarning.Checked = (c != 0);
			// Error
			byte d = (byte)((Appl.EventLogFilter >> 3) & 0x01);
			toolStripMenuItemError.Checked = (d != 0);
			// Critical
			byte e_ = (byte)((Appl.EventLogFilter >> 4) & 0x01);
			toolStripMenuItemCritical.Checked = (e_ != 0);
			// Log to file
			toolStripMenuItemLogToFile.Checked = Appl.EventLog;
			// Show log
			toolStripMenuItemLog.Checked = Appl.EventLogView;
			toolStripMenuItemLogDroppedFrames.Checked = Appl.LogDroppedFrames;
		}

		#endregion

		private void toolStripMenuItemLogDroppedFrames_Click(object sender, EventArgs e)
		{
			Appl.LogDroppedFrames = toolStripMenuItemLogDroppedFrames.Checked;
			RaiseConfigChanged(sender, e);
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// Disposing releases the designer components first; the finally still runs the base
			// disposal if that throws.
			if (disposing)
			{
				try
				{
					this.Cleanup();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
	}
}
