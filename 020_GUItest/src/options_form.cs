/*
 * Edits a caller-owned unmanaged Options block through a settings window, staging every change in
 * a private unmanaged copy. The constructor copies the caller's block byte by byte into that copy
 * and loads four numeric controls from the caller's block. Each control's ValueChanged handler
 * writes only into the copy. OK copies the copy back over the caller's block and fills the main
 * window's labels from it. Cancel copies the caller's block back over the copy and resets the
 * controls. Both hide the form rather than close it, so the same instance and its copy carry over
 * between showings.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace GUI_test
{
    public class options_form : Form
    {

        /// <summary>
        /// The caller's block: overwritten only by the OK path, and read back on Cancel to undo
        /// edits.
        /// </summary>
        unsafe Options* option;
        Display_Labels d_labels;

        public unsafe options_form(Options* p_option, Display_Labels d_labels)
        {

            InitializeComponent();
            unsafe
            {
                this.option = p_option;
                // The copy must exist before the control values are set below, because setting a
                // Value raises ValueChanged, whose handler writes through local_option.
                local_option = (Options*)Marshal.AllocHGlobal(sizeof(Options));
                // Copying sizeof(Options) raw bytes duplicates every field, so OK and Cancel can
                // swap whole blocks at once.
                for (int i = 0; i < sizeof(Options); i++)
                {
                    ((byte*)(local_option))[i] = ((byte*)p_option)[i];
                }
                this.d_labels = d_labels;

                // Each value must lie within the control's Minimum and Maximum from
                // InitializeComponent (frequency 0.0001 to 20, periods 2 to 1000000, duty cycle
                // and distance from 0 up to 1 and 10), or the Value setter throws.
                FrequencyNumericUpDown.Value = (decimal)option->frequency;
                PeriodsNumericUpDown.Value = (decimal)option->periods;
                dutycycleUpDown.Value = (decimal)option->dutyCycle;
                DistanceNumericUpDown.Value = (decimal)option->distance;
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void Ok_option_button_Click(object sender, EventArgs e)
        {
            string name = "";
            unsafe
            {
                // Commit step: edits reach the caller's block only here, before the labels are
                // read from it.
                for (int i = 0; i < sizeof(Options); i++)
                {
                    ((byte*)option)[i] = ((byte*)local_option)[i];
                }
            }
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMain));
            unsafe
            {
                // The string constructor reads chars from fileName up to the first null char, and
                // the result goes on the date label.
                name = new string((char*)option->fileName);
                d_labels.pFrequencyLabel.Text = "Frequency :  " + Convert.ToString(option->frequency) + " Hz";
                d_labels.pPeriodsLabel.Text = "No. of Periods :  " + Convert.ToString(option->periods);
                d_labels.pIntensityLabel.Text = "Intensity :  " + Convert.ToString(option->amplitude) + "/5";
                d_labels.pEmissivityLabel.Text = "Emissivity :  " + Convert.ToString(option->emissivity);
                d_labels.pDistanceLabel.Text = "Distance to Sample :  " + Convert.ToString(option->distance) + " m";
                d_labels.pDutycycleLabel.Text = "Dutycycle :  " + Convert.ToString(option->dutyCycle);
                d_labels.pDateLabel.Text = name;
            }
            // Hiding keeps the form and local_option alive for the next showing.
            Visible = false;
        }

        /// <summary>
        /// Shows the settings of the shared block on the main window's labels, as OK does; used when
        /// the block was loaded from a measurement file.
        /// </summary>
        public void ApplyOptions()
        {
            // Runs the whole OK path, so the staged copy is written over the caller's block before
            // the labels are filled.
            Ok_option_button_Click(this, EventArgs.Empty);
        }

        private void Cancel_option_button_Click(object sender, EventArgs e)
        {
            unsafe
            {
                // Restore the copy from the caller's block first; the control resets below then
                // raise ValueChanged, which writes the same values back into the copy.
                for (int i = 0; i < sizeof(Options); i++)
                {
                    ((byte*)(local_option))[i] = ((byte*)option)[i];
                }
                FrequencyNumericUpDown.Value = (decimal)option->frequency;
                PeriodsNumericUpDown.Value = (decimal)option->periods;
                dutycycleUpDown.Value = (decimal)option->dutyCycle;
                DistanceNumericUpDown.Value = (decimal)option->distance;
            }
            Visible = false;
        }

        /// <summary>
        /// Decimal constants are (lo, mid, hi, flags), with the scale in bits 16 to 23 of flags:
        /// {5,0,0,131072} has scale 2, giving 0.05, and {1,0,0,262144} gives 0.0001. Each
        /// ValueChanged handler is attached after its control's initial Value is set, so none runs
        /// while local_option is still null.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(options_form));
            Settings_box = new GroupBox();
            FrequencyNumericUpDown = new NumericUpDown();
            PeriodsNumericUpDown = new NumericUpDown();
            PeriodsLabel = new Label();
            FrequencyLabel = new Label();
            Ok_option_button = new Button();
            Cancel_option_button = new Button();
            Distance_label = new Label();
            groupBox2 = new GroupBox();
            dutycycleUpDown = new NumericUpDown();
            dutycyclelabel = new Label();
            DistanceNumericUpDown = new NumericUpDown();
            Settings_box.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(FrequencyNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PeriodsNumericUpDown)).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dutycycleUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(DistanceNumericUpDown)).BeginInit();
            SuspendLayout();
            // 
            // Settings_box
            // 
            Settings_box.AutoSize = true;
            Settings_box.Controls.Add(FrequencyNumericUpDown);
            Settings_box.Controls.Add(PeriodsNumericUpDown);
            Settings_box.Controls.Add(PeriodsLabel);
            Settings_box.Controls.Add(FrequencyLabel);
            Settings_box.Location = new Point(12, 12);
            Settings_box.Name = "Settings_box";
            Settings_box.Size = new Size(230, 92);
            Settings_box.TabIndex = 27;
            Settings_box.TabStop = false;
            Settings_box.Text = "LockIn Settings";
            // 
            // FrequencyNumericUpDown
            // 
            FrequencyNumericUpDown.DecimalPlaces = 4;
            FrequencyNumericUpDown.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            FrequencyNumericUpDown.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            FrequencyNumericUpDown.Location = new Point(124, 23);
            FrequencyNumericUpDown.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            FrequencyNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 262144 });
            FrequencyNumericUpDown.Name = "FrequencyNumericUpDown";
            FrequencyNumericUpDown.Size = new Size(100, 22);
            FrequencyNumericUpDown.TabIndex = 35;
            FrequencyNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            FrequencyNumericUpDown.ValueChanged += new EventHandler(FrequencyNumericUpDown_ValueChanged);
            // 
            // PeriodsNumericUpDown
            // 
            PeriodsNumericUpDown.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            PeriodsNumericUpDown.Location = new Point(124, 51);
            PeriodsNumericUpDown.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            PeriodsNumericUpDown.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            PeriodsNumericUpDown.Name = "PeriodsNumericUpDown";
            PeriodsNumericUpDown.Size = new Size(100, 22);
            PeriodsNumericUpDown.TabIndex = 35;
            PeriodsNumericUpDown.Value = new decimal(new int[] { 10, 0, 0, 0 });
            PeriodsNumericUpDown.ValueChanged += new EventHandler(PeriodsNumericUpDown_ValueChanged);
            // 
            // PeriodsLabel
            // 
            PeriodsLabel.AutoSize = true;
            PeriodsLabel.ForeColor = SystemColors.ControlText;
            PeriodsLabel.Location = new Point(6, 55);
            PeriodsLabel.Name = "PeriodsLabel";
            PeriodsLabel.Size = new Size(74, 13);
            PeriodsLabel.TabIndex = 6;
            PeriodsLabel.Text = "No. of Periods";
            // 
            // FrequencyLabel
            // 
            FrequencyLabel.AutoSize = true;
            FrequencyLabel.Location = new Point(7, 27);
            FrequencyLabel.Name = "FrequencyLabel";
            FrequencyLabel.Size = new Size(79, 13);
            FrequencyLabel.TabIndex = 4;
            FrequencyLabel.Text = "Frequency (Hz)";
            // 
            // Ok_option_button
            // 
            Ok_option_button.Location = new Point(12, 202);
            Ok_option_button.Name = "Ok_option_button";
            Ok_option_button.Size = new Size(75, 23);
            Ok_option_button.TabIndex = 28;
            Ok_option_button.Text = "Ok";
            Ok_option_button.UseVisualStyleBackColor = true;
            Ok_option_button.Click += new EventHandler(Ok_option_button_Click);
            // 
            // Cancel_option_button
            // 
            Cancel_option_button.Location = new Point(167, 202);
            Cancel_option_button.Name = "Cancel_option_button";
            Cancel_option_button.Size = new Size(75, 23);
            Cancel_option_button.TabIndex = 29;
            Cancel_option_button.Text = "Cancel";
            Cancel_option_button.UseVisualStyleBackColor = true;
            Cancel_option_button.Click += new EventHandler(Cancel_option_button_Click);
            // 
            // Distance_label
            // 
            Distance_label.AutoSize = true;
            Distance_label.Location = new Point(7, 51);
            Distance_label.Name = "Distance_label";
            Distance_label.Size = new Size(66, 13);
            Distance_label.TabIndex = 33;
            Distance_label.Text = "Distance (m)";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(dutycycleUpDown);
            groupBox2.Controls.Add(dutycyclelabel);
            groupBox2.Controls.Add(DistanceNumericUpDown);
            groupBox2.Controls.Add(Distance_label);
            groupBox2.Location = new Point(12, 110);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(230, 86);
            groupBox2.TabIndex = 34;
            groupBox2.TabStop = false;
            groupBox2.Text = "Measurement Settings";
            // 
            // dutycycleUpDown
            // 
            dutycycleUpDown.DecimalPlaces = 2;
            dutycycleUpDown.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dutycycleUpDown.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            dutycycleUpDown.Location = new Point(124, 19);
            dutycycleUpDown.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            dutycycleUpDown.Name = "dutycycleUpDown";
            dutycycleUpDown.Size = new Size(100, 22);
            dutycycleUpDown.TabIndex = 39;
            dutycycleUpDown.Value = new decimal(new int[] { 5, 0, 0, 65536 });
            dutycycleUpDown.ValueChanged += new EventHandler(dutycycleUpDown_ValueChanged);
            // 
            // dutycyclelabel
            // 
            dutycyclelabel.AutoSize = true;
            dutycyclelabel.Location = new Point(7, 23);
            dutycyclelabel.Name = "dutycyclelabel";
            dutycyclelabel.Size = new Size(78, 13);
            dutycyclelabel.TabIndex = 38;
            dutycyclelabel.Text = "Dutycycle (0-1)";
            // 
            // DistanceNumericUpDown
            // 
            DistanceNumericUpDown.DecimalPlaces = 2;
            DistanceNumericUpDown.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            DistanceNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            DistanceNumericUpDown.Location = new Point(124, 47);
            DistanceNumericUpDown.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            DistanceNumericUpDown.Name = "DistanceNumericUpDown";
            DistanceNumericUpDown.Size = new Size(100, 22);
            DistanceNumericUpDown.TabIndex = 37;
            DistanceNumericUpDown.Value = new decimal(new int[] { 32, 0, 0, 131072 });
            DistanceNumericUpDown.ValueChanged += new EventHandler(DistanceNumericUpDown_ValueChanged);
            // 
            // options_form
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(254, 236);
            ControlBox = false;
            Controls.Add(groupBox2);
            Controls.Add(Cancel_option_button);
            Controls.Add(Ok_option_button);
            Controls.Add(Settings_box);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "options_form";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Settings";
            TopMost = true;
            Settings_box.ResumeLayout(false);
            Settings_box.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(FrequencyNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PeriodsNumericUpDown)).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dutycycleUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(DistanceNumericUpDown)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        Label IntensityLabel;

        GroupBox Settings_box;
        Label PeriodsLabel;
        Label FrequencyLabel;
        Button Ok_option_button;
        Label Distance_label;
        GroupBox groupBox2;

        NumericUpDown FrequencyNumericUpDown;
        NumericUpDown IntensityNumericUpDown;

        /// <summary>
        /// The conversion result goes only into the staged copy; the caller's block is untouched
        /// until OK.
        /// </summary>
        private void PeriodsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            unsafe
            {
                try
                {
                    decimal num = PeriodsNumericUpDown.Value;
                    local_option->periods = Convert.ToInt32(num);
                }
                catch (System.FormatException)
                {

                }
            }
        }

        private void FrequencyNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            unsafe
            {
                try
                {
                    decimal num = FrequencyNumericUpDown.Value;
                    local_option->frequency = Convert.ToDouble(num);
                }
                catch (System.FormatException)
                {

                }
            }
        }

        private void IntensityNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            unsafe
            {
                try
                {
                    decimal num = IntensityNumericUpDown.Value;
                    local_option->amplitude = Convert.ToDouble(num);
                }
                catch (System.FormatException)
                {

                }
            }
        }

        NumericUpDown PeriodsNumericUpDown;

        // This event handler updates the options when the dis NumericUpDown value is changed
        private void DistanceNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            unsafe
            {
                try
                {
                    decimal num = DistanceNumericUpDown.Value;
                    local_option->distance = Convert.ToDouble(num);
                }
                catch (System.FormatException)
                {

                }
            }


        }
        /// <summary>
        /// Unmanaged staging block from AllocHGlobal, sizeof(Options) bytes, that receives every
        /// handler's write.
        /// </summary>
        unsafe Options* local_option;
        NumericUpDown DistanceNumericUpDown;
        NumericUpDown dutycycleUpDown;
        Label dutycyclelabel;
        Button Cancel_option_button;
        private System.ComponentModel.IContainer components = null;

        //dutycycle
        private void dutycycleUpDown_ValueChanged(object sender, EventArgs e)
        {
            unsafe
            {
                try
                {
                    // The control steps by 0.05 between 0 and 1; the decimal is stored as a double
                    // in the copy.
                    decimal num = dutycycleUpDown.Value;
                    local_option->dutyCycle = Convert.ToDouble(num);
                }
                catch (System.FormatException)
                {

                }
            }
        }
    }

}
