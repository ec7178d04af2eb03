using System;
using System.Drawing;
using PyrometerCommunication.CTxM;

namespace CompactPlusConnect.CTxM
{
    partial class OutputControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputControl));
			this.ModeComboBox = new System.Windows.Forms.ComboBox();
            this.ModeLabel = new System.Windows.Forms.Label();
            this.alarmOutputControl = new CompactPlusConnect.CTxM.AlarmOutputControl();
            this.analogOutputControl = new CompactPlusConnect.CTxM.AnalogOutputControl();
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
            this.Load += new System.EventHandler(this.OutputControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private AnalogOutputControl analogOutputControl;
        private System.Windows.Forms.ComboBox ModeComboBox;
        private System.Windows.Forms.Label ModeLabel;
        private AlarmOutputControl alarmOutputControl;

        #endregion
    }
}
