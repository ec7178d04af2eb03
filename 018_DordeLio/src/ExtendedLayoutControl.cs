/*
 * Provides a user control for choosing which device types are allowed and how image subtraction is
 * handled. It writes the device choices directly into a Config object. LoadConfig must be called
 * after construction: it fills the checked list from the given names and builds validDeviceTypes
 * to map each row to an mTImagerType. It then restores the checked rows and the subtraction radio
 * buttons, and only after that hooks the change handlers. From then on, each check toggle edits
 * config.Main.validImagerType at once, while the subtraction choice and file path are read back
 * through SubtractionMode and SubtractionFilePath. The resource manager rm must be set before the
 * browse button is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using DordeLio.ConfigConf;


namespace DordeLio
{
    public class ExtendedLayoutControl : UserControl
    {
        private System.Windows.Forms.GroupBox groupBox_exclusiveDeviceTypes;
        private System.Windows.Forms.CheckedListBox checkedListBox_ExclusiveDeviceTypes;
        private DordeLio.ConfigConf.Config config;
        private GroupBox groupBox1;
        private Button button_browse1;
        private TextBox textBox1;
        private RadioButton radioButton_LoadImageFile;
        private RadioButton radioButton_ResetExistingImgSub;
        private RadioButton radioButton_KeepExistingImgSub;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Parallel to the checked list's items: entry i holds the mTImagerType for row i, so row
        /// indexes reported by the control map to config values through this list.
        /// </summary>
        private List<mTImagerType> validDeviceTypes;

        public System.Resources.ResourceManager rm;

        public ExtendedLayoutControl()
        {
            // Stays true if InitializeComponent throws, so the partly built control is disposed
            // before the exception propagates.
            bool disposeControl = true;

            try
            {
                InitializeComponent();
                
                validDeviceTypes = new List<mTImagerType>();
                disposeControl = false;
            }
            finally
            {
                if (disposeControl)
                {
                    Dispose();
                }
            }
        }

        public void LoadConfig(Config config, List<string> DeviceTypeNames)
        {
            // If either input is null the method does nothing: the list keeps its rows, config is
            // not stored and no handlers are attached.
            if (config.Main.validImagerType != null && DeviceTypeNames != null)
            {
                checkedListBox_ExclusiveDeviceTypes.Items.Clear();
                validDeviceTypes.Clear();

                this.config = config;

                // Remove disabled device types
                int deviceType = 1;
                // Names are numbered from 1 in order, and the first and eleventh are skipped; with
                // 12 names the list shows 10 rows, row 0 maps to type 2 and row 9 to type 12.
                foreach (string deviceTypeName in DeviceTypeNames)
                {
                    switch (deviceType)
                    {
                    case 1: // Disable DeviceUser device type

                        break;

                    case 11: // Disable OD16 device type

                        break;

                    default: // Add enabled device types to the GUI
                        checkedListBox_ExclusiveDeviceTypes.Items.Add(deviceTypeName);
                        validDeviceTypes.Add((mTImagerType)deviceType);
                        break;
                    }
                    deviceType++;
                }

                // Check previously selected device types
                for (int i = 0; i < this.config.Main.validImagerType.Count; i++)
                {
                    // Configured types that were skipped or lie beyond the given names get index
                    // -1 and are not shown as checked, but they remain in the config.
                    int index = validDeviceTypes.IndexOf((mTImagerType)this.config.Main.validImagerType[i]); // Convert config.Main.validImagerType to index of checkedListbox_ExclusiveDeviceTypes
                    if (index >= 0)
                    {
                        checkedListBox_ExclusiveDeviceTypes.SetItemChecked(index, true);
                    }
                }

                // Show the currently selected subtraction behavior in the GUI
                radioButton_KeepExistingImgSub.Checked = config.Settings.ImageSubtraction.Mode == DordeLio.ConfigConf.ImageSubtractionMode.Keep;
                // Each radio button is set from the stored mode; a mode matching none of the three
                // leaves every button unchecked.
                radioButton_ResetExistingImgSub.Checked = config.Settings.ImageSubtraction.Mode == DordeLio.ConfigConf.ImageSubtractionMode.Reset;
                radioButton_LoadImageFile.Checked = config.Settings.ImageSubtraction.Mode == DordeLio.ConfigConf.ImageSubtractionMode.Load;

                // Update the file path textbox
                textBox1.Enabled = radioButton_LoadImageFile.Checked;
                button_browse1.Enabled = textBox1.Enabled;
                textBox1.Text = config.Settings.ImageSubtraction.Filename;

                // Establish event handlers
                radioButton_KeepExistingImgSub.CheckedChanged += radioButton_OnCheckedChanged;
                // Handlers are hooked only after the initial checks are restored, so restoring
                // them does not add types to the config a second time.
                radioButton_LoadImageFile.CheckedChanged += radioButton_OnCheckedChanged;
                radioButton_ResetExistingImgSub.CheckedChanged += radioButton_OnCheckedChanged;
                checkedListBox_ExclusiveDeviceTypes.ItemCheck += OnItemCheck;                
            }
        }

        /// <summary>
        /// Returns whatever is in the text box, typed or browsed, even when Load is not the
        /// selected mode.
        /// </summary>
        public string SubtractionFilePath
        {
            get { return textBox1.Text; }
        }

        public ImageSubtractionMode SubtractionMode
        {
            set
            {
                // A value other than the three known modes leaves the buttons unchanged.
                switch (value)
                {
                    case ImageSubtractionMode.Keep:
                        radioButton_KeepExistingImgSub.Checked = true;
                        break;
                    case ImageSubtractionMode.Reset:
                        radioButton_ResetExistingImgSub.Checked = true;
                        break;
                    case ImageSubtractionMode.Load:
                        radioButton_LoadImageFile.Checked = true;
                        break;
                }
            }
            get
            {
                // Keep wins if it is checked; otherwise the result is Load if that button is
                // checked, and Reset in every other case, including when no button is checked.
                if (radioButton_KeepExistingImgSub.Checked)
                {
                    return ImageSubtractionMode.Keep;
                }

                return radioButton_LoadImageFile.Checked ? ImageSubtractionMode.Load : ImageSubtractionMode.Reset;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }                    
                }
                finally
                {
                    // Runs in finally so the base control is disposed even if disposing the
                    // container throws.
                    base.Dispose(true);
                }
                return;
            }

            base.Dispose(false);
        }

        public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtendedLayoutControl));
            this.groupBox_exclusiveDeviceTypes = new System.Windows.Forms.GroupBox();
            this.checkedListBox_ExclusiveDeviceTypes = new System.Windows.Forms.CheckedListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_browse1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.radioButton_LoadImageFile = new System.Windows.Forms.RadioButton();
            this.radioButton_ResetExistingImgSub = new System.Windows.Forms.RadioButton();
            this.radioButton_KeepExistingImgSub = new System.Windows.Forms.RadioButton();
            this.groupBox_exclusiveDeviceTypes.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_exclusiveDeviceTypes
            // 
            this.groupBox_exclusiveDeviceTypes.Controls.Add(this.checkedListBox_ExclusiveDeviceTypes);
            resources.ApplyResources(this.groupBox_exclusiveDeviceTypes, "groupBox_exclusiveDeviceTypes");
            this.groupBox_exclusiveDeviceTypes.Name = "groupBox_exclusiveDeviceTypes";
            this.groupBox_exclusiveDeviceTypes.TabStop = false;
            // 
            // checkedListBox_ExclusiveDeviceTypes
            // 
            this.checkedListBox_ExclusiveDeviceTypes.CheckOnClick = true;
            this.checkedListBox_ExclusiveDeviceTypes.FormattingEnabled = true;
            resources.ApplyResources(this.checkedListBox_ExclusiveDeviceTypes, "checkedListBox_ExclusiveDeviceTypes");
            this.checkedListBox_ExclusiveDeviceTypes.Name = "checkedListBox_ExclusiveDeviceTypes";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button_browse1);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.radioButton_LoadImageFile);
            this.groupBox1.Controls.Add(this.radioButton_ResetExistingImgSub);
            this.groupBox1.Controls.Add(this.radioButton_KeepExistingImgSub);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // button_browse1
            // 
            resources.ApplyResources(this.button_browse1, "button_browse1");
            this.button_browse1.Name = "button_browse1";
            this.button_browse1.UseVisualStyleBackColor = true;
            this.button_browse1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // radioButton_LoadImageFile
            // 
            resources.ApplyResources(this.radioButton_LoadImageFile, "radioButton_LoadImageFile");
            this.radioButton_LoadImageFile.Name = "radioButton_LoadImageFile";
            this.radioButton_LoadImageFile.TabStop = true;
            this.radioButton_LoadImageFile.UseVisualStyleBackColor = true;
            // 
            // radioButton_ResetExistingImgSub
            // 
            resources.ApplyResources(this.radioButton_ResetExistingImgSub, "radioButton_ResetExistingImgSub");
            this.radioButton_ResetExistingImgSub.Name = "radioButton_ResetExistingImgSub";
            this.radioButton_ResetExistingImgSub.TabStop = true;
            this.radioButton_ResetExistingImgSub.UseVisualStyleBackColor = true;
            // 
            // radioButton_KeepExistingImgSub
            // 
            resources.ApplyResources(this.radioButton_KeepExistingImgSub, "radioButton_KeepExistingImgSub");
            this.radioButton_KeepExistingImgSub.Name = "radioButton_KeepExistingImgSub";
            this.radioButton_KeepExistingImgSub.TabStop = true;
            this.radioButton_KeepExistingImgSub.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox_exclusiveDeviceTypes);
            this.Name = "ExtendedLayoutControl";
            this.groupBox_exclusiveDeviceTypes.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }        public void radioButton_OnCheckedChanged(object sender, EventArgs e)
        {
            // Only Load mode uses a file, so the path box and browse button follow that button's
            // state.
            textBox1.Enabled = radioButton_LoadImageFile.Checked;
            button_browse1.Enabled = textBox1.Enabled;
        }

        public void button1_Click(object sender, EventArgs e)
        {
            BrowseDifferenceImageFile();
        }

        public void BrowseDifferenceImageFile()
        {
            // rm must be assigned before this runs, since the filter labels and the title are
            // looked up through it.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.FileName = textBox1.Text;
            // Builds three label|pattern pairs for .tiff, .jpg and .png; FilterIndex is 1-based,
            // so the TIFF entry is preselected.
            openFileDialog.Filter = string.Concat(string.Concat(string.Concat(string.Concat(string.Concat(rm.GetString("Str_Filetype_Tiff"), "|*.tiff|"), rm.GetString("Str_Filetype_Jpeg")), "|*.jpg|"), rm.GetString("Str_Filetype_Png")), "|*.png");
            openFileDialog.FilterIndex = 1;
            openFileDialog.Title = rm.GetString("Str_BrowseImgSubtrFile");
            // With both existence checks off, a name for a file that does not exist yet can be
            // entered and is copied to the text box as typed.
            openFileDialog.CheckFileExists = false;
            openFileDialog.CheckPathExists = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = openFileDialog.FileName;
            }
        }

        public void OnItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the control applies the change, so NewValue is the state
            // being set; e.Index is mapped through validDeviceTypes to the type that is added to
            // or removed from the config.
            if (e.NewValue.Equals(CheckState.Checked))
            {
                config.Main.validImagerType.Add(validDeviceTypes[e.Index]);
            }
            else
            {
                config.Main.validImagerType.Remove(validDeviceTypes[e.Index]);
            }
        }
    }
}
