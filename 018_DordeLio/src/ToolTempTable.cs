#pragma warning disable 1591

using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DordeLio
{
    /// <summary>
    /// Debug tool window: the temperature tables the filter graph reports (primary, primary
    /// normalized, norm and energy table, each indexed by ADU from its zero index) side by side,
    /// and the sample points of the emission table.
    /// </summary>
    public class ToolTempTable : DockContent
    {
        protected bool MustRestore;
        // 0 primary, 1 primary normalized, 2 norm, 3 energy
        private float[][] tables = new float[4][];
        /// <summary>
        /// The zero index is the array index that holds ADU 0, so entry j stands for ADU j −
        /// zeroIndex.
        /// </summary>
        private int[] zeroIndices = new int[4];
        private FilterGraph.ETSample[] samplePoints;
        private int first, count;
        private ListView listViewTables;
        private ListView listViewSamples;
        private SplitContainer splitContainer;

        public ToolTempTable()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.splitContainer = new SplitContainer();
            this.listViewTables = new ListView();
            this.listViewSamples = new ListView();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();

            this.listViewTables.Name = "listViewTables";
            this.listViewTables.Dock = DockStyle.Fill;
            this.listViewTables.View = View.Details;
            this.listViewTables.FullRowSelect = true;
            this.listViewTables.VirtualMode = true;
            this.listViewTables.Columns.Add("ADU", 60);
            this.listViewTables.Columns.Add("Primary", 80);
            this.listViewTables.Columns.Add("PrimaryNormalized", 80);
            this.listViewTables.Columns.Add("Norm", 80);
            this.listViewTables.Columns.Add("Energy", 80);
            this.listViewTables.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.listViewTables_RetrieveVirtualItem);

            this.listViewSamples.Name = "listViewSamples";
            this.listViewSamples.Dock = DockStyle.Fill;
            this.listViewSamples.View = View.Details;
            this.listViewSamples.FullRowSelect = true;
            this.listViewSamples.Columns.Add("ADU", 60);
            this.listViewSamples.Columns.Add("Temp", 80);

            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Panel1.Controls.Add(this.listViewTables);
            this.splitContainer.Panel2.Controls.Add(this.listViewSamples);

            this.ClientSize = new Size(480, 320);
            this.Controls.Add(this.splitContainer);
            this.DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            this.HideOnClose = true;
            this.Name = "ToolTempTable";
            this.TabText = "TempTable";
            this.Text = "TempTable";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Remembers whether the panel was visible, so ShowExt reopens only a panel that was open
        /// when it was hidden.
        /// </summary>
        public void HideExt()
        {
            // Visibility is read before Hide, which would otherwise always record it as hidden.
            this.MustRestore = base.Visible;
            base.Hide();
        }

        public void ShowExt()
        {
            if (this.MustRestore)
                base.Show();
        }

        /// <summary>
        /// Empties the temperature tables, and with samples also the sample points.
        /// </summary>
        public void ClearTables(bool samples)
        {
            for (int i = 0; i < tables.Length; i++)
                tables[i] = null;
            if (samples)
                SetOnSamplePointTable(null);
            UpdateTables();
        }

        public void SetPrimaryTable(float[] Tab, ushort zeroIndex) { SetTable(0, Tab, zeroIndex); }
        public void SetPrimaryNormalizedTable(float[] Tab, ushort zeroIndex) { SetTable(1, Tab, zeroIndex); }
        public void SetNormTable(float[] Tab, ushort zeroIndex) { SetTable(2, Tab, zeroIndex); }
        public void SetEnergyTable(float[] Tab, ushort zeroIndex) { SetTable(3, Tab, zeroIndex); }

        public void SetOnSamplePointTable(FilterGraph.ETSample[] Tab)
        {
            samplePoints = Tab;
            listViewSamples.BeginUpdate();
            listViewSamples.Items.Clear();
            // A null table only empties the sample list.
            if (Tab != null)
                foreach (FilterGraph.ETSample s in Tab)
                    listViewSamples.Items.Add(new ListViewItem(new string[] {
                        s.ADU.ToString(CultureInfo.CurrentCulture), s.Temp.ToString("F2", CultureInfo.CurrentCulture) }));
            listViewSamples.EndUpdate();
        }

        private void SetTable(int index, float[] Tab, ushort zeroIndex)
        {
            tables[index] = Tab;
            zeroIndices[index] = zeroIndex;
            UpdateTables();
        }

        // the rows run over the ADU range that all tables together cover
        private void UpdateTables()
        {
            // Table i covers ADUs −zero up to Length − zero, upper end exclusive. Example: length
            // 100 with zero 20 covers −20..79. Together with length 50 and zero 0, this gives
            // first = −20 and count = 100.
            int lo = int.MaxValue, hi = int.MinValue;
            for (int i = 0; i < tables.Length; i++)
            {
                if (tables[i] == null)
                    continue;
                lo = Math.Min(lo, -zeroIndices[i]);
                hi = Math.Max(hi, tables[i].Length - zeroIndices[i]);
            }
            // With no table set, the list becomes empty.
            first = lo == int.MaxValue ? 0 : lo;
            count = lo == int.MaxValue ? 0 : hi - lo;
            // In virtual mode the list only knows this count and fetches each row through
            // RetrieveVirtualItem.
            listViewTables.VirtualListSize = count;
            listViewTables.Invalidate();
        }

        private void listViewTables_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            int adu = first + e.ItemIndex;
            string[] row = new string[1 + tables.Length];
            row[0] = adu.ToString(CultureInfo.CurrentCulture);
            for (int i = 0; i < tables.Length; i++)
            {
                int j = adu + zeroIndices[i];
                // A table that does not reach this ADU leaves its cell empty.
                row[i + 1] = (tables[i] != null && j >= 0 && j < tables[i].Length) ? tables[i][j].ToString("F3", CultureInfo.CurrentCulture) : "";
            }
            e.Item = new ListViewItem(row);
        }
    }
}
