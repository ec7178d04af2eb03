/*
 * A fixed-size dialog for editing a two-axis skew through two numeric boxes, each bounded to
 * -45..45 by its designer settings. The Skew setter pushes a point into the boxes, clamping each
 * axis, and sets Locked meanwhile so those writes neither overwrite the stored point nor raise
 * OnValueChanged. User edits reach numericUpDownSkew_ValueChanged, which copies both boxes back
 * into skew and forwards the event. Write and Cancel close the dialog with OK or Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DordeLio
{
	public class FormAdjustSkew : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupSkew;
		private System.Windows.Forms.Button buttonWriteToCali;
		private System.Windows.Forms.NumericUpDown numericUpDownSkewY;
		private System.Windows.Forms.NumericUpDown numericUpDownSkewX;
		private System.Windows.Forms.Label labelSkewY;
		private System.Windows.Forms.Label labelSkewX;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Current skew; after a Skew assignment it can hold axes beyond ±45, since only the boxes
		/// are clamped (setting X = 60 shows 45 but keeps 60).
		/// </summary>
		private PointF skew;
		/// <summary>
		/// True only while the Skew setter is writing the boxes.
		/// </summary>
		private bool Locked;
		/// <summary>
		/// Raised only for changes made in the boxes, with the changed box as sender.
		/// </summary>
		public event EventHandler OnValueChanged;

		public FormAdjustSkew()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.skew = new PointF(0,0);
			Locked = false;
		}

		#region PublicProperty
		public PointF Skew
		{
			get 
			{
				return skew;
			}
			set 
			{
				// Assigning an equal point writes nothing to the boxes.
				if (skew != value)
				{
					this.skew = value;
					// Each box write fires ValueChanged; unlocked, the handler would read Y before
					// it is updated and store a new-X, old-Y pair.
					Locked = true;
					// NumericUpDown rejects values outside Minimum..Maximum, so out-of-range axes
					// are pinned to the nearer bound before assignment.
					if ((this.skew.X <= 45) && (this.skew.X >= -45))
					{
						numericUpDownSkewX.Value = (decimal)this.skew.X;
					}
					else
					{
						if (this.skew.X > 45)
							numericUpDownSkewX.Value = (decimal)45;
						else
							numericUpDownSkewX.Value = (decimal)-45;
					}

					if ((this.skew.Y <= 45) && (this.skew.Y >= -45))
					{
						numericUpDownSkewY.Value = (decimal)this.skew.Y;
					}
					else
					{
						if (this.skew.Y > 45)
							numericUpDownSkewY.Value = (decimal)45;
						else
							numericUpDownSkewY.Value = (decimal)-45;
					}
					Locked = false;
				}
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
			else
			{
				base.Dispose( disposing );

			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupSkew = new System.Windows.Forms.GroupBox();
			this.numericUpDownSkewY = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownSkewX = new System.Windows.Forms.NumericUpDown();
			this.labelSkewY = new System.Windows.Forms.Label();
			this.labelSkewX = new System.Windows.Forms.Label();
			this.buttonWriteToCali = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupSkew.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkewY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkewX)).BeginInit();
			this.SuspendLayout();
			// 
			// groupSkew
			// 
			this.groupSkew.Controls.Add(this.numericUpDownSkewY);
			this.groupSkew.Controls.Add(this.numericUpDownSkewX);
			this.groupSkew.Controls.Add(this.labelSkewY);
			this.groupSkew.Controls.Add(this.labelSkewX);
			this.groupSkew.Location = new System.Drawing.Point(12, 12);
			this.groupSkew.Name = "groupSkew";
			this.groupSkew.Size = new System.Drawing.Size(203, 79);
			this.groupSkew.TabIndex = 1;
			this.groupSkew.TabStop = false;
			this.groupSkew.Text = "skew IR/Visible";
			// 
			// numericUpDownSkewY
			// 
			this.numericUpDownSkewY.DecimalPlaces = 2;
			this.numericUpDownSkewY.Increment = new decimal(new int[] {
					1,
					0,
					0,
					131072});
			this.numericUpDownSkewY.Location = new System.Drawing.Point(37, 44);
			this.numericUpDownSkewY.Maximum = new decimal(new int[] {
					45,
					0,
					0,
					0});
			this.numericUpDownSkewY.Minimum = new decimal(new int[] {
					45,
					0,
					0,
					-2147483648});
			this.numericUpDownSkewY.Name = "numericUpDownSkewY";
			this.numericUpDownSkewY.Size = new System.Drawing.Size(52, 20);
			this.numericUpDownSkewY.TabIndex = 1;
			this.numericUpDownSkewY.ValueChanged += new System.EventHandler(this.numericUpDownSkew_ValueChanged);
			// 
			// numericUpDownSkewX
			// 
			this.numericUpDownSkewX.DecimalPlaces = 2;
			this.numericUpDownSkewX.Increment = new decimal(new int[] {
					1,
					0,
					0,
					131072});
			this.numericUpDownSkewX.Location = new System.Drawing.Point(37, 18);
			this.numericUpDownSkewX.Maximum = new decimal(new int[] {
					45,
					0,
					0,
					0});
			this.numericUpDownSkewX.Minimum = new decimal(new int[] {
					45,
					0,
					0,
					-2147483648});
			this.numericUpDownSkewX.Name = "numericUpDownSkewX";
			this.numericUpDownSkewX.Size = new System.Drawing.Size(52, 20);
			this.numericUpDownSkewX.TabIndex = 1;
			this.numericUpDownSkewX.ValueChanged += new System.EventHandler(this.numericUpDownSkew_ValueChanged);
			// 
			// labelSkewY
			// 
			this.labelSkewY.AutoSize = true;
			this.labelSkewY.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelSkewY.Location = new System.Drawing.Point(16, 46);
			this.labelSkewY.Name = "labelSkewY";
			this.labelSkewY.Size = new System.Drawing.Size(15, 13);
			this.labelSkewY.TabIndex = 0;
			this.labelSkewY.Text = "y:";
			// 
			// labelSkewX
			// 
			this.labelSkewX.AutoSize = true;
			this.labelSkewX.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelSkewX.Location = new System.Drawing.Point(16, 20);
			this.labelSkewX.Name = "labelSkewX";
			this.labelSkewX.Size = new System.Drawing.Size(15, 13);
			this.labelSkewX.TabIndex = 0;
			this.labelSkewX.Text = "x:";
			// 
			// buttonWriteToCali
			// 
			this.buttonWriteToCali.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonWriteToCali.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonWriteToCali.Location = new System.Drawing.Point(22, 97);
			this.buttonWriteToCali.Name = "buttonWriteToCali";
			this.buttonWriteToCali.Size = new System.Drawing.Size(88, 25);
			this.buttonWriteToCali.TabIndex = 2;
			this.buttonWriteToCali.Text = "Write";
			this.buttonWriteToCali.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(116, 97);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 25);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// FormAdjustSkew
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(227, 135);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupSkew);
			this.Controls.Add(this.buttonWriteToCali);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAdjustSkew";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Adjust skew";
			this.groupSkew.ResumeLayout(false);
			this.groupSkew.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkewY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkewX)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Events
		private void numericUpDownSkew_ValueChanged(object sender, System.EventArgs e)
		{
			if (!Locked)
			{
				// The handler is shared by both boxes, so both axes are reread whichever one
				// changed.
				this.skew.X = (float)numericUpDownSkewX.Value;
				this.skew.Y = (float)numericUpDownSkewY.Value;
				if (OnValueChanged != null)
					OnValueChanged(sender, e);
			}
		}
		#endregion Events
	}
}
