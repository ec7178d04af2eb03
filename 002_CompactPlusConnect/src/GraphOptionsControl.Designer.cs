namespace CompactPlusConnect
{
    partial class GraphOptionsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphOptionsControl));
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.ColorButton = new System.Windows.Forms.Button();
            this.NameLabel = new System.Windows.Forms.Label();
            this.DisplayCheckbox = new System.Windows.Forms.CheckBox();
            this.DiagramCheckbox = new System.Windows.Forms.CheckBox();
            this.LineWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.YAxisComboBox = new System.Windows.Forms.ComboBox();
            this.autoRangeCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.LineWidthNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // ColorButton
            // 
            resources.ApplyResources(this.ColorButton, "ColorButton");
            this.ColorButton.Name = "ColorButton";
            this.ColorButton.UseVisualStyleBackColor = true;
            this.ColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // NameLabel
            // 
            resources.ApplyResources(this.NameLabel, "NameLabel");
            this.NameLabel.Name = "NameLabel";
            // 
            // DisplayCheckbox
            // 
            resources.ApplyResources(this.DisplayCheckbox, "DisplayCheckbox");
            this.DisplayCheckbox.Name = "DisplayCheckbox";
            this.DisplayCheckbox.UseVisualStyleBackColor = true;
            this.DisplayCheckbox.CheckedChanged += new System.EventHandler(this.DisplayCheckbox_CheckedChanged);
            // 
            // DiagramCheckbox
            // 
            resources.ApplyResources(this.DiagramCheckbox, "DiagramCheckbox");
            this.DiagramCheckbox.Name = "DiagramCheckbox";
            this.DiagramCheckbox.UseVisualStyleBackColor = true;
            this.DiagramCheckbox.CheckedChanged += new System.EventHandler(this.DiagramCheckbox_CheckedChanged);
            // 
            // LineWidthNumericUpDown
            // 
            resources.ApplyResources(this.LineWidthNumericUpDown, "LineWidthNumericUpDown");
            this.LineWidthNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LineWidthNumericUpDown.Name = "LineWidthNumericUpDown";
            this.LineWidthNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.LineWidthNumericUpDown.ValueChanged += new System.EventHandler(this.LineWidthNumericUpDown_ValueChanged);
            // 
            // YAxisComboBox
            // 
            this.YAxisComboBox.FormattingEnabled = true;
            this.YAxisComboBox.Items.AddRange(new object[] {
            resources.GetString("YAxisComboBox.Items"),
            resources.GetString("YAxisComboBox.Items1")});
            resources.ApplyResources(this.YAxisComboBox, "YAxisComboBox");
            this.YAxisComboBox.Name = "YAxisComboBox";
            this.YAxisComboBox.SelectedIndexChanged += new System.EventHandler(this.YAxisComboBox_SelectedIndexChanged);
            // 
            // autoRangeCheckBox
            // 
            resources.ApplyResources(this.autoRangeCheckBox, "autoRangeCheckBox");
            this.autoRangeCheckBox.Name = "autoRangeCheckBox";
            this.autoRangeCheckBox.UseVisualStyleBackColor = true;
            this.autoRangeCheckBox.CheckedChanged += new System.EventHandler(this.autoRangeCheckBox_CheckedChanged);
            // 
            // GraphOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.autoRangeCheckBox);
            this.Controls.Add(this.YAxisComboBox);
            this.Controls.Add(this.LineWidthNumericUpDown);
            this.Controls.Add(this.DiagramCheckbox);
            this.Controls.Add(this.DisplayCheckbox);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.ColorButton);
            this.Name = "GraphOptionsControl";
            ((System.ComponentModel.ISupportInitialize)(this.LineWidthNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button ColorButton;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.CheckBox DisplayCheckbox;
        private System.Windows.Forms.CheckBox DiagramCheckbox;
        private System.Windows.Forms.NumericUpDown LineWidthNumericUpDown;
        private System.Windows.Forms.ComboBox YAxisComboBox;
        private System.Windows.Forms.CheckBox autoRangeCheckBox;
    }
}
