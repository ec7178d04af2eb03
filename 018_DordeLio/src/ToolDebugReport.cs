/*
 * Collects debug text lines in an owner-drawn list inside a dockable tool window, and rewrites
 * lines carrying the "HID: -->" marker into pipe-separated fields that listBox_DrawItem paints as
 * columns. DebugText is the entry point: plain lines go straight to DebugText_Internal, while HID
 * lines are filtered, matched by prefix against a command table that LoadHIDCommands reads from
 * HIDCommands.txt, split into request and reply rows, and appended. HID appends are batched inside
 * listBox.BeginUpdate, and timer_Tick ends the batch when the timer fires, or earlier when
 * DebugText calls it after enough lines or time. The ListBox items are the only store of the log;
 * buttonSave_Click writes them out, and Clear or buttonClear_Click empty them.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DordeLio
{
    public class ToolDebugReport : DockContent
    {
        /// <summary>
        /// One row of the command table. Name is drawn as the label column, Command is matched
        /// case-insensitively as a prefix of the request text, and ALen (0 when absent or
        /// unparsable) sets how many reply characters are kept, three per unit.
        /// </summary>
        public class HIDCommand
        {
            public string Command;
            public string Name;
            public int ALen;

            /// <summary>
            /// The empty defaults act as the "no match" command in DebugText: an empty Command
            /// matches at position 0, so the '*' separator lands at the start of the body and the
            /// label column stays blank.
            /// </summary>
            public HIDCommand()
            {
                string str = "";
                this.Command = str;
                this.Name = str;
                this.ALen = 0;
            }
        }

        /// <summary>
        /// Returning true from a handler marks the key as consumed, and ProcessCmdKey then skips
        /// the base handling; with several subscribers only the last one's result counts.
        /// </summary>
        public delegate bool KeyEventHandler(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData);

        public event KeyEventHandler OnCmdKey;

        public event EventHandler OnReportHID_CheckedChanged;

        /// <summary>
        /// Set by HideExt to the visibility at hiding time; false until HideExt first runs, so
        /// ShowExt does nothing before that.
        /// </summary>
        protected bool MustRestore;
        /// <summary>
        /// Trimmed entries of at least 2 characters; a HID line containing "HID: --&gt; " followed
        /// by any entry is dropped. Null until the filter box text first changes.
        /// </summary>
        protected string[] ReportHIDFilter;
        /// <summary>
        /// Trimmed entries of at least 5 characters; a matching HID line gets '#' after its label
        /// so it is drawn in red.
        /// </summary>
        protected string[] ReportHIDHighlight;
        /// <summary>
        /// Null when HIDCommands.txt is missing, which switches DebugText to the indentation layout
        /// and listBox_DrawItem to plain black text.
        /// </summary>
        protected List<HIDCommand> HIDCommands;
        /// <summary>
        /// Both fonts are created lazily on the first listBox_DrawItem call, from the font the list
        /// item is drawn with.
        /// </summary>
        protected Font CmdFont;
        protected Font BoldFont;
        /// <summary>
        /// Start time and line count of the current BeginUpdate batch, checked by DebugText to end
        /// the batch early.
        /// </summary>
        protected DateTime LastReportHIDUpdate;
        protected int LastReportHIDCounter;
        public System.Windows.Forms.CheckBox checkBoxReport;
        public System.Windows.Forms.CheckBox checkBoxScroll;
        public System.Windows.Forms.CheckBox checkBoxReportTime;
        public System.Windows.Forms.NumericUpDown numericUpDownStop;
        private System.Windows.Forms.ListBox listBox;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Label labelStop;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.CheckBox checkBoxReportHID;
        public System.Windows.Forms.TextBox textBoxReportHIDFilter;
        private System.Windows.Forms.Label labelReportHIDFilter;
        private System.Windows.Forms.Timer timer;
        public System.Windows.Forms.SplitContainer splitContainerHID;
        public System.Windows.Forms.TextBox textBoxReportHIDHighlight;
        private System.Windows.Forms.Label labelReportHIDHighlight;
        private System.Windows.Forms.Button buttonSave;
        private System.ComponentModel.IContainer components;

        public ToolDebugReport()
        {
            this.InitializeComponent();
            this.ReportHIDFilter = null;
            this.ReportHIDHighlight = null;
            this.CmdFont = null;
            this.BoldFont = null;
            this.DoubleBuffered = true;
            this.LastReportHIDUpdate = DateTime.Now;
            this.LastReportHIDCounter = 0;
        }

        public void HideExt()
        {
            // Records the state before hiding, so a window the user had already closed stays
            // closed after ShowExt.
            this.MustRestore = this.Visible;
            this.Hide();
        }

        public void ShowExt()
        {
            if (this.MustRestore)
            {
                this.Show();
            }
        }

        public void Clear()
        {
            this.listBox.Items.Clear();
        }

        /// <summary>
        /// Appends only while the list holds fewer items than the "Stop after" value (10 to 10000,
        /// default 1000); past that limit every line is silently dropped. With DeleteOldText the
        /// new text is joined onto the last item, which is removed and re-added as one line.
        /// </summary>
        protected void DebugText_Internal(string str, bool DeleteOldText)
        {
            int num;
            decimal value_Renamed = this.numericUpDownStop.Value;
            if ((decimal)this.listBox.Items.Count < value_Renamed)
            {
                // Saved before the add so the view can be put back where it was when auto-scroll
                // is off.
                int topIndex = this.listBox.TopIndex;
                if (DeleteOldText && this.listBox.Items.Count > 0)
                {
                    // Example: last item "abc" and str "def" give one item "abcdef" in place of
                    // the old one.
                    str = this.listBox.Items[this.listBox.Items.Count - 1].ToString() + str;
                    this.listBox.Items.RemoveAt(this.listBox.Items.Count - 1);
                }
                this.listBox.SuspendLayout();
                this.listBox.Items.Add(str);
                if (this.checkBoxScroll.Checked)
                {
                    num = this.listBox.Items.Count - 1;
                }
                else
                {
                    num = topIndex;
                }
                this.listBox.TopIndex = num;
                this.listBox.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Reads HIDCommands.txt from the executable's folder, one "Name|Command|ALen" entry per
        /// line; lines that do not split into exactly three parts are skipped. Order matters, since
        /// DebugText takes the first command whose text prefixes the request, so a short command
        /// listed first hides longer ones that begin with it.
        /// </summary>
        protected void LoadHIDCommands()
        {
            this.HIDCommands = null;
            string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "HIDCommands.txt");
            if (File.Exists(path))
            {
                this.HIDCommands = new List<HIDCommand>();
                using (StreamReader reader = new StreamReader(path))
                {
                    string line = reader.ReadLine();
                    while (line != null)
                    {
                        char[] chArray = new char[1] { '|' };
                        string[] parts = line.Split(chArray);
                        if (parts.Length == 3)
                        {
                            HIDCommand command = new HIDCommand();
                            command.Name = parts[0].Trim();
                            command.Command = parts[1].Trim();
                            if (!int.TryParse(parts[2].Trim(), out command.ALen))
                            {
                                command.ALen = 0;
                            }
                            this.HIDCommands.Add(command);
                        }
                        line = reader.ReadLine();
                    }
                }
            }
        }

        /// <summary>
        /// Lines without "HID: --&gt;" (case-insensitive) are shown only when "report" is checked;
        /// HID lines only when "report HID" is checked. Any exception while formatting a HID line
        /// is swallowed, so such a line may be lost without notice.
        /// </summary>
        public void DebugText(string str, bool DeleteOldText)
        {
            int index = str.ToUpper().IndexOf("HID: -->");
            if (index < 0)
            {
                if (this.checkBoxReport.Checked)
                {
                    this.DebugText_Internal(str, DeleteOldText);
                }
            }
            else
            {
                if (this.checkBoxReportHID.Checked)
                {
                    try
                    {
                        bool flag1 = false;
                        bool flag2 = false;
                        if (this.ReportHIDFilter != null)
                        {
                            for (int index2 = 0; index2 < this.ReportHIDFilter.Length; ++index2)
                            {
                                // Filter entries are compared against the uppercased line.
                                if (str.ToUpper().IndexOf("HID: --> " + this.ReportHIDFilter[index2]) >= 0)
                                {
                                    flag1 = true;
                                    break;
                                }
                            }
                        }
                        if (this.ReportHIDHighlight != null)
                        {
                            for (int index2 = 0; index2 < this.ReportHIDHighlight.Length; ++index2)
                            {
                                if (str.ToUpper().IndexOf("HID: --> " + this.ReportHIDHighlight[index2]) >= 0)
                                {
                                    flag2 = true;
                                    break;
                                }
                            }
                        }
                        // A filter match ends the method here, so excluded lines do not count
                        // toward the redraw batch below.
                        if (!flag1)
                        {
                            if (this.HIDCommands != null)
                            {
                                // Starts as the empty default command, used when no table entry
                                // matches.
                                HIDCommand command = new HIDCommand();
                                int num1 = str.ToUpper().IndexOf("HID: --> ");
                                // 9 is the length of "HID: --> ". When ") " follows the marker,
                                // everything up to and including it counts as the marker part:
                                // num2 becomes 9 + length + 2, and the command search starts after
                                // it.
                                int num2 = 9;
                                string index3 = str.Substring(num1 + 9);
                                int length = index3.IndexOf(") ");
                                if (length > 0)
                                {
                                    num2 = length + 11;
                                    index3 = index3.Substring(length + 2);
                                }
                                foreach (HIDCommand current in this.HIDCommands)
                                {
                                    // The candidate is cut to the command's length so the
                                    // comparison tests a prefix; a request shorter than the
                                    // command is compared whole and cannot match.
                                    string str1 = index3.Substring(0, current.Command.Length < index3.Length ? current.Command.Length : index3.Length);
                                    if (string.Compare(current.Command, str1, StringComparison.OrdinalIgnoreCase) == 0)
                                    {
                                        command = current;
                                        break;
                                    }
                                }
                                string x1 = flag2 ? "#" : "";
                                // Produces the four fields listBox_DrawItem expects,
                                // "prefix|marker|label|body". Example: "12:00:01 HID: --> (3) AB
                                // 01 02 <-- {ok} 00 11" with command "AB" gives num1 9 and num2
                                // 13, then the first row "12:00:01 |HID: --> (3) |Name|AB* 01 02".
                                string str1_1 = str.Substring(0, num1) + "|" + str.Substring(num1, num2) + "|" + command.Name + x1 + "|";
                                int num3 = str.IndexOf(" <-- ");
                                bool flag3 = num3 >= 0;
                                if (!flag3)
                                    num3 = str.Length;
                                // The body runs from the end of the marker part to " <-- ", or to
                                // the end of the line when there is no reply.
                                string str2 = str.Substring(num2 + num1, num3 - num2 - num1);
                                int num4 = str2.IndexOf(command.Command, StringComparison.OrdinalIgnoreCase);
                                // '*' marks the end of the command text, so the painter can draw
                                // the command bold and the rest in the plain font.
                                if (num4 >= 0)
                                    str2 = str2.Insert(command.Command.Length + num4, "*");
                                this.DebugText_Internal(str1_1 + str2, DeleteOldText);
                                if (flag3)
                                {
                                    // Reply row fields: empty time, "HID: <-- ", the text between
                                    // the first '{' and '}' (with '#' when the line contains
                                    // "timeout" or "error", case-sensitive), then up to ALen*3
                                    // characters after '}'. In the example this is "|HID: <--
                                    // |ok|" plus " 00 11" when ALen is 2.
                                    string str3 = str.Substring(num1, 5);
                                    int num5 = str.IndexOf(" <-- ") + 5;
                                    int startIndex = str.IndexOf("{");
                                    int count = -1;
                                    // A '{' at index 0 is not treated as a status block; if no
                                    // later '}' is found, the reply data starts right after " <--
                                    // ".
                                    if (startIndex > 0)
                                    {
                                        startIndex = startIndex + 1;
                                        count = str.IndexOf("}");
                                        if (count > startIndex)
                                        {
                                            num5 = count + 1;
                                            count = count - startIndex;
                                        }
                                    }
                                    bool flag4 = str.Contains("timeout") || str.Contains("error");
                                    string str4 = "|" + str3 + "<-- |";
                                    if (count > 0)
                                        str4 += str.Substring(startIndex, count);
                                    if (flag4)
                                        str4 += "#";
                                    string str5 = str4 + "|";
                                    if (command.ALen > 0)
                                    {
                                        int maxLength = command.ALen * 3;
                                        int length2 = maxLength < str.Length - num5 ? maxLength : str.Length - num5;
                                        str5 += str.Substring(num5, length2);
                                    }
                                    this.DebugText_Internal(str5, DeleteOldText);
                                }
                            }
                            else
                            {
                                // Without a command table the line is split at " <-- " into two
                                // rows, and the reply row is indented with spaces so it starts
                                // under the text after "HID: ".
                                int num = str.IndexOf(" <-- ");
                                if (num < 0)
                                {
                                    this.DebugText_Internal(str, DeleteOldText);
                                }
                                else
                                {
                                    string str1 = "";
                                    float num1 = TextRenderer.MeasureText(str.Substring(0, index + 5), this.listBox.Font).Width;
                                    // Average width of one space, taken as a twentieth of a
                                    // 20-space string's width. Example: a 60-pixel prefix and a
                                    // 40-pixel run of 20 spaces give 2 pixels per space and 30
                                    // spaces of padding.
                                    float num2 = (float)(TextRenderer.MeasureText(str1.PadLeft(20), this.listBox.Font).Width * 0.0500000007450581);
                                    string str2 = str1.PadLeft((int)((double)num1 / (double)num2));
                                    this.DebugText_Internal(str.Substring(0, num), DeleteOldText);
                                    this.DebugText_Internal(str2 + str.Substring(num), DeleteOldText);
                                }
                            }
                            // The first HID line of a burst opens a BeginUpdate batch and starts
                            // the timer, so that many quick appends cause one repaint.
                            if (!this.timer.Enabled)
                            {
                                this.LastReportHIDCounter = 0;
                                this.listBox.BeginUpdate();
                                DateTime now = DateTime.Now;
                                this.LastReportHIDUpdate = now;
                                this.timer.Enabled = true;
                            }
                            else
                            {
                                ++this.LastReportHIDCounter;
                                TimeSpan timeSpan = DateTime.Now - this.LastReportHIDUpdate;
                                // A batch also ends once it is older than the timer interval (the
                                // default 100 ms, as InitializeComponent leaves it unset) or holds
                                // more than 25 lines, so a steady stream still shows up.
                                if (timeSpan.TotalMilliseconds > this.timer.Interval || this.LastReportHIDCounter > 25)
                                    this.timer_Tick(this, null);
                            }
                        }
                        else
                            return;
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                    return;
            }
        }

        /// <summary>
        /// Returns false when nobody is subscribed, which leaves the key to the base form handling.
        /// </summary>
        protected bool raise_OnCmdKey(ref System.Windows.Forms.Message value0, System.Windows.Forms.Keys value1)
        {
            KeyEventHandler keyEventHandler = this.OnCmdKey;
            if (keyEventHandler != null)
                return keyEventHandler(ref value0, value1);
            else
                return false;
        }

        /// <summary>
        /// Forwards the event with this window as sender.
        /// </summary>
        protected void raise_OnReportHID_CheckedChanged(object value0, EventArgs value1)
        {
            EventHandler eventHandler = this.OnReportHID_CheckedChanged;
            if (eventHandler == null)
                return;
            eventHandler(value0, value1);
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (this.raise_OnCmdKey(ref msg, keyData))
                return true;
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The "Stop after" box is limited to 10 through 10000 lines with 1000 as
        /// the start value, and every check box starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkBoxReport = new System.Windows.Forms.CheckBox();
            this.checkBoxScroll = new System.Windows.Forms.CheckBox();
            this.listBox = new System.Windows.Forms.ListBox();
            this.panel = new System.Windows.Forms.Panel();
            this.splitContainerHID = new System.Windows.Forms.SplitContainer();
            this.textBoxReportHIDFilter = new System.Windows.Forms.TextBox();
            this.labelReportHIDFilter = new System.Windows.Forms.Label();
            this.textBoxReportHIDHighlight = new System.Windows.Forms.TextBox();
            this.labelReportHIDHighlight = new System.Windows.Forms.Label();
            this.numericUpDownStop = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.labelStop = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.checkBoxReportTime = new System.Windows.Forms.CheckBox();
            this.checkBoxReportHID = new System.Windows.Forms.CheckBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.panel.SuspendLayout();
            ((ISupportInitialize)this.splitContainerHID).BeginInit();
            this.splitContainerHID.Panel1.SuspendLayout();
            this.splitContainerHID.Panel2.SuspendLayout();
            this.splitContainerHID.SuspendLayout();
            ((ISupportInitialize)this.numericUpDownStop).BeginInit();
            this.SuspendLayout();
            this.checkBoxReport.AutoSize = true;
            this.checkBoxReport.Checked = true;
            this.checkBoxReport.CheckState = CheckState.Checked;
            this.checkBoxReport.ImeMode = ImeMode.NoControl;
            this.checkBoxReport.Location = new System.Drawing.Point(68, 12);
            this.checkBoxReport.Name = "checkBoxReport";
            this.checkBoxReport.Size = new System.Drawing.Size(53, 17);
            this.checkBoxReport.TabIndex = 33;
            this.checkBoxReport.Text = "report";
            this.checkBoxReport.UseVisualStyleBackColor = true;
            this.checkBoxScroll.AutoSize = true;
            this.checkBoxScroll.Checked = true;
            this.checkBoxScroll.CheckState = CheckState.Checked;
            this.checkBoxScroll.ImeMode = ImeMode.NoControl;
            this.checkBoxScroll.Location = new System.Drawing.Point(12, 12);
            this.checkBoxScroll.Name = "checkBoxScroll";
            this.checkBoxScroll.Size = new System.Drawing.Size(50, 17);
            this.checkBoxScroll.TabIndex = 34;
            this.checkBoxScroll.Text = "scroll";
            this.checkBoxScroll.UseVisualStyleBackColor = true;
            this.listBox.Dock = DockStyle.Fill;
            this.listBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.listBox.FormattingEnabled = true;
            this.listBox.Location = new System.Drawing.Point(0, 0);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(422, 238);
            this.listBox.TabIndex = 35;
            this.listBox.DrawItem += new DrawItemEventHandler(this.listBox_DrawItem);
            this.listBox.SelectedIndexChanged += new EventHandler(this.listBox_SelectedIndexChanged);
            this.panel.Controls.Add(this.splitContainerHID);
            this.panel.Controls.Add(this.numericUpDownStop);
            this.panel.Controls.Add(this.label1);
            this.panel.Controls.Add(this.labelStop);
            this.panel.Controls.Add(this.buttonSave);
            this.panel.Controls.Add(this.buttonClear);
            this.panel.Controls.Add(this.checkBoxScroll);
            this.panel.Controls.Add(this.checkBoxReportTime);
            this.panel.Controls.Add(this.checkBoxReportHID);
            this.panel.Controls.Add(this.checkBoxReport);
            this.panel.Dock = DockStyle.Bottom;
            this.panel.Location = new System.Drawing.Point(0, 238);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(422, 81);
            this.panel.TabIndex = 36;
            this.splitContainerHID.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainerHID.Location = new System.Drawing.Point(93, 32);
            this.splitContainerHID.Name = "splitContainerHID";
            this.splitContainerHID.Panel1.Controls.Add(this.textBoxReportHIDFilter);
            this.splitContainerHID.Panel1.Controls.Add(this.labelReportHIDFilter);
            this.splitContainerHID.Panel2.Controls.Add(this.textBoxReportHIDHighlight);
            this.splitContainerHID.Panel2.Controls.Add(this.labelReportHIDHighlight);
            this.splitContainerHID.Size = new System.Drawing.Size(260, 18);
            this.splitContainerHID.SplitterDistance = 130;
            this.splitContainerHID.TabIndex = 38;
            this.textBoxReportHIDFilter.Dock = DockStyle.Fill;
            this.textBoxReportHIDFilter.Location = new System.Drawing.Point(32, 0);
            this.textBoxReportHIDFilter.Name = "textBoxReportHIDFilter";
            this.textBoxReportHIDFilter.Size = new System.Drawing.Size(98, 20);
            this.textBoxReportHIDFilter.TabIndex = 39;
            this.textBoxReportHIDFilter.TextChanged += new EventHandler(this.textBoxReportHIDFilter_TextChanged);
            this.labelReportHIDFilter.AutoSize = true;
            this.labelReportHIDFilter.Dock = DockStyle.Left;
            this.labelReportHIDFilter.Location = new System.Drawing.Point(0, 0);
            this.labelReportHIDFilter.Name = "labelReportHIDFilter";
            this.labelReportHIDFilter.Size = new System.Drawing.Size(32, 13);
            this.labelReportHIDFilter.TabIndex = 38;
            this.labelReportHIDFilter.Text = "Filter:";
            this.textBoxReportHIDHighlight.Dock = DockStyle.Fill;
            this.textBoxReportHIDHighlight.Location = new System.Drawing.Point(51, 0);
            this.textBoxReportHIDHighlight.Name = "textBoxReportHIDHighlight";
            this.textBoxReportHIDHighlight.Size = new System.Drawing.Size(75, 20);
            this.textBoxReportHIDHighlight.TabIndex = 40;
            this.textBoxReportHIDHighlight.TextChanged += new EventHandler(this.textBoxReportHIDHighlight_TextChanged);
            this.labelReportHIDHighlight.AutoSize = true;
            this.labelReportHIDHighlight.Dock = DockStyle.Left;
            this.labelReportHIDHighlight.Location = new System.Drawing.Point(0, 0);
            this.labelReportHIDHighlight.Name = "labelReportHIDHighlight";
            this.labelReportHIDHighlight.Size = new System.Drawing.Size(51, 13);
            this.labelReportHIDHighlight.TabIndex = 39;
            this.labelReportHIDHighlight.Text = "Highlight:";
            this.numericUpDownStop.Location = new System.Drawing.Point(68, 57);
            int[] bits1 = new int[4];
            bits1[0] = 10000;
            this.numericUpDownStop.Maximum = new decimal(bits1);
            int[] bits2 = new int[4];
            bits2[0] = 10;
            this.numericUpDownStop.Minimum = new decimal(bits2);
            this.numericUpDownStop.Name = "numericUpDownStop";
            this.numericUpDownStop.Size = new System.Drawing.Size(53, 20);
            this.numericUpDownStop.TabIndex = 37;
            int[] bits3 = new int[4];
            bits3[0] = 1000;
            this.numericUpDownStop.Value = new decimal(bits3);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(127, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "lines.";
            this.labelStop.AutoSize = true;
            this.labelStop.Location = new System.Drawing.Point(12, 59);
            this.labelStop.Name = "labelStop";
            this.labelStop.Size = new System.Drawing.Size(56, 13);
            this.labelStop.TabIndex = 36;
            this.labelStop.Text = "Stop after ";
            this.buttonSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonSave.Location = new System.Drawing.Point(359, 40);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(51, 30);
            this.buttonSave.TabIndex = 35;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            this.buttonClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonClear.Location = new System.Drawing.Point(359, 8);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(51, 30);
            this.buttonClear.TabIndex = 35;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new EventHandler(this.buttonClear_Click);
            this.checkBoxReportTime.AutoSize = true;
            this.checkBoxReportTime.Checked = true;
            this.checkBoxReportTime.CheckState = CheckState.Checked;
            this.checkBoxReportTime.ImeMode = ImeMode.NoControl;
            this.checkBoxReportTime.Location = new System.Drawing.Point(140, 12);
            this.checkBoxReportTime.Name = "checkBoxReportTime";
            this.checkBoxReportTime.Size = new System.Drawing.Size(75, 17);
            this.checkBoxReportTime.TabIndex = 33;
            this.checkBoxReportTime.Text = "report time";
            this.checkBoxReportTime.UseVisualStyleBackColor = true;
            this.checkBoxReportTime.CheckedChanged += new EventHandler(this.checkBoxReportTime_CheckedChanged);
            this.checkBoxReportHID.AutoSize = true;
            this.checkBoxReportHID.Checked = true;
            this.checkBoxReportHID.CheckState = CheckState.Checked;
            this.checkBoxReportHID.ImeMode = ImeMode.NoControl;
            this.checkBoxReportHID.Location = new System.Drawing.Point(12, 35);
            this.checkBoxReportHID.Name = "checkBoxReportHID";
            this.checkBoxReportHID.Size = new System.Drawing.Size(75, 17);
            this.checkBoxReportHID.TabIndex = 33;
            this.checkBoxReportHID.Text = "report HID";
            this.checkBoxReportHID.UseVisualStyleBackColor = true;
            this.checkBoxReportHID.CheckedChanged += new EventHandler(this.checkBoxReportHID_CheckedChanged);
            this.timer.Tick += new EventHandler(this.timer_Tick);
            SizeF sizeF = new SizeF(6f, 13f);
            this.AutoScaleDimensions = sizeF;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(422, 319);
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.panel);
            this.DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            this.HideOnClose = true;
            this.Name = "ToolDebugReport";
            this.Text = "Debug report";
            this.TabText = "Debug report";
            this.Load += new EventHandler(this.ToolDebugReport_Load);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.splitContainerHID.Panel1.ResumeLayout(false);
            this.splitContainerHID.Panel1.PerformLayout();
            this.splitContainerHID.Panel2.ResumeLayout(false);
            this.splitContainerHID.Panel2.PerformLayout();
            ((ISupportInitialize)this.splitContainerHID).EndInit();
            this.splitContainerHID.ResumeLayout(false);
            ((ISupportInitialize)this.numericUpDownStop).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Unlike Clear, this also reloads HIDCommands.txt, so edits to the table take effect
        /// without restarting.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            this.listBox.Items.Clear();
            this.LoadHIDCommands();
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Splits on ';', trims, and keeps only entries of at least 2 characters, packed in place
        /// and then resized. Example: "AB; x ;CD" gives ["AB", "CD"]. Empty text gives an empty
        /// array rather than null.
        /// </summary>
        private void textBoxReportHIDFilter_TextChanged(object sender, EventArgs e)
        {
            char[] chArray = new char[1] { ';' };
            string[] strArray1 = (sender as TextBox).Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
            this.ReportHIDFilter = strArray1;
            int index1 = 0;
            for (int index2 = 0; index2 < strArray1.Length; ++index2)
            {
                string str = this.ReportHIDFilter[index2].Trim();
                if (str.Length >= 2)
                {
                    this.ReportHIDFilter[index1] = str;
                    ++index1;
                }
            }
            if (index1 == this.ReportHIDFilter.Length)
                return;
            Array.Resize<string>(ref this.ReportHIDFilter, index1);
        }

        private void checkBoxReportHID_CheckedChanged(object sender, EventArgs e)
        {
            this.raise_OnReportHID_CheckedChanged(this, new EventArgs());
        }

        /// <summary>
        /// Loads the command table before the window is first shown, so HID lines formatted from
        /// then on can use it.
        /// </summary>
        private void ToolDebugReport_Load(object sender, EventArgs e)
        {
            this.LoadHIDCommands();
        }

        /// <summary>
        /// Column layout applies only while a command table exists and no update batch is open;
        /// otherwise every item is drawn as plain black text.
        /// </summary>
        private void listBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0)
                return;
            string str1 = (sender as ListBox).Items[e.Index].ToString();
            Rectangle bounds1 = e.Bounds;
            Rectangle bounds2 = e.Bounds;
            Rectangle bounds3 = e.Bounds;
            RectangleF rectangleF = new RectangleF(bounds3.Left, bounds2.Top, bounds1.Width, bounds2.Height);
            if (this.CmdFont == null)
            {
                this.CmdFont = new Font(e.Font.FontFamily, 7f);
                this.BoldFont = new Font(e.Font, FontStyle.Bold);
            }
            bool drawn = false;
            if (this.HIDCommands != null && !this.timer.Enabled)
            {
                if (str1.ToUpper().Contains("HID: "))
                {
                    char[] chArray = new char[1] { '|' };
                    string[] strArray1 = str1.Split(chArray);
                    // Only rows with exactly four '|' fields, as DebugText builds them, get
                    // columns; columns start 80 pixels in (time, only when "report time" is
                    // checked), then 50 pixels (marker), then 170 pixels (label).
                    if (strArray1 != null && strArray1.Length == 4)
                    {
                        if (this.checkBoxReportTime.Checked)
                        {
                            e.Graphics.DrawString(strArray1[0], e.Font, Brushes.Black, rectangleF);
                            rectangleF.X += 80f;
                            rectangleF.Width -= 80f;
                        }
                        e.Graphics.DrawString(strArray1[1], this.CmdFont, Brushes.Black, rectangleF);
                        rectangleF.X = (float)(rectangleF.X + 50.0);
                        rectangleF.Width = (float)(rectangleF.Width - 50.0);
                        // The trailing '#' is a flag set by DebugText, not text: it is removed
                        // before drawing and turns the label and body red.
                        bool flag = strArray1[2].EndsWith("#");
                        if (flag)
                        {
                            strArray1[2] = strArray1[2].Remove(strArray1[2].Length - 1, 1);
                            e.Graphics.DrawString(strArray1[2].ToLower(), this.CmdFont, Brushes.Red, rectangleF);
                        }
                        else
                            e.Graphics.DrawString(strArray1[2].ToLower(), this.CmdFont, Brushes.Black, rectangleF);
                        rectangleF.X += 170f;
                        rectangleF.Width -= 170f;
                        char[] chArray2 = new char[1] { '*' };
                        string[] strArray2 = strArray1[3].Split(chArray2);
                        if (strArray2 != null && strArray2.Length == 2)
                        {
                            if (flag)
                                e.Graphics.DrawString(strArray2[0], this.BoldFont, Brushes.Red, rectangleF);
                            else
                                e.Graphics.DrawString(strArray2[0], this.BoldFont, Brushes.Navy, rectangleF);
                            // The advance is measured in the regular font although the command is
                            // drawn bold.
                            SizeF sizeF = TextRenderer.MeasureText(strArray2[0], e.Font);
                            float width = sizeF.Width;
                            rectangleF.X = (float)((double)rectangleF.X + (double)width);
                            rectangleF.Width = (float)((double)rectangleF.Width - (double)width);
                            if (flag)
                                e.Graphics.DrawString(strArray2[1].Trim(), e.Font, Brushes.Red, rectangleF);
                            else
                                e.Graphics.DrawString(strArray2[1].Trim(), e.Font, Brushes.Black, rectangleF);
                        }
                        else if (flag)
                            e.Graphics.DrawString(strArray1[3], e.Font, Brushes.Red, rectangleF);
                        else
                            e.Graphics.DrawString(strArray1[3], e.Font, Brushes.Black, rectangleF);
                        drawn = true;
                    }
                }
                else if (str1.StartsWith("Color."))
                {
                    if (str1.StartsWith("Color.Green:"))
                    {
                        RectangleF bounds4 = e.Bounds;
                        e.Graphics.DrawString(str1.Substring(12), e.Font, Brushes.Green, bounds4);
                    }
                    else if (str1.StartsWith("Color.Red:"))
                    {
                        RectangleF bounds4 = e.Bounds;
                        e.Graphics.DrawString(str1.Substring(10), e.Font, Brushes.Red, bounds4);
                    }
                    else
                    {
                        RectangleF bounds4 = e.Bounds;
                        e.Graphics.DrawString(str1, e.Font, Brushes.Gray, bounds4);
                    }
                    drawn = true;
                }
            }
            if (!drawn)
            {
                RectangleF bounds = e.Bounds;
                e.Graphics.DrawString(str1, e.Font, Brushes.Black, bounds);
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Redraws every row so the time column appears or disappears at once.
        /// </summary>
        private void checkBoxReportTime_CheckedChanged(object sender, EventArgs e)
        {
            this.listBox.Invalidate();
        }

        /// <summary>
        /// Same parsing as the filter box, but entries shorter than 5 characters are discarded.
        /// </summary>
        private void textBoxReportHIDHighlight_TextChanged(object sender, EventArgs e)
        {
            char[] chArray = new char[1] { ';' };
            string[] strArray1 = (sender as TextBox).Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
            this.ReportHIDHighlight = strArray1;
            int index1 = 0;
            for (int index2 = 0; index2 < strArray1.Length; ++index2)
            {
                string str = this.ReportHIDHighlight[index2].Trim();
                if (str.Length >= 5)
                {
                    this.ReportHIDHighlight[index1] = str;
                    ++index1;
                }
            }
            if (index1 == this.ReportHIDHighlight.Length)
                return;
            Array.Resize<string>(ref this.ReportHIDHighlight, index1);
        }

        /// <summary>
        /// Ends the BeginUpdate batch opened in DebugText; it also runs directly from DebugText,
        /// and disabling the timer first lets the next HID line open a new batch.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            this.timer.Enabled = false;
            this.listBox.EndUpdate();
        }

        /// <summary>
        /// Writes a header with the current time, a blank line, every list item exactly as stored
        /// (including the '|' and '*' separators), a blank line and "End of file.". Cancelling the
        /// dialog writes nothing.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            StreamWriter streamWriter = null;
            string str1 = null;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.AddExtension = true;
            saveFileDialog.DefaultExt = "txt";
            saveFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                str1 = saveFileDialog.FileName;
            if (str1 == null)
                return;
            try
            {
                if (File.Exists(str1))
                {
                    // Runs a collection and waits for pending finalizers before deleting, so an
                    // unclosed stream waiting to be finalized lets go of the file.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    File.Delete(str1);
                    if (File.Exists(str1))
                        Thread.Sleep(1);
                }
                // Encoding.Default is the system code page on .NET Framework, not UTF-8.
                streamWriter = new StreamWriter(str1, false, Encoding.Default);
                string str2 = string.Format("PIXConnect Debug Log File Time: {0}", DateTime.Now.ToLongTimeString());
                streamWriter.WriteLine(str2);
                streamWriter.WriteLine("");
                for (int index = 0; index < this.listBox.Items.Count; ++index)
                    streamWriter.WriteLine(this.listBox.Items[index]);
                streamWriter.WriteLine("");
                streamWriter.WriteLine("End of file.");
            }
            finally
            {
                if (streamWriter != null)
                    streamWriter.Close();
            }
        }
    }
}

#pragma warning restore 1591
