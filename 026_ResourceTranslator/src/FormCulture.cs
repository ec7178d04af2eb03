using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using ResourceTranslator.ConfigAppl;

namespace ResourceTranslator
{
    /// <summary>
    /// Dialog to choose the culture of the localized resources; OK stores its name in Appl.Main.Culture
    /// </summary>
    public class FormCulture : Form
    {
        private System.Windows.Forms.ComboBox comboBoxCulture;
        private System.Windows.Forms.Label labelCulture;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        protected Config        Appl;
        protected CultureInfo[] Cultures;

        public FormCulture(Config Appl, string Title)
        {
            InitializeComponent();
            this.Appl = Appl;
            this.Text = Title;

            // cultures listed by their English name, the current one selected
            Cultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
            // The list is sorted before filling, so the combo box index equals the Cultures index,
            // which buttonOK_Click relies on.
            Array.Sort(Cultures, delegate(CultureInfo a, CultureInfo b) { return String.Compare(a.EnglishName, b.EnglishName); });
            for (int i = 0; i < Cultures.Length; i++)
            {
                comboBoxCulture.Items.Add(Cultures[i].EnglishName);
                // If no culture matches the stored name, nothing is selected and OK leaves the
                // dialog open.
                if (Cultures[i].Name == Appl.Main.Culture)
                    comboBoxCulture.SelectedIndex = i;
            }
        }

        void buttonOK_Click(object sender, EventArgs e)
        {
            if (comboBoxCulture.SelectedIndex >= 0)
            {
                // This stores the culture Name, not the English name shown in the list.
                Appl.Main.Culture = Cultures[comboBoxCulture.SelectedIndex].Name;
                DialogResult = DialogResult.OK;
            }
        }

        void InitializeComponent()
        {
            this.comboBoxCulture = new System.Windows.Forms.ComboBox();
            this.labelCulture = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelCulture
            // 
            this.labelCulture.Location = new System.Drawing.Point(12, 15);
            this.labelCulture.Name = "labelCulture";
            this.labelCulture.Size = new System.Drawing.Size(60, 18);
            this.labelCulture.Text = "Culture";
            // 
            // comboBoxCulture
            // 
            this.comboBoxCulture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCulture.Location = new System.Drawing.Point(78, 12);
            this.comboBoxCulture.Name = "comboBoxCulture";
            this.comboBoxCulture.Size = new System.Drawing.Size(250, 21);
            this.comboBoxCulture.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(172, 48);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(253, 48);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // FormCulture
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(340, 83);
            this.Controls.Add(this.labelCulture);
            this.Controls.Add(this.comboBoxCulture);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCulture";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
