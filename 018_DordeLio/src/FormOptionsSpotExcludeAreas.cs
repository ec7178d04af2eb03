/*
 * Edits the spot exclude rectangles in Conf.Measuring as a dialog. FillDialog loads each rectangle
 * into the list box as a text line, and those lines are the working copy. Selecting a line fills
 * the four corner spin boxes, editing a spin box rewrites the selected line, and EarnDialog parses
 * every line back into Conf, stores a converted companion array and raises ConfigChanged. LockFill
 * and LockEarn keep these two directions from feeding each other while one of them is writing
 * controls. A combo box can copy a measuring object's rectangle into the selected area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DordeLio;

namespace DordeLio {
	public class FormOptionsSpotExcludeAreas : FormImagerOptions {
		public System.Resources.ResourceManager rm;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.ComboBox comboBoxRect;
		private System.Windows.Forms.Label labelRect;
		private System.Windows.Forms.NumericUpDown numericUpDownRight;
		private System.Windows.Forms.NumericUpDown numericUpDownBottom;
		private System.Windows.Forms.Label labelRight;
		private System.Windows.Forms.Label labelBottom;
		private System.Windows.Forms.NumericUpDown numericUpDownLeft;
		private System.Windows.Forms.Label labelTop;
		private System.Windows.Forms.NumericUpDown numericUpDownTop;
		private System.Windows.Forms.Label labelLeft;
		private System.Windows.Forms.Label labelExclude;
		private System.Windows.Forms.CheckBox checkBoxShow;
		private System.Windows.Forms.CheckBox checkBoxAutoApply;
		/// <summary>
		/// Config edited in place by EarnDialog; the dialog keeps no separate copy of it.
		/// </summary>
		public DordeLio.ConfigConf.Config Conf;
		public DordeLio.FilterGraph.TDordeLioFilterGraph ImagerFG;
		/// <summary>
		/// Carries the auto-apply choice in and out of the dialog: FillDialog copies it to the
		/// check box and EarnDialog copies it back.
		/// </summary>
		public bool AutoApply;
		/// <summary>
		/// While set, a list selection change does not reload the spin boxes; EarnSpotExcludeArea
		/// holds it while it rewrites the selected line.
		/// </summary>
		private bool LockFill;
		/// <summary>
		/// While set, spin box changes do not rewrite the list line; it is held while code fills
		/// the spin boxes from a rectangle.
		/// </summary>
		private bool LockEarn;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ListBox listBoxSpotExcludeAreas;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.GroupBox groupBoxPosition;
		private System.ComponentModel.Container components;

		/// <summary>
		/// InitializeComponent must run before the bounds below, because it creates the spin boxes.
		/// The bounds keep right above left: with a width of 320, left spans 0..319 and right spans
		/// 1..320, so left+1 and right-1 always stay in range.
		/// </summary>
		public FormOptionsSpotExcludeAreas( DordeLio.ConfigConf.Config conf, DordeLio.FilterGraph.TDordeLioFilterGraph imagerFG) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.Conf = conf;
			this.ImagerFG = imagerFG;

			this.LockEarn = false;
			this.LockFill = false;
			this.numericUpDownLeft.Minimum = (decimal)0;
			this.numericUpDownTop.Minimum = (decimal)0;
			this.numericUpDownRight.Minimum = (decimal)1;
			this.numericUpDownBottom.Minimum = (decimal)1;
			this.numericUpDownLeft.Maximum = 
				(decimal)(imagerFG.get_ResolutionIR(0).Width - 1);
			this.numericUpDownTop.Maximum = 
				(decimal)(imagerFG.get_ResolutionIR(0).Height - 1);
			this.numericUpDownRight.Maximum = 
				(decimal)(imagerFG.get_ResolutionIR(0).Width);
			this.numericUpDownBottom.Maximum = 
				(decimal)(imagerFG.get_ResolutionIR(0).Height);

		}

		public event System.EventHandler ConfigChanged;


		/// <summary>
		/// The handler is copied to a local first, so an unsubscribe between the null check and the
		/// call cannot leave a null delegate.
		/// </summary>
		protected void RaiseConfigChanged(object value0, System.EventArgs value1) {
			System.EventHandler h = this.ConfigChanged;
			if(h != null) {
				h(value0, value1);
			}
		}

		#region PrivateProc
		/// <summary>
		/// Components are disposed first, and base disposal runs even if that throws.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				try {
					this.DisposeComponents();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				base.Dispose(false);
			}
		}

		/// <summary>
		/// The position group, the show box and Remove work only while the list has at least one
		/// line.
		/// </summary>
		private void Enabling() {
			this.groupBoxPosition.Enabled = this.listBoxSpotExcludeAreas.Items.Count > 0;
			this.checkBoxShow.Enabled = this.groupBoxPosition.Enabled;
			this.buttonRemove.Enabled = this.groupBoxPosition.Enabled;
			this.EnablingOKApply();
		}

		/// <summary>
		/// With auto-apply checked, every edit that reaches here writes the whole dialog into Conf
		/// at once.
		/// </summary>
		private void EnablingOKApply() {
			this.buttonOK.Enabled = true;
			this.buttonApply.Enabled = true;
			if(this.checkBoxAutoApply.Checked) {
				this.EarnDialog();
			}
		}

		/// <summary>
		/// Setting SelectedIndex to 0 fires SelectedIndexChanged, which fills the spin boxes from
		/// the first line.
		/// </summary>
		private void FillDialog() {
			
			this.checkBoxShow.Checked = this.Conf.Measuring.DisplayOverVideo.ShowSpotExcludeAreas;
			this.listBoxSpotExcludeAreas.Items.Clear();
			{
				ConfigFile.Rect[] areas=this.Conf.Measuring.SpotExcludeAreas;
			    for(int i=0; i<areas.Length; i++) {
					ConfigFile.Rect rect=areas[i];
					this.listBoxSpotExcludeAreas.Items.Add(FormatSpotExcludeArea(rect));
				}
			}
			if(this.listBoxSpotExcludeAreas.Items.Count != 0) {
				this.listBoxSpotExcludeAreas.SelectedIndex = 0;
			}

			this.comboBoxRect.Items.Clear();
			for(int i=0; i<this.Conf.Measuring.Objects.Length; i++) {
				this.comboBoxRect.Items.Add(this.Conf.Measuring.Objects[i].Name ?? "");
			}

			this.checkBoxAutoApply.Checked = this.AutoApply;
		}


		/// <summary>
		/// Both arrays are resized to the list count, so removed lines drop out of Conf and the two
		/// arrays stay the same length.
		/// </summary>
		private void EarnDialog() {
			this.AutoApply = this.checkBoxAutoApply.Checked;
			this.Conf.Measuring.DisplayOverVideo.ShowSpotExcludeAreas = this.checkBoxShow.Checked;
			Array.Resize(ref this.Conf.Measuring.SpotExcludeAreas, this.listBoxSpotExcludeAreas.Items.Count);
			Array.Resize(ref this.Conf.Measuring.SpotExcludeAreasF, this.listBoxSpotExcludeAreas.Items.Count);
			for(int i=0; i<this.listBoxSpotExcludeAreas.Items.Count; i++) {
				this.Conf.Measuring.SpotExcludeAreas[i] = this.ParseSpotExcludeArea(i);
				// The companion array is derived from the pixel rectangle through
				// Program.ToRelative, using the effective IR resolution of index 0.
				this.Conf.Measuring.SpotExcludeAreasF[i] = Program.ToRelative(this.Conf.Measuring.SpotExcludeAreas[i], this.ImagerFG.get_EffectiveResolutionIR(0));
			}
			this.RaiseConfigChanged(this, new EventArgs());
		}


		/// <summary>
		/// The spin boxes take corners, not sizes: the rectangle (10,10,20,20) sets left 10, right
		/// 30, top 10, bottom 30.
		/// </summary>
		private void FillSpotExcludeArea(ConfigFile.Rect rect) {
			if(!this.LockFill) {
				this.LockEarn = true;
				{
					
					
					this.SetNumericUpDown(this.numericUpDownLeft, rect.X);
					this.SetNumericUpDown(this.numericUpDownRight, rect.Width + rect.X);
					this.SetNumericUpDown(this.numericUpDownTop, rect.Y);
					this.SetNumericUpDown(this.numericUpDownBottom, rect.Height + rect.Y);
					
					this.LockEarn = false;
				}
			}
		}

		private void FillSpotExcludeArea(int index) {
			FillSpotExcludeArea(ParseSpotExcludeArea(index));
		}

		/// <summary>
		/// Turns the four corners back into a rectangle and replaces the line at index. Reselecting
		/// that index fires SelectedIndexChanged, which LockFill turns into a no-op. A negative
		/// index, meaning no selection, does nothing.
		/// </summary>
		private void EarnSpotExcludeArea(int index) {
			if(!this.LockEarn && index >= 0) {
				this.LockFill = true;
				{
					ConfigFile.Rect rect=new ConfigFile.Rect();
					rect.X = Decimal.ToInt16(this.numericUpDownLeft.Value);
					int x1=Decimal.ToInt16(this.numericUpDownRight.Value);
					rect.Width = x1 - rect.X;
					rect.Y = Decimal.ToInt16(this.numericUpDownTop.Value);
					int y1=Decimal.ToInt16(this.numericUpDownBottom.Value);
					rect.Height = y1 - rect.Y;
					{
						this.listBoxSpotExcludeAreas.Items.RemoveAt(index);
						this.listBoxSpotExcludeAreas.Items.Insert(index, FormatSpotExcludeArea(rect));
						this.listBoxSpotExcludeAreas.SelectedIndex = index;
					}
				}
				
				this.LockFill = false;
			}
		}

		private void SpotExcludeAreaChanged() {
			if(this.listBoxSpotExcludeAreas.SelectedIndex != -1) {
				this.FillSpotExcludeArea(this.listBoxSpotExcludeAreas.SelectedIndex);
			}
		}

		
		/// <summary>
		/// Produces the text that ParseSpotExcludeArea reads, so the two must change together;
		/// (10,10,20,20) gives "(10x10) .. (30x30)".
		/// </summary>
		private string FormatSpotExcludeArea(ConfigFile.Rect rect) {
			return string.Format("({0}x{1}) .. ({2}x{3})", rect.X, rect.Y, rect.Width + rect.X, rect.Height + rect.Y);
		}

		/// <summary>
		/// Trace of "(10x10) .. (30x30)": after the leading "(" is dropped, X is 10; after "10x" is
		/// cut, Y is 10; removing ind+6 cuts "10" plus ") .. (" to leave "30x30)"; 30 minus X gives
		/// width 20, and height is found the same way. Each number must fit a ushort, or the parse
		/// throws.
		/// </summary>
		private ConfigFile.Rect ParseSpotExcludeArea(int index) {
			ConfigFile.Rect rect=new ConfigFile.Rect();
			string s=this.listBoxSpotExcludeAreas.Items[index].ToString();
			s = s.Remove(0, 1);
			int ind = s.IndexOf('x');
			rect.X = (int)ushort.Parse(s.Substring(0, ind));
			s = s.Remove(0, ind + 1);
			ind = s.IndexOf(')');
			rect.Y = (int)ushort.Parse(s.Substring(0, ind));
			s = s.Remove(0, ind + 6);
			ind = s.IndexOf('x');
			int width=(int)ushort.Parse(s.Substring(0, ind));
			rect.Width = width - rect.X;
			s = s.Remove(0, ind + 1);
			ind = s.IndexOf(')');
			int height=(int)ushort.Parse(s.Substring(0, ind));
			rect.Height = height - rect.Y;
			return rect;
		}

		/// <summary>
		/// The index argument is unused. A fixed rectangle is always appended at the end and
		/// selected, and that selection fills the spin boxes.
		/// </summary>
		private void AddSpotExcludeArea(int index) {
			ConfigFile.Rect rect=new ConfigFile.Rect(10, 10, 20, 20);
			this.listBoxSpotExcludeAreas.Items.Add(FormatSpotExcludeArea(rect));
			this.listBoxSpotExcludeAreas.SelectedIndex = this.listBoxSpotExcludeAreas.Items.Count - 1;
			this.Enabling();
		}

		/// <summary>
		/// The selection stays at the same position, clamped to the new last line. When the list
		/// becomes empty, Count-1 is -1, which clears the selection.
		/// </summary>
		private void RemoveSpotExcludeArea(int index) {
			this.listBoxSpotExcludeAreas.Items.RemoveAt(index);
			if(index < this.listBoxSpotExcludeAreas.Items.Count-1) {
				this.listBoxSpotExcludeAreas.SelectedIndex = index;
			}
			else {
				this.listBoxSpotExcludeAreas.SelectedIndex = this.listBoxSpotExcludeAreas.Items.Count-1;
			}
			this.Enabling();
		}

		/// <summary>
		/// MRect is read as a centre plus a size: X=50, Y=40, W=20, H=10 gives left 40, top 35,
		/// right 60, bottom 45. LockEarn is released before the bottom is set, so that last change
		/// writes the whole rectangle to the list line.
		/// </summary>
		private void GetSpotExcludeAreaRect(int index) {
			if(index >= 0 && index < this.Conf.Measuring.Objects.Length) {

				ConfigFile.Rect rect = this.Conf.Measuring.Objects[index].MRect;
				int left = rect.X-rect.Width/2;
				int top = rect.Y-rect.Height/2;
				this.LockEarn = true;
				this.SetNumericUpDown(this.numericUpDownLeft, left);
				this.SetNumericUpDown(this.numericUpDownTop, top);
				this.SetNumericUpDown(this.numericUpDownRight, this.Conf.Measuring.Objects[index].MRect.Width+left);
				this.LockEarn = false;
				this.SetNumericUpDown(this.numericUpDownBottom, this.Conf.Measuring.Objects[index].MRect.Height+top);
			}
		}


		#region WindowsForms
		private void DisposeComponents() { if (components!=null) components.Dispose();
		}
		
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DordeLio.FormOptionsSpotExcludeAreas));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.listBoxSpotExcludeAreas = new System.Windows.Forms.ListBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.groupBoxPosition = new System.Windows.Forms.GroupBox();
			this.comboBoxRect = new System.Windows.Forms.ComboBox();
			this.labelRect = new System.Windows.Forms.Label();
			this.numericUpDownRight = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownBottom = new System.Windows.Forms.NumericUpDown();
			this.labelRight = new System.Windows.Forms.Label();
			this.labelBottom = new System.Windows.Forms.Label();
			this.numericUpDownLeft = new System.Windows.Forms.NumericUpDown();
			this.labelTop = new System.Windows.Forms.Label();
			this.numericUpDownTop = new System.Windows.Forms.NumericUpDown();
			this.labelLeft = new System.Windows.Forms.Label();
			this.buttonApply = new System.Windows.Forms.Button();
			this.labelExclude = new System.Windows.Forms.Label();
			this.checkBoxShow = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoApply = new System.Windows.Forms.CheckBox();
			this.groupBoxPosition.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// listBoxSpotExcludeAreas
			// 
			this.listBoxSpotExcludeAreas.FormattingEnabled = true;
			resources.ApplyResources(this.listBoxSpotExcludeAreas, "listBoxSpotExcludeAreas");
			this.listBoxSpotExcludeAreas.Name = "listBoxSpotExcludeAreas";
			this.listBoxSpotExcludeAreas.SelectedIndexChanged += new System.EventHandler(this.listBoxSpotExcludeAreas_SelectedIndexChanged);
			// 
			// buttonAdd
			// 
			resources.ApplyResources(this.buttonAdd, "buttonAdd");
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonRemove
			// 
			resources.ApplyResources(this.buttonRemove, "buttonRemove");
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// groupBoxPosition
			// 
			this.groupBoxPosition.Controls.Add(this.comboBoxRect);
			this.groupBoxPosition.Controls.Add(this.labelRect);
			this.groupBoxPosition.Controls.Add(this.numericUpDownRight);
			this.groupBoxPosition.Controls.Add(this.numericUpDownBottom);
			this.groupBoxPosition.Controls.Add(this.labelRight);
			this.groupBoxPosition.Controls.Add(this.labelBottom);
			this.groupBoxPosition.Controls.Add(this.numericUpDownLeft);
			this.groupBoxPosition.Controls.Add(this.labelTop);
			this.groupBoxPosition.Controls.Add(this.numericUpDownTop);
			this.groupBoxPosition.Controls.Add(this.labelLeft);

			resources.ApplyResources(this.groupBoxPosition, "groupBoxPosition");
			this.groupBoxPosition.Name = "groupBoxPosition";
			this.groupBoxPosition.TabStop = false;
			// 
			// comboBoxRect
			// 
			this.comboBoxRect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRect.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxRect, "comboBoxRect");
			this.comboBoxRect.Name = "comboBoxRect";
			this.comboBoxRect.SelectedIndexChanged += new System.EventHandler(this.comboBoxRect_SelectedIndexChanged);
			// 
			// labelRect
			// 
			resources.ApplyResources(this.labelRect, "labelRect");
			this.labelRect.Name = "labelRect";
			// 
			// numericUpDownRight
			// 
			resources.ApplyResources(this.numericUpDownRight, "numericUpDownRight");
			this.numericUpDownRight.Minimum = new decimal(new int[] {
             1,
             0,
             0,
             0});
			this.numericUpDownRight.Name = "numericUpDownRight";
			this.numericUpDownRight.Value = new decimal(new int[] {
             1,
             0,
             0,
             0});
			this.numericUpDownRight.ValueChanged += new System.EventHandler(this.numericUpDownRight_ValueChanged);
			// 
			// numericUpDownBottom
			// 
			resources.ApplyResources(this.numericUpDownBottom, "numericUpDownBottom");
			this.numericUpDownBottom.Minimum = new decimal(new int[] {
             1,
             0,
             0,
             0});
			this.numericUpDownBottom.Name = "numericUpDownBottom";
			this.numericUpDownBottom.Value = new decimal(new int[] {
             1,
             0,
             0,
             0});
			this.numericUpDownBottom.ValueChanged += new System.EventHandler(this.numericUpDownBottom_ValueChanged);
			// 
			// labelRight
			// 
			resources.ApplyResources(this.labelRight, "labelRight");
			this.labelRight.Name = "labelRight";
			// 
			// labelBottom
			// 
			resources.ApplyResources(this.labelBottom, "labelBottom");
			this.labelBottom.Name = "labelBottom";
			// 
			// numericUpDownLeft
			// 
			resources.ApplyResources(this.numericUpDownLeft, "numericUpDownLeft");
			this.numericUpDownLeft.Name = "numericUpDownLeft";
			this.numericUpDownLeft.ValueChanged += new System.EventHandler(this.numericUpDownLeft_ValueChanged);
			// 
			// labelTop
			// 
			resources.ApplyResources(this.labelTop, "labelTop");
			this.labelTop.Name = "labelTop";
			// 
			// numericUpDownTop
			// 
			resources.ApplyResources(this.numericUpDownTop, "numericUpDownTop");
			this.numericUpDownTop.Name = "numericUpDownTop";
			this.numericUpDownTop.ValueChanged += new System.EventHandler(this.numericUpDownTop_ValueChanged);
			// 
			// labelLeft
			// 
			resources.ApplyResources(this.labelLeft, "labelLeft");
			this.labelLeft.Name = "labelLeft";
			// 
			// buttonApply
			// 
			resources.ApplyResources(this.buttonApply, "buttonApply");
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// labelExclude
			// 
			resources.ApplyResources(this.labelExclude, "labelExclude");
			this.labelExclude.Name = "labelExclude";
			// 
			// checkBoxShow
			// 
			resources.ApplyResources(this.checkBoxShow, "checkBoxShow");
			this.checkBoxShow.Name = "checkBoxShow";
			this.checkBoxShow.UseVisualStyleBackColor = true;
			this.checkBoxShow.CheckedChanged += new System.EventHandler(this.checkBoxShow_CheckedChanged);
			// 
			// checkBoxAutoApply
			// 
			resources.ApplyResources(this.checkBoxAutoApply, "checkBoxAutoApply");
			this.checkBoxAutoApply.Name = "checkBoxAutoApply";
			this.checkBoxAutoApply.UseVisualStyleBackColor = true;
			// 
			// FormOptionsSpotExcludeAreas
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBoxAutoApply);
			this.Controls.Add(this.checkBoxShow);
			this.Controls.Add(this.labelExclude);
			this.Controls.Add(this.listBoxSpotExcludeAreas);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.groupBoxPosition);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOptionsSpotExcludeAreas";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.FormOptionsSpotExcludeAreas_Shown);
			this.groupBoxPosition.ResumeLayout(false);
			this.groupBoxPosition.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// The dialog is loaded from Conf when the form is shown, not when it is built.
		/// </summary>
		private void FormOptionsSpotExcludeAreas_Shown(object sender, System.EventArgs e) {
			this.FillDialog();
		}

		/// <summary>
		/// buttonOK carries DialogResult.OK, so the form closes after the config is written; Apply
		/// writes without closing.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e) {
			this.EarnDialog();
		}

		private void buttonApply_Click(object sender, System.EventArgs e) {
			this.EarnDialog();
		}

		private void listBoxSpotExcludeAreas_SelectedIndexChanged(object sender, System.EventArgs e) {
			this.SpotExcludeAreaChanged();
		}

		private void numericUpDown_ValueChanged(object sender, System.EventArgs e) {
			this.EarnSpotExcludeArea(this.listBoxSpotExcludeAreas.SelectedIndex);
			// After a manual edit, the combo box no longer shows the object that was copied in.
			this.comboBoxRect.Text = "";
			this.Enabling();
		}

		private void buttonAdd_Click(object sender, System.EventArgs e) {
			this.AddSpotExcludeArea(this.listBoxSpotExcludeAreas.SelectedIndex);
		}

		private void buttonRemove_Click(object sender, System.EventArgs e) {
			this.RemoveSpotExcludeArea(this.listBoxSpotExcludeAreas.SelectedIndex);
		}

		/// <summary>
		/// The explicit Earn call covers the case where the bottom value did not change, so no
		/// ValueChanged fired for it.
		/// </summary>
		private void comboBoxRect_SelectedIndexChanged(object sender, System.EventArgs e) {
			this.GetSpotExcludeAreaRect(this.comboBoxRect.SelectedIndex);
			this.EarnSpotExcludeArea(this.listBoxSpotExcludeAreas.SelectedIndex);
			this.Enabling();
		}

		private void checkBoxShow_CheckedChanged(object sender, System.EventArgs e) {
			this.Enabling();
		}

		/// <summary>
		/// Pushes right to left+1 when left reaches it: moving left to 30 while right is 30 makes
		/// right 31.
		/// </summary>
		private void numericUpDownLeft_ValueChanged(object sender, System.EventArgs e) {
			if(this.numericUpDownRight.Value <= this.numericUpDownLeft.Value) {
				this.SetNumericUpDown(this.numericUpDownRight,
					(decimal)(this.numericUpDownLeft.Value + (decimal)(1)));
			}
			this.numericUpDown_ValueChanged(sender, e);
		}

		/// <summary>
		/// Pulls left down to right-1 when right falls to it, keeping the width at least 1.
		/// </summary>
		private void numericUpDownRight_ValueChanged(object sender, System.EventArgs e) {
			if(this.numericUpDownLeft.Value >= this.numericUpDownRight.Value) {
				this.SetNumericUpDown(this.numericUpDownLeft,
					(decimal)(this.numericUpDownRight.Value - (decimal)(1)));
			}
			this.numericUpDown_ValueChanged(sender, e);
		}

		/// <summary>
		/// Same rule as for left and right: bottom is pushed to top+1.
		/// </summary>
		private void numericUpDownTop_ValueChanged(object sender, System.EventArgs e) {
			if(this.numericUpDownBottom.Value <= this.numericUpDownTop.Value) {
				this.SetNumericUpDown(
					this.numericUpDownBottom, 
					(decimal)(this.numericUpDownTop.Value + (decimal)(1)));
			}
			this.numericUpDown_ValueChanged(sender, e);
		}

		/// <summary>
		/// Top is pulled to bottom-1, keeping the height at least 1.
		/// </summary>
		private void numericUpDownBottom_ValueChanged(object sender, System.EventArgs e) {
			if(this.numericUpDownTop.Value >= this.numericUpDownBottom.Value) {
				this.SetNumericUpDown(this.numericUpDownTop,
					(decimal)(this.numericUpDownBottom.Value - (decimal)(1)));
			}
			this.numericUpDown_ValueChanged(sender, e);
		}

		#endregion
		#endregion

	}

}
