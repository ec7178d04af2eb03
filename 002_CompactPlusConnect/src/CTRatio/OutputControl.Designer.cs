namespace CompactPlusConnect.CTRatio
{
    partial class OutputControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputControl));
            this.ModeComboBox = new System.Windows.Forms.ComboBox();
            this.ModeLabel = new System.Windows.Forms.Label();
            this.alarmOutputControl = new AlarmOutputControl();
            this.analogOutputControl = new AnalogOutputControl();
            this.SuspendLayout();
            // 
            // ModeComboBox
            // 
            this.ModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.ModeComboBox, "ModeComboBox");
            this.ModeComboBox.Name = "ModeComboBox";
            this.ModeComboBox.SelectedIndexChanged += new System.EventHandler(this.ModeComboBox_SelectedIndexChanged);
            // 
            // ModeLabel
            // 
            resources.ApplyResources(this.ModeLabel, "ModeLabel");
            this.ModeLabel.Name = "ModeLabel";
            // 
            // alarmOutputControl
            // 
            resources.ApplyResources(this.alarmOutputControl, "alarmOutputControl");
            this.alarmOutputControl.Name = "alarmOutputControl";
            this.alarmOutputControl.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // analogOutputControl
            // 
            resources.ApplyResources(this.analogOutputControl, "analogOutputControl");
            this.analogOutputControl.Name = "analogOutputControl";
            this.analogOutputControl.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // OutputControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ModeComboBox);
            this.Controls.Add(this.alarmOutputControl);
            this.Controls.Add(this.ModeLabel);
            this.Controls.Add(this.analogOutputControl);
            this.Name = "OutputControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private AnalogOutputControl analogOutputControl;
        private System.Windows.Forms.ComboBox ModeComboBox;
        private System.Windows.Forms.Label ModeLabel;
        private AlarmOutputControl alarmOutputControl;
    }
}
