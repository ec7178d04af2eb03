using System;
using System.Windows.Forms;

namespace DordeLio {
	public partial class FormCustomizeToolbars {
		/// <summary>
		/// Keeps the items the user arranged for the strip shown until now.
		/// </summary>
		protected void storeSelectedItemsForLastStrip () {
			// With a negative index there is no strip whose items could be kept, so the mapping
			// stays unchanged.
			if (lastSelectedStripIndex < 0)
				return;
			// Looked up by the stored index, not the current selection, so the items go to the
			// strip shown until now.
			ToolStrip strip = ((StripAndName) toolbarMenuComboBox.Items[lastSelectedStripIndex]).Strip;
			// An existing map is reused so the base available items stored for this strip are
			// kept.
			ToolStripItemMap tsimap = toolStripToItemsMapping.ContainsKey (strip) ? (ToolStripItemMap) toolStripToItemsMapping[strip] : new ToolStripItemMap ();
			tsimap.userSelectedItems = getCurrentSelectedItems ();
			// Stored back under the strip, which also adds a map made just now.
			toolStripToItemsMapping[strip] = tsimap;
		}

		protected void storeAvailableItemsForStrip (ToolStrip in_strip, ToolStripItem[] in_items) {
			// An existing map is reused so the user's selection stored for this strip is kept.
			ToolStripItemMap tsimap = toolStripToItemsMapping.ContainsKey (in_strip) ? (ToolStripItemMap) toolStripToItemsMapping[in_strip] : new ToolStripItemMap ();
			tsimap.baseAvailableItems = in_items;
			toolStripToItemsMapping[in_strip] = tsimap;
		}

		/// <summary>
		/// Puts the shown strip back to its full default set of items.
		/// </summary>
		private void resetButton_Click(object sender, System.EventArgs e) {
			StripAndName selectedStrip = (StripAndName) toolbarMenuComboBox.SelectedItem;
			if (selectedStrip == null)
				return;
			ToolStripItem[] items = fetchAvailableItemsForStrip (selectedStrip.Strip);
			ToolStripItemMap tsimap = (ToolStripItemMap) toolStripToItemsMapping[selectedStrip.Strip];
			// Both the selection and the available list are set to the same default items.
			tsimap.userSelectedItems = items;
			toolStripToItemsMapping[selectedStrip.Strip] = tsimap;
			populateAvailableItemsForStrip (selectedStrip.Strip, items);
			populateCurrentItemsForStrip (selectedStrip.Strip);
			Enabling ();
		}
	}
}
