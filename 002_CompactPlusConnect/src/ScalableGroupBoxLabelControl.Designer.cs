namespace CompactPlusConnect
{
    partial class ScalableGroupBoxLabelControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox captionGroupBox;
        private System.Windows.Forms.Label valueLabel;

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
            this.captionGroupBox = new System.Windows.Forms.GroupBox();
            this.valueLabel = new System.Windows.Forms.Label();
            this.captionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionGroupBox
            // 
            this.captionGroupBox.Controls.Add(this.valueLabel);
            this.captionGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captionGroupBox.Location = new System.Drawing.Point(0, 0);
            this.captionGroupBox.Name = "captionGroupBox";
            this.captionGroupBox.Size = new System.Drawing.Size(576, 154);
            this.captionGroupBox.TabIndex = 0;
            this.captionGroupBox.TabStop = false;
            this.captionGroupBox.Text = "Caption";
            this.captionGroupBox.SizeChanged += new System.EventHandler(this.groupBox1_SizeChanged);
            // 
            // valueLabel
            // 
            this.valueLabel.AutoSize = true;
            this.valueLabel.BackColor = System.Drawing.Color.Transparent;
            this.valueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueLabel.Location = new System.Drawing.Point(3, 16);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(34, 13);
            this.valueLabel.TabIndex = 0;
            this.valueLabel.Tag = "-1";
            this.valueLabel.Text = "Value";
            // 
            // ScalableGroupBoxLabelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.captionGroupBox);
            this.Name = "ScalableGroupBoxLabelControl";
            this.Size = new System.Drawing.Size(576, 154);
            this.captionGroupBox.ResumeLayout(false);
            this.captionGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
