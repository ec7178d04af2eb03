/*
 * A dialog for picking layout files to import or export. The caller sets rm, LayoutDirectory,
 * ImportExportLayoutsDirectory and CopyMode, and the Shown handler applies them. In Export mode
 * the list comes from LayoutDirectory; in Import mode it comes from the typed directory and is
 * refilled whenever that text changes. A file qualifies when its .xml config holds a layout valid
 * for the filter graph's imager type, or a .layout file with the same name sits beside it. Import
 * or Export writes the selection, directory and copy mode back into the public fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using DordeLio.ConfigConf;

namespace DordeLio
{
    public class FormImpExpLayouts : System.Windows.Forms.Form
    {
        /// <summary>
        /// Mode decides which directory fills the list, which label and button are visible, and
        /// whether editing the directory refills the list.
        /// </summary>
        public enum Mode
        {
            Import,
            Export
        }

        /// <summary>
        /// Must be set before the form is shown; the Shown handler calls GetString on it with no
        /// null check.
        /// </summary>
        public System.Resources.ResourceManager rm;
        public string LayoutDirectory;
        public string ImportExportLayoutsDirectory;
        /// <summary>
        /// Read on Shown to preselect a radio button and rewritten when Import or Export is
        /// clicked.
        /// </summary>
        public ConfigAppl.CopyMode CopyMode;
        /// <summary>
        /// Null from construction until Import or Export is clicked with a selection; then it holds
        /// the selected base names, with no directory or extension.
        /// </summary>
        public string[] Layouts;

        private System.Windows.Forms.Label labelFromDir;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.RadioButton radioButtonOverwrite;
        private System.Windows.Forms.GroupBox groupBoxExistingFiles;
        private System.Windows.Forms.RadioButton radioButtonRename;
        private System.Windows.Forms.Button buttonAll;
        private System.Windows.Forms.Button buttonNone;
        private System.Windows.Forms.Label labelSelect;
        private System.Windows.Forms.RadioButton radioButtonSkip;
        protected FormImpExpLayouts.Mode mode;
        /// <summary>
        /// Its ImagerType filters which layouts FillLayoutListBox accepts, so it must be non-null
        /// before the list is filled.
        /// </summary>
        protected DordeLio.FilterGraph.TDordeLioFilterGraph imagerFG;
        private System.Windows.Forms.Label labelToDir;
        private System.Windows.Forms.TextBox textBoxDir;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.ListBox listBoxLayouts;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonCancel;
        private System.ComponentModel.Container components;

        public FormImpExpLayouts(FormImpExpLayouts.Mode _mode, DordeLio.FilterGraph.TDordeLioFilterGraph imagerFG)
        {
            // Same guard as other constructors here: if InitializeComponent throws, the finally
            // disposes the partly built form.
            bool flag = false;
            try
            {
                this.InitializeComponent();
                this.imagerFG = imagerFG;
                this.mode = _mode;
                this.Layouts = null;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Loads the config and returns true when the landscape layout has content, or else the
        /// portrait one does, and the device check passes. Load errors are not caught here; the
        /// finally only disposes the config before the exception leaves. MarshalAs U1 makes the
        /// bool one byte for interop callers.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool HasValidLayout(string cfgFilename, mTImagerType exclusiveDeviceType)
        {
            bool flag = false;
            DordeLio.ConfigConf.Config Myobject = new DordeLio.ConfigConf.Config(true);
            if ((Myobject != null))
            {
                try
                {
                    Myobject.Load(cfgFilename, false, (string)null, false);
                    bool flag5;
                    if (((Myobject.Main.LayoutLandscape != null) && ((Myobject.Main.LayoutLandscape.Contents != null) && (Myobject.Main.LayoutLandscape.Contents.Length != 0))))
                    {
                        flag5 = true;
                    }
                    else
                    {
                        flag5 = false;
                    }
                    flag = flag5;
                    bool flag6;
                    // Portrait is consulted only when landscape had nothing.
                    if (!flag)
                    {
                        bool flag2;
                        if (((Myobject.Main.LayoutPortrait != null) && ((Myobject.Main.LayoutPortrait.Contents != null) && (Myobject.Main.LayoutPortrait.Contents.Length != 0))))
                        {
                            flag2 = true;
                        }
                        else
                        {
                            flag2 = false;
                        }
                        flag = flag2;
                    }
                    // An exclusiveDeviceType of zero, or a null or empty validImagerType list,
                    // imposes no restriction. Otherwise the type must be listed: with a list
                    // holding 1 and 2, type 3 gives flag6 false and the result false even with
                    // landscape content.
                    if (((exclusiveDeviceType != 0) && ((Myobject.Main.validImagerType != null) && ((Myobject.Main.validImagerType.Count != 0) && !Myobject.Main.validImagerType.Contains(exclusiveDeviceType)))))
                    {
                        flag6 = false;
                    }
                    else
                    {
                        flag6 = true;
                    }
                    flag = (flag && flag6);
                }
                finally
                {
                    // The as-cast disposes the config only if it implements IDisposable.
                    System.IDisposable disposable = Myobject as System.IDisposable;
                    if ((disposable != null))
                    {
                        disposable.Dispose();
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Same landscape-then-portrait content test as HasValidLayout, without the device type
        /// check.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool HasLayout(string cfgFilename)
        {
            bool flag = false;
            DordeLio.ConfigConf.Config Myobject = new DordeLio.ConfigConf.Config(true);
            if ((Myobject != null))
            {
                try
                {
                    Myobject.Load(cfgFilename, false, (string)null, false);
                    bool flag3;
                    bool flag4;
                    if (((Myobject.Main.LayoutLandscape != null) && ((Myobject.Main.LayoutLandscape.Contents != null) && (Myobject.Main.LayoutLandscape.Contents.Length != 0))))
                    {
                        flag4 = true;
                    }
                    else
                    {
                        flag4 = false;
                    }
                    flag = flag4;
                    if (!flag)
                    {
                        if ((Myobject.Main.LayoutPortrait != null) && ((Myobject.Main.LayoutPortrait.Contents != null) && (Myobject.Main.LayoutPortrait.Contents.Length != 0)))
                        {
                            flag3 = true;
                        }
                        else
                        {
                            flag3 = false;
                        }
                        flag = flag3;
                    }
                }
                finally
                {
                    System.IDisposable disposable = Myobject as System.IDisposable;
                    if ((disposable != null))
                    {
                        disposable.Dispose();
                    }
                }
            }
            return flag;
        }

        private void DisposeComponents()
        {
            System.ComponentModel.Container container = this.components;
            if ((container != null))
            {
                container.Dispose();
            }
        }

        /// <summary>
        /// Both buttons are disabled first and enabled only when the directory exists and at least
        /// one item is selected. An empty or mistyped path makes Directory.Exists false and leaves
        /// them off. Only one button is visible per mode, so enabling both is enough.
        /// </summary>
        protected void EnablingOK()
        {
            this.buttonImport.Enabled = false;
            this.buttonExport.Enabled = false;
            if ((System.IO.Directory.Exists(this.textBoxDir.Text) && (this.listBoxLayouts.SelectedItems.Count != 0)))
            {
                this.buttonImport.Enabled = true;
                this.buttonExport.Enabled = true;
            }
        }

        /// <summary>
        /// Rebuilds the list from dir. Column width starts at 75 and grows to the widest measured
        /// name plus 2, capped at 400. For names 60, 120 and 500 pixels wide, the width goes 75,
        /// then 122, then 400.
        /// </summary>
        protected void FillLayoutListBox(string dir)
        {
            this.listBoxLayouts.Items.Clear();
            this.listBoxLayouts.ColumnWidth = 75;
            int num;
            string path;
            // Read before the directory check, so imagerFG must be non-null even when dir does not
            // exist.
            TImagerType imagerType = this.imagerFG.ImagerType;
            if (!System.IO.Directory.Exists(dir))
            {
                // A missing directory leaves the list empty, which keeps the buttons disabled.
                return;
            }
            foreach (string file in System.IO.Directory.GetFiles(dir, "*.xml"))
            {
                path = file.ToString();
                // Guards against a file disappearing between the listing and this point.
                if (System.IO.File.Exists(path))
                {
                    bool flag = HasValidLayout(path, (mTImagerType) imagerType);
                    if (!flag)
                    {
                        // A file that fails the config test is still listed when a .layout file
                        // with the same name exists.
                        flag = System.IO.File.Exists(System.IO.Path.ChangeExtension(path, ".layout"));
                        if (!flag)
                        {
                            continue;
                        }
                    }
                    // Only the base name is listed, so the names copied into Layouts carry no
                    // extension or directory.
                    string str2 =System.IO.Path.GetFileNameWithoutExtension(path);
                    this.listBoxLayouts.Items.Add(str2);
                    System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(str2, this.listBoxLayouts.Font);
                    num =size.Width + 2;
                    int num2Layouts;
                    if ((this.listBoxLayouts.ColumnWidth > num))
                    {
                        num2Layouts=this.listBoxLayouts.ColumnWidth;
                    }
                    else
                    {
                        num2Layouts=num;
                    }
                    // Caps the column width at 400; a long name is cut off rather than widening
                    // the column further.
                    if ((num2Layouts < 400))
                    {
                        int num2;
                        if ((this.listBoxLayouts.ColumnWidth > num))
                        {
                            num2=this.listBoxLayouts.ColumnWidth;
                        }
                        else
                        {
                            num2=num;
                        }
                        num = num2;
                    }
                    else
                    {
                        num = 400;
                    }
                    this.listBoxLayouts.ColumnWidth = num;
                }
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImpExpLayouts));
            this.labelToDir = new System.Windows.Forms.Label();
            this.textBoxDir = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.listBoxLayouts = new System.Windows.Forms.ListBox();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelFromDir = new System.Windows.Forms.Label();
            this.buttonExport = new System.Windows.Forms.Button();
            this.radioButtonOverwrite = new System.Windows.Forms.RadioButton();
            this.groupBoxExistingFiles = new System.Windows.Forms.GroupBox();
            this.radioButtonSkip = new System.Windows.Forms.RadioButton();
            this.radioButtonRename = new System.Windows.Forms.RadioButton();
            this.buttonAll = new System.Windows.Forms.Button();
            this.buttonNone = new System.Windows.Forms.Button();
            this.labelSelect = new System.Windows.Forms.Label();
            this.groupBoxExistingFiles.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.labelToDir, "labelToDir");
            this.labelToDir.Name = "labelToDir";
            resources.ApplyResources(this.textBoxDir, "textBoxDir");
            this.textBoxDir.Name = "textBoxDir";
            this.textBoxDir.TextChanged += new System.EventHandler(this.textBoxDir_TextChanged);
            resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            resources.ApplyResources(this.listBoxLayouts, "listBoxLayouts");
            this.listBoxLayouts.FormattingEnabled = true;
            this.listBoxLayouts.MultiColumn = true;
            this.listBoxLayouts.Name = "listBoxLayouts";
            this.listBoxLayouts.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxLayouts.SelectedIndexChanged += new System.EventHandler(this.listBoxLayouts_SelectedIndexChanged);
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.labelFromDir, "labelFromDir");
            this.labelFromDir.Name = "labelFromDir";
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            resources.ApplyResources(this.radioButtonOverwrite, "radioButtonOverwrite");
            this.radioButtonOverwrite.Name = "radioButtonOverwrite";
            this.radioButtonOverwrite.TabStop = true;
            this.radioButtonOverwrite.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.groupBoxExistingFiles, "groupBoxExistingFiles");
            this.groupBoxExistingFiles.Controls.Add(this.radioButtonSkip);
            this.groupBoxExistingFiles.Controls.Add(this.radioButtonRename);
            this.groupBoxExistingFiles.Controls.Add(this.radioButtonOverwrite);
            this.groupBoxExistingFiles.Name = "groupBoxExistingFiles";
            this.groupBoxExistingFiles.TabStop = false;
            resources.ApplyResources(this.radioButtonSkip, "radioButtonSkip");
            this.radioButtonSkip.Name = "radioButtonSkip";
            this.radioButtonSkip.TabStop = true;
            this.radioButtonSkip.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.radioButtonRename, "radioButtonRename");
            this.radioButtonRename.Name = "radioButtonRename";
            this.radioButtonRename.TabStop = true;
            this.radioButtonRename.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.buttonAll, "buttonAll");
            this.buttonAll.Name = "buttonAll";
            this.buttonAll.UseVisualStyleBackColor = true;
            this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
            resources.ApplyResources(this.buttonNone, "buttonNone");
            this.buttonNone.Name = "buttonNone";
            this.buttonNone.UseVisualStyleBackColor = true;
            this.buttonNone.Click += new System.EventHandler(this.buttonNone_Click);
            resources.ApplyResources(this.labelSelect, "labelSelect");
            this.labelSelect.Name = "labelSelect";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonNone);
            this.Controls.Add(this.buttonAll);
            this.Controls.Add(this.groupBoxExistingFiles);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.listBoxLayouts);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxDir);
            this.Controls.Add(this.labelSelect);
            this.Controls.Add(this.labelToDir);
            this.Controls.Add(this.labelFromDir);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormImpExpLayouts";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.FormImpExpLayouts_Shown);
            this.groupBoxExistingFiles.ResumeLayout(false);
            this.groupBoxExistingFiles.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Caller-set fields are applied here rather than in the constructor, so they may be
        /// assigned after construction. Assigning the text raises TextChanged when it differs,
        /// which updates the buttons and, in Import mode, fills the list.
        /// </summary>
        private void FormImpExpLayouts_Shown(object sender, System.EventArgs e)
        {
            this.textBoxDir.Text = this.ImportExportLayoutsDirectory;
            ConfigAppl.CopyMode copyMode = this.CopyMode;
            // A CopyMode matching none of the three leaves the radio buttons as the resources set
            // them.
            if (copyMode ==ConfigAppl.CopyMode.Overwrite)
            {
                this.radioButtonOverwrite.Checked = true;
            }
            else if (copyMode == ConfigAppl.CopyMode.Rename)
            {
                this.radioButtonRename.Checked = true;
            }
            else if (copyMode == ConfigAppl.CopyMode.Skip)
            {
                this.radioButtonSkip.Checked = true;
            }
            if ((this.mode == FormImpExpLayouts.Mode.Export))
            {
                this.FillLayoutListBox(this.LayoutDirectory);
                this.labelToDir.Visible = true;
                this.labelFromDir.Visible = false;
                this.Text = rm.GetString("Str_ExportLayouts");
            }
            else
            {
                this.FillLayoutListBox(this.ImportExportLayoutsDirectory);
                this.labelToDir.Visible = false;
                this.labelFromDir.Visible = true;
                this.Text = rm.GetString("Str_ImportLayouts");
            }
            // Button visibility follows the labels, so exactly one of Import and Export shows.
            this.buttonExport.Visible = this.labelToDir.Visible;
            this.buttonImport.Visible = this.labelFromDir.Visible;
        }

        private void buttonBrowse_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.SelectedPath = this.textBoxDir.Text;
            bool flag = (this.mode == FormImpExpLayouts.Mode.Export);
            // A new-folder button is offered only in Export mode.
            dlg.ShowNewFolderButton = flag;
            dlg.Description = this.Text;
            // Cancelling leaves the text alone. Accepting changes it and so raises TextChanged.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.textBoxDir.Text =dlg.SelectedPath;
            }
        }

        private void textBoxDir_TextChanged(object sender, System.EventArgs e)
        {
            // In Export mode the list comes from LayoutDirectory, so a new target directory only
            // refreshes the buttons.
            if ((this.mode == FormImpExpLayouts.Mode.Import))
            {
                this.FillLayoutListBox(this.textBoxDir.Text);
            }
            this.EnablingOK();
        }

        private void buttonImport_Click(object sender, System.EventArgs e)
        {
            this.buttonImportExport_Click(sender, e);
        }

        private void buttonExport_Click(object sender, System.EventArgs e)
        {
            this.buttonImportExport_Click(sender, e);
        }

        /// <summary>
        /// Both buttons carry DialogResult.OK, so the modal form closes with OK after this handler
        /// runs. With nothing selected, Layouts keeps its earlier value.
        /// </summary>
        private void buttonImportExport_Click(object sender, System.EventArgs e)
        {
            if (this.listBoxLayouts.SelectedItems.Count != 0)
            {
                this.Layouts = new string[this.listBoxLayouts.SelectedItems.Count];
                int num = 0;
                if ((0 < this.listBoxLayouts.SelectedItems.Count))
                {
                    do
                    {
                        this.Layouts[num] = this.listBoxLayouts.SelectedItems[num].ToString();
                        num ++;
                    }
                    while ((num < this.listBoxLayouts.SelectedItems.Count));
                }
            }
            this.ImportExportLayoutsDirectory = this.textBoxDir.Text;
            // If no radio button is checked, CopyMode keeps its earlier value.
            if (this.radioButtonOverwrite.Checked)
            {
                this.CopyMode = ConfigAppl.CopyMode.Overwrite;
            }
            else if (this.radioButtonRename.Checked)
            {
                this.CopyMode = ConfigAppl.CopyMode.Rename;
            }
            else if (this.radioButtonSkip.Checked)
            {
                this.CopyMode = ConfigAppl.CopyMode.Skip;
            }
        }

        private void listBoxLayouts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.EnablingOK();
        }

        /// <summary>
        /// In MultiSimple mode, setting SelectedIndex adds to the selection instead of replacing
        /// it, so the loop ends with every item selected. Each step raises SelectedIndexChanged and
        /// reruns EnablingOK.
        /// </summary>
        private void buttonAll_Click(object sender, System.EventArgs e)
        {
            if ((this.listBoxLayouts.Items.Count != 0))
            {
                int num = 0;
                if ((0 < this.listBoxLayouts.Items.Count))
                {
                    do
                    {
                        this.listBoxLayouts.SelectedIndex = num;
                        num ++;
                    }
                    while ((num < this.listBoxLayouts.Items.Count));
                }
            }
        }

        private void buttonNone_Click(object sender, System.EventArgs e)
        {
            // -1 clears the whole multi-selection and, through SelectedIndexChanged, disables the
            // buttons.
            this.listBoxLayouts.SelectedIndex = -1;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The finally runs base.Dispose(true) even if disposing the container throws.
            if ((disposing != false))
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
