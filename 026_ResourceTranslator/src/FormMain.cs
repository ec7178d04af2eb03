/*
 * Loads .NET binary resource files from a configured source directory into one three-column grid
 * per file, lets the user enter localized texts for one culture, writes them back as
 * culture-specific .resources files, and runs Al.exe to link them into satellite assemblies. The
 * constructor loads the settings and calls OpenResources twice: first with a null culture to build
 * the tree nodes and grids with the standard texts, then with the configured culture to fill the
 * third column. Tree node i always pairs with dataGridViews[i], and the node text carries a "
 * [localized/total]" counter that GetResourcenameFromNode strips again. Edits and menu commands
 * set Dirty, which Enabling uses to enable saving, and which CheckSaving and CompileResources use
 * to prompt before data is lost or compiled stale. Dispose writes the window layout back into the
 * settings.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using ResourceTranslator.ConfigAppl;

namespace ResourceTranslator
{

    public class FormMain : Form
    {
        private System.Windows.Forms.SplitContainer splitContainerVert;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mOpenResources;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btnOpenResources;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mExit;
        private System.Windows.Forms.ToolStripMenuItem mSaveResources;
        private System.Windows.Forms.ToolStripButton btnSaveResources;
        private System.Windows.Forms.ToolStripButton btnCompileResources;
        private System.Windows.Forms.SplitContainer splitContainerHorz;
        private System.Windows.Forms.ListBox listBoxReport;
        private System.Windows.Forms.ToolStripMenuItem mCompileResources;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mSaveResourcesAs;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripColumn2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCut;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemPaste;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnText;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNewText;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemGetStandardRes;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemGetStandardResSingle;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemGetStandardResTable;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemGetStandardResAll;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDelLocalizedRes;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDelLocalizedResSingle;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDelLocalizedResTable;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDelLocalizedResAll;
        private System.Windows.Forms.Label labelHead;

        /// <summary>
        /// One grid per tree node, created by CreateTable during the standard pass; index i matches
        /// treeView.Nodes[i] and that node's Tag. Column 0 holds the key, column 1 the standard
        /// text, column 2 the localized text.
        /// </summary>
        protected DataGridView[] dataGridViews;
        protected string ConfigPath;

        /// <summary>
        /// Settings object loaded in the constructor; supplies the source directory, the active
        /// culture and the window geometry read and written by this form.
        /// </summary>
        protected Config        Appl;

        /// <summary>
        /// Set whenever a localized cell changes through editing or a menu command; cleared after
        /// saving, discarding or reloading. Enabling uses it for the Save items.
        /// </summary>
        protected bool          Dirty;
        /// <summary>
        /// Cell text captured when editing starts; dataGridView_CellEndEdit compares against it to
        /// detect a real change.
        /// </summary>
        protected string        OldCellContent;
        /// <summary>
        /// Index of the grid currently shown, set by treeView_AfterSelect; the context menu
        /// handlers act on dataGridViews[TabIndex]. This field hides the inherited Control.TabIndex
        /// property inside this class.
        /// </summary>
        protected int           TabIndex;
        protected int           Row;
        protected int           Col;
        /// <summary>
        /// Distinct assembly base names derived from the loaded files, e.g. "App" from
        /// "App.FormA.resources"; SortAssemblyList keeps them longest first, and CompileResources
        /// builds one satellite assembly per entry.
        /// </summary>
        protected ArrayList     AssemblyList;
        private System.Windows.Forms.Panel panelGrid;

        /// <summary>
        /// Number of standard resource files found at startup; while it is zero, the culture pass
        /// is skipped both at startup and after the culture dialogs.
        /// </summary>
        protected int           ResCount;
        private System.ComponentModel.IContainer components;


        public FormMain()
        {
            // Stays false if any step below throws, so the finally disposes the half-built form
            // before the exception propagates to the caller.
            bool Success = false;
            try
            {
                //
                // The InitializeComponent() call is required for Windows Forms designer support.
                //
                InitializeComponent();
                
                //configuration
                ConfigPath = System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "Translator Tool");
                Appl = new Config(ConfigPath);
                Appl.Load();
                // If writing the settings throws here, Success remains false and the form is
                // disposed instead of being shown.
                Appl.Save();    // just to test for write access in local path

                //location and size
                this.Location = new Point(Appl.Main.MainWindowPos.X, Appl.Main.MainWindowPos.Y);
                this.Size = new System.Drawing.Size(Appl.Main.MainWindowPos.Width, Appl.Main.MainWindowPos.Height);
                this.WindowState = Appl.Main.MainWindowState;
                splitContainerHorz.SplitterDistance = Appl.Main.SplitterHorz;
                splitContainerVert.SplitterDistance = Appl.Main.SplitterVert;

                //resource data table
                AssemblyList = new ArrayList();
                // The null-culture pass clears and rebuilds the tree and grids from the standard
                // files; its file count decides whether the culture pass runs.
                ResCount = OpenResources(Appl.Directories.SourceDir, null);
                if (ResCount != 0)
                    OpenResources(Appl.Directories.SourceDir, Appl.Main.Culture);
                // Loading fills cells directly instead of through CellEndEdit, yet Dirty is reset
                // explicitly so the freshly loaded state starts as unchanged.
                Dirty = false;

                Enabling();
                Success = true;
            }
            finally
            {
                if (!Success) base.Dispose(true); // dispose if exception is thrown
            }
        }
        
        /// <summary>
        /// Stores position and size only in Normal state, so a maximized or minimized window keeps
        /// its last normal bounds in the settings; the state and both splitter distances are always
        /// stored. Called from Dispose, it also disposes the components container.
        /// </summary>
        private void SaveWindowSettings()
        {
            if (WindowState == FormWindowState.Normal) Appl.Main.MainWindowPos = new ConfigFile.Rect(Location, Size);
            Appl.Main.MainWindowState = WindowState;
            Appl.Main.SplitterHorz = splitContainerHorz.SplitterDistance;
            Appl.Main.SplitterVert = splitContainerVert.SplitterDistance;
            Appl.Save();
            if (components != null) { components.Dispose(); }

		}

        /// <summary>
        /// Enabling of menus and buttons
        /// </summary>
        protected void Enabling()
        {
            CultureInfo MyCultureInfo = null;

            // Saving needs both unsaved changes and a culture; compiling needs a non-empty culture
            // name. The toolbar buttons simply mirror the menu items.
            this.mSaveResources.Enabled = Dirty && Appl.Main.Culture != null;
            this.mCompileResources.Enabled = (Appl.Main.Culture != null && Appl.Main.Culture.Length > 0);
            this.btnSaveResources.Enabled = mSaveResources.Enabled;
            this.btnCompileResources.Enabled = mCompileResources.Enabled;

            // Without a culture the title keeps its current text; with one, a name unknown to
            // CultureInfo makes the constructor below throw.
            if (Appl.Main.Culture == null) return;
            MyCultureInfo = new CultureInfo(Appl.Main.Culture);
            this.Text = "Resource translator" + " [" + MyCultureInfo.Name + ": " +
                MyCultureInfo.EnglishName + " / " + MyCultureInfo.NativeName + "]";
        }

        /// <summary>
        /// Create DataGridView and enter columns and so on
        /// </summary>
        /// <param name="i">number of table</param>
        /// <returns>DataGridView</returns>
        protected DataGridView CreateTable(int i)
        {
            // Builds the grid for table i with read-only name and standard-text columns and an
            // editable localized column at index 2, which the rest of the form relies on.
            DataGridView DataGridView=null;

            DataGridView = new System.Windows.Forms.DataGridView();
            DataGridView.Name = "dataGridView" + i;
            DataGridView.Dock = DockStyle.Fill;
            DataGridView.AllowUserToAddRows = false;
            DataGridView.AllowUserToDeleteRows = false;
            DataGridView.MultiSelect = false;
            DataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Every grid shares one context menu; its handlers locate the grid through TabIndex
            // rather than through the sender.
            DataGridView.ContextMenuStrip = contextMenuStripColumn2;

            DataGridView.Columns.Add("columnName", "Name");
            DataGridView.Columns.Add("columnText", "Text");
            DataGridView.Columns.Add("columnNewText", "Localized text");
            DataGridView.Columns[0].ReadOnly = true;
            DataGridView.Columns[1].ReadOnly = true;
            DataGridView.Columns[2].ReadOnly = false;
            DataGridView.Columns[1].Width = 300;
            DataGridView.Columns[2].Width = 300;
                
            // Column 0 gets the control background colour to look non-editable and column 1 blue
            // text; wrapping on columns 1 and 2 lets AutoResizeRows grow rows for long texts.
            DataGridView.Columns[0].CellTemplate = new DataGridViewTextBoxCell();
            Color BackColor = System.Drawing.SystemColors.Control;
            DataGridView.Columns[0].CellTemplate.Style.BackColor = BackColor;
            DataGridView.Columns[1].CellTemplate = new DataGridViewTextBoxCell();
            Color ForeColor = System.Drawing.Color.Blue;
            DataGridView.Columns[1].CellTemplate.Style.ForeColor = ForeColor;
            DataGridView.Columns[1].CellTemplate.Style.WrapMode = DataGridViewTriState.True;
            DataGridView.Columns[2].CellTemplate = new DataGridViewTextBoxCell();
            DataGridView.Columns[2].CellTemplate.Style.WrapMode = DataGridViewTriState.True;

            // These handlers cast sender to DataGridView, so the same set serves the designer grid
            // and every created grid.
            DataGridView.ColumnWidthChanged += new DataGridViewColumnEventHandler(dataGridView_ColumnWidthChanged);
            DataGridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(dataGridView_CellBeginEdit);
            DataGridView.CellEndEdit += new DataGridViewCellEventHandler(dataGridView_CellEndEdit);

            return DataGridView;
        }


        /// <summary>
        /// Without files open the list of resource names into the table
        /// With files the new strings are filled into the tables
        /// </summary>
        /// <param name="Dir">main directory</param>
        /// <param name="Culture">Culture name</param>
        /// <returns>number of files loaded</returns>
        protected int OpenResources(string Dir, string Culture)
        {
            int         i, j, k;
            int         RowIndex;
            string      ResDir=null, ResSearch=null, Resname, Resname1 = null, CellName;
            string[]    TableRow = null;
            int         Count;
            string[]    ResourceFiles = null;
            string      ResourceFile;
            string      ResourceFileShort, RestourceName = null;
            int         RealCount;
            int         DotCount;
            int         FileCount = 0;
            IDictionaryEnumerator Enumerator = null;

            ResDir = Dir;

            // Standard pass: resets the grid array to a single slot and clears the tree and the
            // report log before anything is read.
            if (Culture == null)
            { this.dataGridView.Rows.Clear();
                this.dataGridViews = new DataGridView[1];
                this.treeView.Nodes.Clear();
                this.listBoxReport.Items.Clear();
                ResSearch = "*.resources";
                Report("Loading standard resources ...");
            }
            else
            {
                // Culture pass: searches Localized\<culture> under the source directory instead of
                // Dir, e.g. culture "de" gives the pattern "*.de.resources"; the folder is created
                // so GetFiles has a directory to scan.
                ResSearch = "*." + Culture + ".resources";
                ResDir = Path.Combine(Path.Combine(Appl.Directories.SourceDir, "Localized"), Culture);
                if (!Directory.Exists(ResDir))
                { Directory.CreateDirectory(ResDir); } // create Localized\%Culture% if not existing
                Report("Loading/creating localized resources ...");
            }

            if (Directory.Exists(ResDir))
            {
                ResourceFiles = Directory.GetFiles(ResDir, ResSearch);
                TableRow = new String[6];
                // Blanks column 2 in every existing grid and refreshes each counter, so texts from
                // a previously opened culture do not survive. In the standard pass the tree was
                // just cleared, so this loop runs zero times.
                for (i = 0; i < treeView.Nodes.Count; i++)
                {
                    if (dataGridViews[i].RowCount > 0)
                    { 	for (k = 0; k < dataGridViews[i].RowCount; k++)
                        dataGridViews[i][2, k].Value = null;
                    } // delete third (New) column
                    CountLocalizedResources(i, true);
                }
                // Counts dots after the first character of the file name: "App.FormA.resources"
                // has 2 and passes the standard minimum, "App.FormA.de.resources" has 3 and passes
                // the culture minimum, while "Strings.resources" with 1 is skipped.
                int MinDotCount = (Culture != null) ? 3 : 2;
                for (i = 0; i < ResourceFiles.Length; i++)
                { // for all the resource files ... 
                    ResourceFileShort = Path.GetFileName(ResourceFiles[i]);
                    j = 0;
                    DotCount=0;
                    while ((j = ResourceFileShort.IndexOf('.', j + 1)) > -1)
                    {
                        DotCount++;
                    }
                    if (DotCount >= MinDotCount)
                    {
                        ResourceFile = ResourceFiles[i];
                        Resname = Path.GetFileNameWithoutExtension(ResourceFile); // File name without extension and .%Culture%
                        if (Culture == null)
                        {
                            // Each standard file adds one node whose Tag and grid slot equal its
                            // index; the array already has one slot, so resizing starts with the
                            // second node.
                            treeView.Nodes.Add(Resname);
                            Count = treeView.Nodes.Count;
                            treeView.Nodes[Count - 1].Tag = Count - 1;
                            if (Count > 1)
                            {
                                Array.Resize(ref dataGridViews, Count);
                            }
                            Count = Count - 1;
                            dataGridViews[Count] = this.CreateTable(Count);
                        }
                        else
                        {
                            // search in the table for a table that has the name of the resource

                            Resname = Path.GetFileNameWithoutExtension(Resname);
                            // If no node matches, Count stays -1, and the localized file is
                            // skipped.
                            Count = -1;
                            // Compares against node names without counter, e.g. "App.FormA [3/10]"
                            // becomes "App.FormA"; the first matching node wins.
                            for (j = 0; j < treeView.Nodes.Count; j++)
                            {
                                Resname1 = GetResourcenameFromNode(j);
                                if (Resname1 == Resname)
                                {
                                    Count = j;
                                    break;
                                }
                            }
                            if (Count < 0) continue;
                        }
                        // Drops the last dot-part of the resource name, so "App.FormA" yields
                        // "App"; each distinct result is recorded once.
                        RestourceName = System.IO.Path.GetFileNameWithoutExtension(Resname);
                        if (!(AssemblyList.Contains(RestourceName)))
                        {
                            AssemblyList.Add(RestourceName);
                        }
                        
                        if (File.Exists(ResourceFile))
                        {
                            FileCount++;
                        }
                        // The reader enumerates every entry of the file; only the keys accepted by
                        // the filter below reach the grid.
                        ResourceReader rsxr = new ResourceReader(@ResourceFile);
                        Enumerator = rsxr.GetEnumerator();
                        while (Enumerator.MoveNext())
                        { // for all the items in the resource file ...
                            Resname1 = Enumerator.Key.ToString();
                            // Accepts keys ending in ".Text", ".TabText", ".ToolTip", ".Items" or
                            // ".HeaderText", indexed keys such as "comboBox1.Items3", and every
                            // key of a resource whose name contains ".Strings".
                            if (Resname1.EndsWith(".Text") || 
                                Resname1.EndsWith(".TabText") ||
                                Resname1.EndsWith(".ToolTip") || 
                                Resname1.EndsWith(".Items") || 
                                Resname1.EndsWith(".HeaderText") || 
                                CheckEndsWithIndex(Resname1, ".Items") || 
                                Resname.Contains(".Strings"))                               
                            { // ... we want these items
                                // A fresh three-cell row per entry; when the key already exists
                                // its name and standard text are copied in, so replacing the row
                                // keeps them.
                                TableRow = new String[3];
                                TableRow[0] = "";
                                TableRow[1] = "";
                                TableRow[2] = "";
                                RealCount = -1;
                                // Linear search of column 0 for the key; RealCount ends as the
                                // matching row index or -1.
                                if (dataGridViews[Count].RowCount > 0)
                                {
                                    for (RowIndex = 0; RowIndex < dataGridViews[Count].RowCount; RowIndex++)
                                    {
                                        if (dataGridViews[Count][0, RowIndex].Value != null)
                                        {
                                            CellName = dataGridViews[Count][0, RowIndex].Value.ToString();

                                            // Try to recognise the found the resource name
                                            // maybe it is already there
                                            if (CellName == Resname1)
                                            { // found ...
                                                for (k = 0; k < 2; k++)
                                                { // columns in the table: name and standard text
                                                    if (dataGridViews[Count][k, RowIndex].Value != null)
                                                    {
                                                        TableRow[k] = dataGridViews[Count][k, RowIndex].Value.ToString();
                                                    }
                                                }
                                                RealCount = RowIndex; // also remember index of where found ...
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (RealCount < 0) // if not found
                                {
                                    TableRow[0] = Resname1; // resource name
                                }
                                // The standard pass writes column 1, the culture pass column 2; a
                                // localized key missing from the standard table becomes a new row
                                // with an empty standard text.
                                int TextColIndex = (Culture != null) ? 2 : 1;
                                TableRow[TextColIndex] = Enumerator.Value.ToString(); // standard or localized text

                                if (RealCount < 0)
                                { // if not found add to the table
                                    dataGridViews[Count].Rows.Add(TableRow);
                                    RealCount = dataGridViews[Count].RowCount - 1; // and remember position
                                }
                                else
                                { // if found replace in the table           
                                    // Remove followed by Insert at the same index replaces the row
                                    // in place, so row order stays as first loaded.
                                    dataGridViews[Count].Rows.RemoveAt(RealCount);
                                    dataGridViews[Count].Rows.Insert(RealCount, TableRow);
                                }
                            }
                        }
                        dataGridViews[Count].AutoResizeRows();
                        dataGridViews[Count].AutoResizeColumns();
                        // Refreshes the node counter after every file, so the tree shows e.g.
                        // "App.FormA [4/10]" as soon as a localized file is read.
                        CountLocalizedResources(Count, true);
                        rsxr.Close();

                    }
                }
            }
            // FileCount counts only files that exist when read, which every name returned by
            // GetFiles normally does.
            if (FileCount != 0)
            {
                Report(string.Format("  {0} resource(s) files loaded.", FileCount));
            }
            else
            {
                Report("  No resource files loaded.");
            }

            // Selects the first node whose grid has rows, which raises treeView_AfterSelect to
            // show that grid; nodes with empty grids are skipped and the loop stops after one
            // selection.
            for (i = 0; i < treeView.Nodes.Count; i++)
            {
                if (dataGridViews[i].RowCount > 0)
                {
                    this.treeView.SelectedNode = this.treeView.Nodes[i];
                    dataGridViews[i].AutoResizeColumns();
                }
                else
                {
                    continue;
                }

                break;
            }
            // Longest names first, so the prefix matching in CompileResources assigns each file to
            // its most specific assembly.
            SortAssemblyList();
            return FileCount;
        }

        // Save the resources in the files

		protected void SaveResources(string Dir, string Culture)
		{
			int         i;
			string      ResDir=null, ResExtens;
			string      Name, FileName = null;
			IResourceWriter rsxw=null;
			object      StandardResource, LocalizedResource=null;
			int         Count=0;
			
			// With a culture, files go to Localized\<culture> as "<name>.<culture>.resources",
			// e.g. "App.FormA.de.resources" for culture "de"; with a null culture they go to Dir
			// with a plain ".resources" extension.
			ResDir = Dir;
			ResExtens = ".resources";

			if (Culture != null)
			{
				ResExtens = "." + Culture + ResExtens;
				ResDir = Path.Combine(Path.Combine(Appl.Directories.SourceDir, "Localized"), Culture);
				if (!Directory.Exists(ResDir))
				{ 
					Directory.CreateDirectory(ResDir);
				}
			}
			
			Report("Saving localized resources ...");
			Report("  Directory: " + ResDir);
			for (i = 0; i < treeView.Nodes.Count; i++) 
			{
				Name = GetResourcenameFromNode(i) + ResExtens;
				FileName = Path.Combine(ResDir, Name);
				// A grid without rows produces no file, so an older file of that name on disk is
				// left untouched.
				if (dataGridViews[i].RowCount > 0)
				{
					// ResourceWriter creates the file anew, replacing any existing file with the
					// same name.
					rsxw = new ResourceWriter(@FileName);

                    Report("  Saving \"" + Path.GetFileName(FileName) + "\"");
					for (int j = 0; j < dataGridViews[i].RowCount; j++)
					{
						StandardResource = dataGridViews[i][0, j].Value;
						LocalizedResource = dataGridViews[i][2, j].Value;
						// Only rows with both a key and non-empty localized text are written; rows
						// still untranslated are left out of the file.
						if (StandardResource != null && LocalizedResource != null && 
							StandardResource.ToString().Length != 0 &&
							LocalizedResource.ToString().Length != 0)
						{
							rsxw.AddResource(StandardResource.ToString(), LocalizedResource.ToString());
						}
					}
					// Close writes the collected entries to disk; Count tallies the files written
					// for the report.
					rsxw.Close();
					Count++;
				}
			}
			if (Count != 0)
			{
				Report(String.Format("  {0} resource(s) files saved.", Count));
			}
		}


		protected void CompileResources()
		{
			Process      p;
			string       Resexe;
            string       ResourceFile;
            string       Dir, ResExtens, OutDir;
            int SatFound, SatFailed;
            int i, j, k;
            string[] AssFile;
            string[] AssPath;
            string KeyElem;

			// Al.exe is expected next to this program's executable; if it is missing, only an
			// error box is shown and nothing is compiled.
			Resexe = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Al.exe");
			ResExtens = ".resources";
			Dir = Path.Combine(Appl.Directories.SourceDir, "Localized");
			// Satellite assemblies go to Lang\<culture> under the source directory.
			OutDir = Path.Combine(Appl.Directories.SourceDir, "Lang\\" + Appl.Main.Culture);
			Report("Compiling " + treeView.Nodes.Count.ToString() + " localized resource files in " + 						AssemblyList.Count.ToString()  + " assemblies ...");
			
			SatFound = 0;
            SatFailed = 0;
			if (File.Exists(Resexe))
			{
				// Yes saves first, No compiles from the files already on disk, Cancel aborts
				// before anything runs.
				if (Dirty) // Data not yet saved
				{
					DialogResult DR;
					DR = MessageBox.Show("Resources are not saved, compilation will be done with old data. Do you want to save data first",
						"Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
					if (DR == DialogResult.Yes)
					{
						SaveResources(Appl.Directories.SourceDir, Appl.Main.Culture);
						Dirty = false;
						Enabling();						
					}
					else if (DR == DialogResult.Cancel)
					{
						return;
					}
				}
				// One Al.exe command line per assembly name; a name containing a dot, e.g.
				// "App.Sub", yields "App.Sub.resources.dll", while every dot-free name is given
				// the same fixed file name.
				AssFile = new String[AssemblyList.Count];
				AssPath = new String[AssemblyList.Count]; // for Display
				
				for (k = 0; k < AssFile.Length; k++) 
				{
					KeyElem = AssemblyList[k].ToString();
					if (KeyElem.IndexOf('.') >= 0)
					{
						AssPath[k] = KeyElem + ".resources.dll";
					}
					else
					{
						AssPath[k] = "TelroTor.resources.dll";
					}
											
					// Builds the linker options: no banner, a library target, the active culture
					// and the output path; /embed options are appended per resource file below.
					AssFile[k] = "";									
					AssFile[k] = AssFile[k] + " /nologo";
					AssFile[k] = AssFile[k] + " /t:lib";
					AssFile[k] = AssFile[k] + " /culture:\"" + Appl.Main.Culture + "\"";
					AssFile[k] = AssFile[k] + " /out:\"" + Path.Combine(OutDir, AssPath[k]) + "\"";
					// CreateDirectory does nothing when the folder already exists, so calling it
					// once per assembly is harmless.
					Directory.CreateDirectory(OutDir);
				}
				if (Appl.Main.Culture != null)
				{ // set localized resource directory
					ResExtens = "." + Appl.Main.Culture + ResExtens;
					Dir = Path.Combine(Path.Combine(Appl.Directories.SourceDir, "Localized"), Appl.Main.Culture);
					if (!Directory.Exists(Dir))
					{ 
						Directory.CreateDirectory(Dir);
					}
				}
				// collect resource files for assemblies
				for (i = 0; i < treeView.Nodes.Count; i++)
				{
					// Assigns each node to the first assembly whose name is a prefix of it; thanks
					// to the longest-first order "App.Sub.FormA" goes to "App.Sub" rather than
					// "App". Nodes without a match, and localized files not present on disk, are
					// not embedded.
					KeyElem = GetResourcenameFromNode(i);
					j = -1;
					for (k = 0; k < AssFile.Length; k++)
					{
						if (KeyElem.StartsWith(AssemblyList[k].ToString()))
						{
							j = k;
							break;
						}
					}
					if (j >= 0) // add to resource compiler command line
					{
						KeyElem = KeyElem + ResExtens;
						KeyElem = Path.Combine(Dir, KeyElem);
						if (File.Exists(KeyElem))
						{
							AssFile[j] = AssFile[j] + " /embed:\"" + KeyElem + "\"";	
						}
					}
				}
				// Runs Al.exe once per assembly, one after another, with a hidden window and
				// standard output captured.
				for (i = 0; i < AssFile.Length; i++)
				{
					p = new Process();
					try
					{
						p.StartInfo.FileName = Resexe;
						p.StartInfo.Arguments = AssFile[i];
						Report("  Compiling satellite assembly: " + AssPath[i]);
						Report("  Running: " + p.StartInfo.FileName);
						Report("  Arguments: " + p.StartInfo.Arguments);
						p.StartInfo.UseShellExecute = false;
						p.StartInfo.RedirectStandardOutput = true;
						p.StartInfo.CreateNoWindow = true;
						p.Start();
						// Blocks until the process ends, checking once per second;
						// WaitForExit(1000) returns true as soon as it has exited.
						while (true)
						{
							if (!p.HasExited)
							{ // keep Windows going
								p.Refresh();
							}
							if (p.WaitForExit(1000))
							{
								break;
							}
						}
					} 
					finally
					{
						// The captured output is reported after the process ends, and a non-zero
						// exit code counts the assembly as failed.
						ResourceFile = p.StandardOutput.ReadToEnd();
						if (ResourceFile != null && ResourceFile.Length != 0)
						{
							Report(ResourceFile);
						}
						
						if (p.ExitCode != 0)
						{
							SatFailed++;
						}
						else
						{
							Report("  Success");
							SatFound++;
						}
						if (p != null)
						{ 
						    p.Close();
						}
					}
				}					
				Report("  " + (SatFound + SatFailed).ToString() + " assemblies compiled (" + "success: " + SatFound.ToString() + ", " + "failed: " + SatFailed.ToString() + ")");

			}
			else
			{
				MessageBox.Show(Resexe + "\" not found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }


        // A simple report

        protected void Report(string s)
        {
            // The log always ends with a "---" line; each message is inserted just above it so the
            // marker stays last.
            if (listBoxReport.Items.Count == 0) listBoxReport.Items.Add("---");
            listBoxReport.Items.Insert(listBoxReport.Items.Count - 1, s);
            // Scrolls so the newest lines are visible: with 20 items, a height of 104 and item
            // height 13 (8 visible rows), TopIndex becomes min(max(0, 19 - 8 + 2), 19) = 13.
            listBoxReport.TopIndex = Math.Min(Math.Max(0, listBoxReport.Items.Count - 1 - listBoxReport.Height/listBoxReport.ItemHeight+2), listBoxReport.Items.Count-1);
        }

        /// <summary>
        /// With tree nodes there are resource names like "FormA [9/12]",
        /// this function extracts the resource name
        /// </summary>
        /// <param name="i">index of the node</param>
        /// <returns>Resource name</returns>
        protected string GetResourcenameFromNode(int i)
        {
            // Cuts at the first occurrence of " [", so anything after it is discarded; text
            // without it is returned unchanged.
            string R=null, R1=null;
            int k;
            R = treeView.Nodes[i].Text;
            if (R.Contains(" ["))
            {
                k=R.IndexOf(" [");
                R1 = R.Remove(k, R.Length - k);
            }
            else
            {
                R1=R;
            }
            return R1;
        }


        /// <summary>
        /// Count the localized resources (not empty string)
        /// </summary>
        /// <param name="i">index of the node</param>
        /// <param name="UpdateTreeView">if true the nodes name extended by the number of localized resources / total number of resources</param>
        /// <returns>Number of localized resources</returns>
        protected int CountLocalizedResources(int i, bool UpdateTreeView)
        {
            // Counts column-2 cells holding non-empty text; e.g. 9 filled of 12 rows returns 9.
            int NumberLoc=0, k;
            int NumberTotal = dataGridViews[i].RowCount;

            for (k = 0; k < NumberTotal; k++)
            {
                if (dataGridViews[i][2, k].Value != null && dataGridViews[i][2, k].Value.ToString().Length != 0)
                {
                    NumberLoc++;
                }
            }

            if (UpdateTreeView)
            {
                // The label is rebuilt from the stripped name, so the counter is replaced, not
                // appended; a table without rows keeps its plain name because NumberLoc is then
                // always 0.
                if (NumberTotal > 0 || NumberLoc != 0)
                    treeView.Nodes[i].Text = GetResourcenameFromNode(i) + String.Format(" [{0}/{1}]", NumberLoc , NumberTotal);
            }
            return NumberLoc;
        }


        /// <summary>
        /// Looks up a culture by its English display name among all cultures and, on the first
        /// match, stores its culture name, sets the title and refreshes the menu state.
        /// </summary>
        protected void SetActiveCulture(string CultureName)
        {
            CultureInfo MyCultureInfo;
            IEnumerator MyEnumerator = null;
            MyCultureInfo = null;

            // Reset first, so a name matching no culture leaves no culture selected.
            this.Appl.Main.Culture = null;

            MyEnumerator = CultureInfo.GetCultures(CultureTypes.AllCultures).GetEnumerator();
            while (MyEnumerator.MoveNext())
            {
                MyCultureInfo = (CultureInfo)MyEnumerator.Current;

                if (CultureName == MyCultureInfo.EnglishName)
                {
                    this.Appl.Main.Culture = MyCultureInfo.Name;
                    this.Text = "Resource translator" + " [" + MyCultureInfo.Name + ": " +
                        MyCultureInfo.EnglishName + " / " + MyCultureInfo.NativeName + "]";
                    Enabling();
                    break;
                }
            }
        }

        /// <summary>
        /// True when Item occurs past the first character and the text after its first occurrence
        /// parses as a whole number: "comboBox1.Items3" gives rest "3" and true, while
        /// "comboBox1.Items" gives an empty rest and false.
        /// </summary>
        protected bool CheckEndsWithIndex(string Key, string Item)
        {
            string rest;
            decimal restValue = default(decimal);
            bool result = false;
            if (Key.IndexOf(Item) > 0)
            {
                rest = Key.Substring(Key.IndexOf(Item) + Item.Length);
                if (rest.Length > 0)
                    if (Decimal.TryParse(rest, out restValue))
                    {
                        decimal temp = Decimal.Round(restValue);
                        if (restValue == temp)
                        {
                            result = true;
                        }
                    }
            }
            return result;
        }


        /// <summary>
        /// Returns whether the caller may continue: true when nothing is unsaved, after saving
        /// (Yes) or after discarding (No); false on Cancel. Yes and No both clear Dirty.
        /// </summary>
        protected bool CheckSaving()
        {
            bool result;

            if (Dirty)
            {
                DialogResult DR;
                DR = MessageBox.Show("Unsaved Ressources. Save now?", "Warning",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (DR == DialogResult.Yes)
                {
                    SaveResources(Appl.Directories.SourceDir, Appl.Main.Culture);
                    Dirty = false;
                    result = true;
                }
                else if (DR == DialogResult.No)
                {
                    Dirty = false;
                    result = true;
                }
                else
                    result = false;
            }
            else
                result = true;
            return result;
        }
        
        
        /// <summary>
        /// Assemblies need to be compiled in certain order: larger names must be first
        /// </summary>
        protected void SortAssemblyList()
        {
            // In-place bubble sort by descending string length, repeated until a pass swaps
            // nothing; equal lengths keep their order, e.g. ["App", "App.Sub"] becomes ["App.Sub",
            // "App"].
            int i;
            object KeyElem;
            ArrayList AL;
            bool Swapped;

            AL = AssemblyList;
            do
            {
                Swapped = false;
                for (i = 0; i < AL.Count-1; i++)
                {
                    if (AL[i].ToString().Length < AL[i + 1].ToString().Length)
                    {
                        KeyElem = AL[i];
                        AL[i] = AL[i + 1];
                        AL[i + 1] = KeyElem;
                        Swapped = true;
                    }
                }
            } while (Swapped);
            return;
        }

		/// <summary>
		/// Designer layout: tree on the left, grid panel with a heading above the report list on
		/// the right; the panel initially holds the designer grid until treeView_AfterSelect swaps
		/// in a per-file grid.
		/// </summary>
		void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.splitContainerVert = new System.Windows.Forms.SplitContainer();
            this.treeView = new System.Windows.Forms.TreeView();
            this.splitContainerHorz = new System.Windows.Forms.SplitContainer();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNewText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelHead = new System.Windows.Forms.Label();
            this.listBoxReport = new System.Windows.Forms.ListBox();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mOpenResources = new System.Windows.Forms.ToolStripMenuItem();
            this.mSaveResources = new System.Windows.Forms.ToolStripMenuItem();
            this.mSaveResourcesAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mCompileResources = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnOpenResources = new System.Windows.Forms.ToolStripButton();
            this.btnSaveResources = new System.Windows.Forms.ToolStripButton();
            this.btnCompileResources = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStripColumn2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemGetStandardRes = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemGetStandardResSingle = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemGetStandardResTable = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemGetStandardResAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDelLocalizedRes = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDelLocalizedResSingle = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDelLocalizedResTable = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDelLocalizedResAll = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerVert.Panel1.SuspendLayout();
            this.splitContainerVert.Panel2.SuspendLayout();
            this.splitContainerVert.SuspendLayout();
            this.splitContainerHorz.Panel1.SuspendLayout();
            this.splitContainerHorz.Panel2.SuspendLayout();
            this.splitContainerHorz.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.contextMenuStripColumn2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerVert
            // 
            this.splitContainerVert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerVert.Location = new System.Drawing.Point(0, 49);
            this.splitContainerVert.Name = "splitContainerVert";
            // 
            // splitContainerVert.Panel1
            // 
            this.splitContainerVert.Panel1.Controls.Add(this.treeView);
            // 
            // splitContainerVert.Panel2
            // 
            this.splitContainerVert.Panel2.Controls.Add(this.splitContainerHorz);
            this.splitContainerVert.Size = new System.Drawing.Size(784, 515);
            this.splitContainerVert.SplitterDistance = 150;
            this.splitContainerVert.TabIndex = 4;
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(150, 515);
            this.treeView.TabIndex = 4;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // splitContainerHorz
            // 
            this.splitContainerHorz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerHorz.Location = new System.Drawing.Point(0, 0);
            this.splitContainerHorz.Name = "splitContainerHorz";
            this.splitContainerHorz.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerHorz.Panel1
            // 
            this.splitContainerHorz.Panel1.Controls.Add(this.panelGrid);
            this.splitContainerHorz.Panel1.Controls.Add(this.labelHead);
            // 
            // splitContainerHorz.Panel2
            // 
            this.splitContainerHorz.Panel2.Controls.Add(this.listBoxReport);
            this.splitContainerHorz.Size = new System.Drawing.Size(630, 515);
            this.splitContainerHorz.SplitterDistance = 403;
            this.splitContainerHorz.TabIndex = 4;
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.dataGridView);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(0, 18);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(630, 385);
            this.panelGrid.TabIndex = 5;
            // 
            // dataGridView
            // 
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnText,
            this.ColumnNewText});
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(630, 385);
            this.dataGridView.TabIndex = 3;
            this.dataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView_CellBeginEdit);
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
            this.dataGridView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.Width = 250;
            // 
            // ColumnText
            // 
            this.ColumnText.HeaderText = "Text";
            this.ColumnText.Name = "ColumnText";
            // 
            // ColumnNewText
            // 
            this.ColumnNewText.HeaderText = "New Text";
            this.ColumnNewText.Name = "ColumnNewText";
            // 
            // labelHead
            // 
            this.labelHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHead.Location = new System.Drawing.Point(0, 0);
            this.labelHead.Name = "labelHead";
            this.labelHead.Size = new System.Drawing.Size(630, 18);
            this.labelHead.TabIndex = 4;
            this.labelHead.Text = "Resourcefile";
            // 
            // listBoxReport
            // 
            this.listBoxReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxReport.FormattingEnabled = true;
            this.listBoxReport.HorizontalScrollbar = true;
            this.listBoxReport.Location = new System.Drawing.Point(0, 0);
            this.listBoxReport.Name = "listBoxReport";
            this.listBoxReport.Size = new System.Drawing.Size(630, 108);
            this.listBoxReport.TabIndex = 0;
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(784, 24);
            this.menuStrip.TabIndex = 5;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mOpenResources,
            this.mSaveResources,
            this.mSaveResourcesAs,
            this.mCompileResources,
            this.toolStripMenuItem1,
            this.mExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // mOpenResources
            // 
            this.mOpenResources.Image = ((System.Drawing.Image)(resources.GetObject("mOpenResources.Image")));
            this.mOpenResources.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mOpenResources.Name = "mOpenResources";
            this.mOpenResources.Size = new System.Drawing.Size(172, 22);
            this.mOpenResources.Text = "Open resources";
            this.mOpenResources.Click += new System.EventHandler(this.mOpenResources_Click);
            // 
            // mSaveResources
            // 
            this.mSaveResources.Image = ((System.Drawing.Image)(resources.GetObject("mSaveResources.Image")));
            this.mSaveResources.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mSaveResources.Name = "mSaveResources";
            this.mSaveResources.Size = new System.Drawing.Size(172, 22);
            this.mSaveResources.Text = "Save resource";
            this.mSaveResources.Click += new System.EventHandler(this.mSaveResources_Click);
            // 
            // mSaveResourcesAs
            // 
            this.mSaveResourcesAs.Name = "mSaveResourcesAs";
            this.mSaveResourcesAs.Size = new System.Drawing.Size(172, 22);
            this.mSaveResourcesAs.Text = "Save resource as ...";
            this.mSaveResourcesAs.Click += new System.EventHandler(this.mSaveResourcesAs_Click);
            // 
            // mCompileResources
            // 
            this.mCompileResources.Image = ((System.Drawing.Image)(resources.GetObject("mCompileResources.Image")));
            this.mCompileResources.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mCompileResources.Name = "mCompileResources";
            this.mCompileResources.Size = new System.Drawing.Size(172, 22);
            this.mCompileResources.Text = "Compile resource";
            this.mCompileResources.Click += new System.EventHandler(this.mCompileResources_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(169, 6);
            // 
            // mExit
            // 
            this.mExit.Name = "mExit";
            this.mExit.Size = new System.Drawing.Size(172, 22);
            this.mExit.Text = "Exit";
            this.mExit.Click += new System.EventHandler(this.mExit_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpenResources,
            this.btnSaveResources,
            this.btnCompileResources});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(784, 25);
            this.toolStrip.TabIndex = 6;
            this.toolStrip.Text = "toolStrip1";
            // 
            // btnOpenResources
            // 
            this.btnOpenResources.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOpenResources.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenResources.Image")));
            this.btnOpenResources.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenResources.Name = "btnOpenResources";
            this.btnOpenResources.Size = new System.Drawing.Size(23, 22);
            this.btnOpenResources.Text = "Open resources";
            this.btnOpenResources.Click += new System.EventHandler(this.mOpenResources_Click);
            // 
            // btnSaveResources
            // 
            this.btnSaveResources.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveResources.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveResources.Image")));
            this.btnSaveResources.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveResources.Name = "btnSaveResources";
            this.btnSaveResources.Size = new System.Drawing.Size(23, 22);
            this.btnSaveResources.Text = "Save Resources";
            this.btnSaveResources.Click += new System.EventHandler(this.mSaveResources_Click);
            // 
            // btnCompileResources
            // 
            this.btnCompileResources.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCompileResources.Image = ((System.Drawing.Image)(resources.GetObject("btnCompileResources.Image")));
            this.btnCompileResources.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCompileResources.Name = "btnCompileResources";
            this.btnCompileResources.Size = new System.Drawing.Size(23, 22);
            this.btnCompileResources.Text = "Compile resources";
            this.btnCompileResources.Click += new System.EventHandler(this.mCompileResources_Click);
            // 
            // contextMenuStripColumn2
            // 
            this.contextMenuStripColumn2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemCut,
            this.ToolStripMenuItemCopy,
            this.ToolStripMenuItemPaste,
            this.toolStripMenuItem2,
            this.ToolStripMenuItemGetStandardRes,
            this.ToolStripMenuItemDelLocalizedRes});
            this.contextMenuStripColumn2.Name = "contextMenuStripColumn2";
            this.contextMenuStripColumn2.Size = new System.Drawing.Size(232, 120);
            this.contextMenuStripColumn2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripColumn2_Opening);
            // 
            // ToolStripMenuItemCut
            // 
            this.ToolStripMenuItemCut.Name = "ToolStripMenuItemCut";
            this.ToolStripMenuItemCut.Size = new System.Drawing.Size(231, 22);
            this.ToolStripMenuItemCut.Text = "Cut";
            this.ToolStripMenuItemCut.Click += new System.EventHandler(this.ToolStripMenuItemCut_Click);
            // 
            // ToolStripMenuItemCopy
            // 
            this.ToolStripMenuItemCopy.Name = "ToolStripMenuItemCopy";
            this.ToolStripMenuItemCopy.Size = new System.Drawing.Size(231, 22);
            this.ToolStripMenuItemCopy.Text = "Copy";
            this.ToolStripMenuItemCopy.Click += new System.EventHandler(this.ToolStripMenuItemCopy_Click);
            // 
            // ToolStripMenuItemPaste
            // 
            this.ToolStripMenuItemPaste.Name = "ToolStripMenuItemPaste";
            this.ToolStripMenuItemPaste.Size = new System.Drawing.Size(231, 22);
            this.ToolStripMenuItemPaste.Text = "Paste";
            this.ToolStripMenuItemPaste.Click += new System.EventHandler(this.ToolStripMenuItemPaste_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(228, 6);
            // 
            // ToolStripMenuItemGetStandardRes
            // 
            this.ToolStripMenuItemGetStandardRes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemGetStandardResSingle,
            this.ToolStripMenuItemGetStandardResTable,
            this.ToolStripMenuItemGetStandardResAll});
            this.ToolStripMenuItemGetStandardRes.Name = "ToolStripMenuItemGetStandardRes";
            this.ToolStripMenuItemGetStandardRes.Size = new System.Drawing.Size(231, 22);
            this.ToolStripMenuItemGetStandardRes.Text = "Get standard resource texts";
            // 
            // ToolStripMenuItemGetStandardResSingle
            // 
            this.ToolStripMenuItemGetStandardResSingle.Name = "ToolStripMenuItemGetStandardResSingle";
            this.ToolStripMenuItemGetStandardResSingle.Size = new System.Drawing.Size(195, 22);
            this.ToolStripMenuItemGetStandardResSingle.Text = "Selected resource";
            this.ToolStripMenuItemGetStandardResSingle.Click += new System.EventHandler(this.ToolStripMenuItemGetStandardResSingle_Click);
            // 
            // ToolStripMenuItemGetStandardResTable
            // 
            this.ToolStripMenuItemGetStandardResTable.Name = "ToolStripMenuItemGetStandardResTable";
            this.ToolStripMenuItemGetStandardResTable.Size = new System.Drawing.Size(195, 22);
            this.ToolStripMenuItemGetStandardResTable.Text = "Selected resource table";
            this.ToolStripMenuItemGetStandardResTable.Click += new System.EventHandler(this.ToolStripMenuItemGetStandardResTable_Click);
            // 
            // ToolStripMenuItemGetStandardResAll
            // 
            this.ToolStripMenuItemGetStandardResAll.Name = "ToolStripMenuItemGetStandardResAll";
            this.ToolStripMenuItemGetStandardResAll.Size = new System.Drawing.Size(195, 22);
            this.ToolStripMenuItemGetStandardResAll.Text = "All resources";
            this.ToolStripMenuItemGetStandardResAll.Click += new System.EventHandler(this.ToolStripMenuItemGetStandardResAll_Click);
            // 
            // ToolStripMenuItemDelLocalizedRes
            // 
            this.ToolStripMenuItemDelLocalizedRes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemDelLocalizedResSingle,
            this.ToolStripMenuItemDelLocalizedResTable,
            this.ToolStripMenuItemDelLocalizedResAll});
            this.ToolStripMenuItemDelLocalizedRes.Name = "ToolStripMenuItemDelLocalizedRes";
            this.ToolStripMenuItemDelLocalizedRes.Size = new System.Drawing.Size(231, 22);
            this.ToolStripMenuItemDelLocalizedRes.Text = "Delete localized resource texts";
            // 
            // ToolStripMenuItemDelLocalizedResSingle
            // 
            this.ToolStripMenuItemDelLocalizedResSingle.Name = "ToolStripMenuItemDelLocalizedResSingle";
            this.ToolStripMenuItemDelLocalizedResSingle.Size = new System.Drawing.Size(195, 22);
            this.ToolStripMenuItemDelLocalizedResSingle.Text = "Selected resource";
            this.ToolStripMenuItemDelLocalizedResSingle.Click += new System.EventHandler(this.ToolStripMenuItemDelLocalizedResSingle_Click);
            // 
            // ToolStripMenuItemDelLocalizedResTable
            // 
            this.ToolStripMenuItemDelLocalizedResTable.Name = "ToolStripMenuItemDelLocalizedResTable";
            this.ToolStripMenuItemDelLocalizedResTable.Size = new System.Drawing.Size(195, 22);
            this.ToolStripMenuItemDelLocalizedResTable.Text = "Selected resource table";
            this.ToolStripMenuItemDelLocalizedResTable.Click += new System.EventHandler(this.ToolStripMenuItemDelLocalizedResTable_Click);
            // 
            // ToolStripMenuItemDelLocalizedResAll
            // 
            this.ToolStripMenuItemDelLocalizedResAll.Name = "ToolStripMenuItemDelLocalizedResAll";
            this.ToolStripMenuItemDelLocalizedResAll.Size = new System.Drawing.Size(195, 22);
            this.ToolStripMenuItemDelLocalizedResAll.Text = "All resources";
            this.ToolStripMenuItemDelLocalizedResAll.Click += new System.EventHandler(this.ToolStripMenuItemDelLocalizedResAll_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.splitContainerVert);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Resource translator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.splitContainerVert.Panel1.ResumeLayout(false);
            this.splitContainerVert.Panel2.ResumeLayout(false);
            this.splitContainerVert.ResumeLayout(false);
            this.splitContainerHorz.Panel1.ResumeLayout(false);
            this.splitContainerHorz.Panel2.ResumeLayout(false);
            this.splitContainerHorz.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.contextMenuStripColumn2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}


		/// <summary>
		/// Shows the grid of the selected node in the panel, sets the heading to the node name,
		/// highlights the node and stores its index in TabIndex; the length check guards nodes
		/// without a grid.
		/// </summary>
		void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		// select a node of the tree view
        {
            // Layout is suspended while the panel content is swapped and resumed once at the end.
            panelGrid.SuspendLayout();
            panelGrid.Controls.Clear();

            // mark all nodes standard
            for (int i = 0; i < treeView.Nodes.Count; i++)
            {
                treeView.Nodes[i].BackColor = System.Drawing.SystemColors.Window;
            }
            //find the selected node
            for (int i = 0; i < treeView.Nodes.Count; i++)
            {
                if (e.Node  == treeView.Nodes[i] && i < dataGridViews.Length)
                {
                    panelGrid.Controls.Add(dataGridViews[i]);
                    dataGridViews[i].Size = panelGrid.Size;
                    dataGridViews[i].AutoResizeColumns();
                    labelHead.Text = GetResourcenameFromNode(i);
                    treeView.Nodes[i].BackColor = System.Drawing.Color.LightBlue; // mark selected node
                    TabIndex = i;
                }
            }
            panelGrid.ResumeLayout(false);
        }


		void mExit_Click(object sender, EventArgs e)
		// exit the program
		{
			Application.Exit();
		}


		/// <summary>
		/// Builds all satellite assemblies for the active culture from the localized resource
		/// files.
		/// </summary>
		void mCompileResources_Click(object sender, EventArgs e)
		// compile all satellite assemblies with the localized resources
		{	CompileResources();
			return;
		}


		/// <summary>
		/// Copies column 1 into column 2 in every grid, overwriting existing localized texts,
		/// without changing Dirty or the node counters.
		/// </summary>
		void toolStripButton1_Click_1(object sender, EventArgs e)
		// copy all the standard texts to the localized texts
		// use extra button as over write warning
		{
			int         i, j;
			for (i = 0; i < treeView.Nodes.Count; i++) 
			{	if (dataGridViews[i].RowCount > 0)
				{	for (j = 0; j < dataGridViews[i].RowCount; j++)
					{	dataGridViews[i][2, j].Value = dataGridViews[i][1, j].Value;
					}
				}
			}
		}

		/// <summary>
		/// Wrapped text heights depend on column width, so rows are re-measured after every width
		/// change.
		/// </summary>
		void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		// reformat grid rows when column widths are changed
		{
			((DataGridView)sender).AutoResizeRows();
		}
        
        /// <summary>
        /// Stores the cell text at edit start, with null stored as "", so CellEndEdit can compare
        /// like with like.
        /// </summary>
        void dataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		// keep copy of a cell when edit is started
		{	int RowIndex, ColIndex;
			string s;
			ColIndex = e.ColumnIndex;
			RowIndex = e.RowIndex;
			if (((DataGridView)sender)[ColIndex, RowIndex].Value != null)
			{
				s=((DataGridView)sender)[ColIndex, RowIndex].Value.ToString();
			}
			else
			{
				s="";
			}
			OldCellContent = s;	
		}


		/// <summary>
		/// Only a real change marks the data dirty, re-measures rows and recounts; the recount uses
		/// the selected node's index, so the edited grid is assumed to be the one shown.
		/// </summary>
		void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		// reformat grid rows when editing in finished, count again number of translated texts 
		{	int RowIndex, ColIndex;
			string NewContent = null;
			ColIndex = e.ColumnIndex;
			RowIndex = e.RowIndex;
			if (((DataGridView)sender)[ColIndex, RowIndex].Value != null)
			{
				NewContent=((DataGridView)sender)[ColIndex, RowIndex].Value.ToString();
			}
			else
			{
				NewContent="";
			}

			// String.Compare is case-sensitive here, so a change in letter case alone also counts
			// as an edit.
			if (String.Compare(NewContent, OldCellContent) != 0)
			{
				Dirty = true;
				((DataGridView)sender).AutoResizeRows();
				CountLocalizedResources(treeView.SelectedNode.Index, true);
				Enabling();
			}
		}


		/// <summary>
		/// Shows the options dialog modally with the shared settings object; nothing is reloaded
		/// here after it closes.
		/// </summary>
		void optionsToolStripMenuItem_Click(object sender, EventArgs e)
		{	
			FormOptions Fo = null;
			Fo = new FormOptions(Appl);
			Fo.ShowDialog(this);
		}


		/// <summary>
		/// Asks about unsaved data first; after OK in the culture dialog it reloads column 2 for
		/// the culture now in the settings, keeping the standard tables.
		/// </summary>
		void mOpenResources_Click(object sender, EventArgs e)
		{
            FormCulture F=null;
            if (!CheckSaving()) return;
            F = new FormCulture(Appl, "Open resources");
            if (F.ShowDialog(this) == DialogResult.OK)
            {
                if (ResCount != 0)
                    OpenResources(Appl.Directories.SourceDir, Appl.Main.Culture);
                Dirty = false;
                Enabling();
            }
		}


		/// <summary>
		/// Saves for the culture currently in the settings and clears Dirty.
		/// </summary>
		void mSaveResources_Click(object sender, EventArgs e)
		{
            SaveResources(Appl.Directories.SourceDir, Appl.Main.Culture);
            Dirty = false;
            Enabling();
		}


		/// <summary>
		/// After OK in the culture dialog, saves the current grids under the culture then in the
		/// settings, so the same texts can be stored for another culture.
		/// </summary>
		void mSaveResourcesAs_Click(object sender, EventArgs e)
		{
            FormCulture F = null;
            F = new FormCulture(Appl, "Save resources as");
            if (F.ShowDialog(this) == DialogResult.OK)
            {
                if (ResCount != 0)
                    SaveResources(Appl.Directories.SourceDir, Appl.Main.Culture);
                Dirty = false;
                Enabling();
            }
		}


        /// <summary>
        /// Closing is cancelled only when the user chooses Cancel in the save prompt.
        /// </summary>
        void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		// form is closing, ask for saving if dirty
		{	e.Cancel = !CheckSaving();
		}


		void contextMenuStripCell_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		
		
		
		/// <summary>
		/// Uses the first selected cell, the only one since MultiSelect is off; the text goes to
		/// the clipboard, then the cell is cleared and the counter refreshed.
		/// </summary>
		void ToolStripMenuItemCut_Click(object sender, EventArgs e)
		// Cut the data from the selected Colum 2 cell and paste it to the desktop clipboard 
		{	DataGridViewSelectedCellCollection SCC;
			SCC = dataGridViews[TabIndex].SelectedCells;
			if (SCC[0].Value != null)
			{
				Clipboard.SetText(SCC[0].Value.ToString());
				SCC[0].Value = null;
				Dirty = true;
				CountLocalizedResources(TabIndex, true);
				Enabling();
			}
		}


		/// <summary>
		/// Copies the selected cell's text to the clipboard without changing any data.
		/// </summary>
		void ToolStripMenuItemCopy_Click(object sender, EventArgs e)
		// Copy the data from the selected Colum 2 cell into the desktop clipboard 
		{	DataGridViewSelectedCellCollection SCC;
			SCC = dataGridViews[TabIndex].SelectedCells;
			if (SCC[0].Value != null)
			{
				Clipboard.SetText(SCC[0].Value.ToString());
			}
		}


		/// <summary>
		/// Accepts clipboard text only into the localized column and marks the data dirty.
		/// </summary>
		void ToolStripMenuItemPaste_Click(object sender, EventArgs e)
		// Paste the data from the desktop clipboard into to the selected Colum 2 cell 
		{	DataGridViewSelectedCellCollection SCC;
			SCC = dataGridViews[TabIndex].SelectedCells;
			if (SCC[0].ColumnIndex == 2 &&  Clipboard.ContainsText())
			{
				SCC[0].Value = Clipboard.GetText();
				Dirty = true;
				Enabling();
			}
		}


		/// <summary>
		/// No selection cancels the menu; Cut and Paste appear only in the localized column, Copy
		/// in the standard and localized columns.
		/// </summary>
		void contextMenuStripColumn2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		// decide which function is displayed in the context menue, only allow pasting in second column
		{	DataGridViewSelectedCellCollection SCC;
			SCC = dataGridViews[TabIndex].SelectedCells;
			if (SCC.Count == 0) { e.Cancel = true; return; }
			ToolStripMenuItemCut.Visible = (SCC[0].ColumnIndex == 2);
			ToolStripMenuItemCopy.Visible = (SCC[0].ColumnIndex > 0);
			ToolStripMenuItemPaste.Visible = (SCC[0].ColumnIndex == 2);
		}


		void dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
		}


		/// <summary>
		/// Copies the standard text of the selected row into its localized cell, then marks the
		/// data dirty and refreshes the counter.
		/// </summary>
		void ToolStripMenuItemGetStandardResSingle_Click(object sender, EventArgs e)
		// copy one standard text into the corresponding text column
		{	DataGridViewRow Row=null;


			Row = dataGridViews[TabIndex].Rows[dataGridViews[TabIndex].SelectedCells[0].RowIndex];
			Row.Cells[2].Value = Row.Cells[1].Value;
			dataGridViews[TabIndex].AutoResizeColumns();
			Dirty = true;
			CountLocalizedResources(TabIndex, true);
			Enabling();
		}


		/// <summary>
		/// After confirmation, copies every standard text of the shown table into its localized
		/// cell.
		/// </summary>
		void ToolStripMenuItemGetStandardResTable_Click(object sender, EventArgs e)
		// copy one table of standard texts into the corresponding text column
		{	DataGridViewRow Row=null;
			
			if (MessageBox.Show("This will overwrite all localized resources in the selected table!\nProceed?",
     			               	"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				foreach (DataGridViewRow Row_loopVariable in dataGridViews[TabIndex].Rows)
				{
					Row = Row_loopVariable;
					Row.Cells[2].Value = Row.Cells[1].Value;
				}
				dataGridViews[TabIndex].AutoResizeColumns();
				Dirty = true;
				CountLocalizedResources(TabIndex, true);
				Enabling();
			}
		}


		
		/// <summary>
		/// After confirmation, does the same for every table and refreshes each node's counter
		/// before marking the data dirty once.
		/// </summary>
		void ToolStripMenuItemGetStandardResAll_Click(object sender, EventArgs e)
		// copy all tables of standard texts into the corresponding text columns
		{	
			DataGridViewRow Row=null;

			if (MessageBox.Show("This will overwrite all localized resources!\nProceed?",
			                    "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				for (int i = 0; i < dataGridViews.Length; i++) 
				{	foreach (DataGridViewRow Row_loopVariable in dataGridViews[i].Rows)
					{
						Row = Row_loopVariable;
						Row.Cells[2].Value = Row.Cells[1].Value;
					}
					dataGridViews[i].AutoResizeColumns();
					CountLocalizedResources(i, true);
				}
				Dirty = true;
				Enabling();
			}
		}


		/// <summary>
		/// Clears the localized cell of the selected row and refreshes the counter.
		/// </summary>
		void ToolStripMenuItemDelLocalizedResSingle_Click(object sender, EventArgs e)
		// delete localized text in the text columns of the selected resource
		{	DataGridViewRow Row=null;
			Row = dataGridViews[TabIndex].Rows[dataGridViews[TabIndex].SelectedCells[0].RowIndex];
			Row.Cells[2].Value = null;
			dataGridViews[TabIndex].AutoResizeColumns();
			Dirty = true;
			CountLocalizedResources(TabIndex, true);
			Enabling();
		}


		/// <summary>
		/// After confirmation, clears every localized cell of the shown table.
		/// </summary>
		void ToolStripMenuItemDelLocalizedResTable_Click(object sender, EventArgs e)
		// delete localized text in the text columns of the selected table
		{	DataGridViewRow Row=null;

			if (MessageBox.Show("This will delete all localized resources in the selected table!\nProceed?",
				"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				foreach (DataGridViewRow Row_loopVariable in dataGridViews[TabIndex].Rows)
				{
					Row = Row_loopVariable;
					Row.Cells[2].Value = null;
				}
				dataGridViews[TabIndex].AutoResizeColumns();
				Dirty = true;
				CountLocalizedResources(TabIndex, true);
				Enabling();
			}
		}
		
		
		/// <summary>
		/// After confirmation, clears the localized column of every table and refreshes all
		/// counters.
		/// </summary>
		void ToolStripMenuItemDelLocalizedResAll_Click(object sender, EventArgs e)
		// delete localized text in the text columns of all resources
		{	DataGridViewRow Row=null;

			if (MessageBox.Show("This will delete all localized resources!\nProceed?",
                				"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				for (int i = 0; i < dataGridViews.Length; i++) 
				{	foreach (DataGridViewRow Row_loopVariable in dataGridViews[i].Rows)
					{
						Row = Row_loopVariable;
						Row.Cells[2].Value = null;
					}
					dataGridViews[i].AutoResizeColumns();
					CountLocalizedResources(i, true);
				}
				Dirty = true;
				Enabling();
			}
		}

        /// <summary>
        /// When disposing, the window layout is saved first; the finally makes sure the base
        /// disposal still runs if saving throws. The attribute allows this method's exception
        /// handling to apply to corrupted-state exceptions on .NET Framework.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    SaveWindowSettings();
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
