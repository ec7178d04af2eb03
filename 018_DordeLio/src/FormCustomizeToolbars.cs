#define DEBUG
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace DordeLio {
              
	/// <summary>
	///		Dialog to choose and order the items shown on tool strips.
	/// </summary>
	public partial class FormCustomizeToolbars : System.Windows.Forms.Form {
		public ResourceManager rm;
		public int		Indent;
		public List<ToolStripItem> HiddenItems;
		
#region Nested types

		/// <summary>
		/// <see cref="ToolStrip"/> to <see cref="ToolStripItem[]"/> pairing structure.
		/// </summary>
		public struct ToolStripItemMap {
			public ToolStripItem[]		baseAvailableItems;
			public ToolStripItem[]		userSelectedItems;
		}

		/// <summary>
		/// The arguments used for the ToolStripCustomize event
		/// </summary>
		public class CustomizeToolStripEventArgs : EventArgs {

			private ToolStrip									affectedStrip;

			public CustomizeToolStripEventArgs(ToolStrip in_affectedStrip) {
				Debug.Assert(in_affectedStrip != null);
				affectedStrip = in_affectedStrip;
			}

			public ToolStrip	Strip {
				get	{	return affectedStrip; }
		}

		}

		/// <summary>
		/// The arguments used for the SelectedToolStripChanged event
		/// </summary>
		public class CustomizeToolStripAvailableEventArgs : CustomizeToolStripEventArgs {

			ToolStripItem[] availableItems;

			public CustomizeToolStripAvailableEventArgs(ToolStrip in_affectedStrip) : base(in_affectedStrip) {	}
			public ToolStripItem[]	AvailableItems {
				get { return availableItems; }
				set { availableItems = value; }
			}
		}

		/// <summary>
		/// The delegate signature used for the ToolStripCustomize event
		/// </summary>
		public delegate void SelectedToolStripChangedEventHandler (object sender, CustomizeToolStripAvailableEventArgs ctsea);

		/// <summary>
		/// Pair of ToolStrip and its name to identify them in our list for a ToolStrip
		/// combobox, which users select from to bring up the items for the strip.
		/// </summary>
		public class StripAndName {
			public string				Name;
			public ToolStrip			Strip;

			/// <summary>
			/// The combo box shows this text for each strip.
			/// </summary>
			public override string ToString() {
				return Name;
			}
		}

		/// <summary>
		/// Represents an item wrapped with its name--for use in the item ListBoxes
		/// </summary>
		public class ItemAndName {
			public string				Name;
			public ToolStripItem		Item;

			public string ToString(ResourceManager rm) {
				// Both marker names show the localized separator text, so rm must be set before
				// separator or anchor rows are drawn.
				if (Name.Equals("___SEPARATOR") || Name.Equals("___ANCHORSEP"))
					return rm.GetString("Str_Separator");
			
				// Ampersands are dropped so mnemonic markers in menu text are not shown.
				return Name.Replace("&", "");
			}
		}

		/// <summary>
		/// Pairs a ToolStrip with an array of items it contains. Used to pass our current state
		/// in a more easily consumable format to our caller.
		/// </summary>
		public class ToolStripWithItems {
			public ToolStrip			Strip;
			public ToolStripItem[]		Items;
		}

#endregion

		private System.Windows.Forms.ListBox		currentItemsListBox;
		private System.Windows.Forms.Label			currentItemsLabel;
		private System.Windows.Forms.Button			removeButton;
		private System.Windows.Forms.Button			addButton;
		private System.Windows.Forms.ComboBox		toolbarMenuComboBox;
		private System.Windows.Forms.Label			toolbarLabel;
		private System.Windows.Forms.Button			moveDownButton;
		private System.Windows.Forms.Button			moveUpButton;
		private System.Windows.Forms.Button			resetButton;
		private System.Windows.Forms.Button			cancelButton;
		private System.Windows.Forms.Button			closeButton;
		private System.Windows.Forms.ListBox		availableItemsListBox;
		private System.Windows.Forms.Label			availableItemsLabel;
		private System.ComponentModel.Container		components;

		// Internal members and state helpers
		protected ToolStrip							initialStripToSelect;
		protected Hashtable							toolStripToItemsMapping;
		protected int								lastSelectedStripIndex;

		// Event handling..
		SelectedToolStripChangedEventHandler selectedToolStripChangedHandler;
		
		public FormCustomizeToolbars(ToolStrip[] in_stripsToList, ToolStrip	in_initialSelected, int indent, List<ToolStripItem> hiddenItems) {
			// If anything before the end of the try throws, the half-built form is disposed in the
			// finally block.
			bool	disposeOfComponent = true;
			try {			
				// Constructor logic
				InitializeComponent();

				Debug.Assert (in_stripsToList			!= null);
				Debug.Assert (in_initialSelected		!= null);

				toolStripToItemsMapping		= new Hashtable ();
				lastSelectedStripIndex		= -1;

				// Rows are at least 18 pixels. Example: a font height of 13.3 truncates to 13,
				// plus 4 gives 17, raised to 18.
				availableItemsListBox.ItemHeight = Math.Max ((int) this.Font.GetHeight () + 4, 18);
				currentItemsListBox.ItemHeight = Math.Max ((int) this.Font.GetHeight () + 4, 18);
				toolbarMenuComboBox.ItemHeight = (int) this.Font.GetHeight () + 4;

				insertStripsIntoCombo (in_stripsToList);
				
				initialStripToSelect		= in_initialSelected;
				Indent = indent;
				HiddenItems = hiddenItems;
				disposeOfComponent			= false;
			}
			finally {
				if (disposeOfComponent) {
					base.Dispose (true);
				}
			}
		}

		public event SelectedToolStripChangedEventHandler SelectedToolStripChanged {
			// Synchronized locks on the form instance while the handler list is combined or
			// removed.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				selectedToolStripChangedHandler = (SelectedToolStripChangedEventHandler) Delegate.Combine(selectedToolStripChangedHandler, value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				selectedToolStripChangedHandler = (SelectedToolStripChangedEventHandler) Delegate.Remove(selectedToolStripChangedHandler, value);
			}
		}

		/// <summary>
		/// Helper method to raise SelectedToolStripChanged events
		/// </summary>
		protected void raise_SelectedToolStripChanged (object value0, CustomizeToolStripAvailableEventArgs value1) {
			SelectedToolStripChangedEventHandler 
				ev = selectedToolStripChangedHandler;
			if (ev != null)
				ev(value0, value1);
		}		

		/// <summary>
		/// Fetches the current contents of the controlled tool strips and returns the
		/// user selected items in a packaged <see cref="ToolStripWithItems"/> structure.
		/// </summary>
		/// <returns>Array of <see cref="ToolStripWithItems"/> objects wrapping the results</returns>
		public ToolStripWithItems[] GetToolStripsAndItems () {
			// Strips whose selection was never stored report their live items, so the last strip
			// must be stored first, as closeButton_Click does.
			ArrayList selectedStrips = new ArrayList ();
			for (int sstrip = 0; sstrip < toolbarMenuComboBox.Items.Count; sstrip++ ) {
				StripAndName stripName = (StripAndName) toolbarMenuComboBox.Items[sstrip];
				ToolStripWithItems strip = new ToolStripWithItems ();
				strip.Strip = stripName.Strip;
				strip.Items = fetchSelectedItemsForStrip (stripName.Strip);
				selectedStrips.Add (strip);
			}
			return (ToolStripWithItems[]) selectedStrips.ToArray (typeof (ToolStripWithItems));
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void disposeComponents(){
			if (components != null)
				components.Dispose();
		}

		/// <summary>
		/// Raises the SelectedToolStripChanged event.  Event is fired when user selects a new
		/// toolstrip from the combo box.
		/// </summary>
		/// <param name="in_ctsaea">Event data used in the call</param>
		protected void OnSelectedToolStripChanged(CustomizeToolStripAvailableEventArgs in_ctsaea) {
			raise_SelectedToolStripChanged (this, in_ctsaea);
		}

		/// <summary>
		/// Updates the availability of the Move, Add and Remove buttons based on which
		/// items are selected in each of our listboxes.
		/// </summary>
		protected void Enabling () {
			addButton.Enabled = availableItemsListBox.SelectedIndex  == -1 ? false : true;		// only if an available item is selected.
			removeButton.Enabled = currentItemsListBox.Items.Count == 0 ? false : true;

			// Move up button
			if (currentItemsListBox.Items.Count > 1 
			&& currentItemsListBox.SelectedIndex > 0
			&& currentItemsListBox.SelectedIndex != currentItemsListBox.Items.Count-1)
				moveUpButton.Enabled = true;
			else
				moveUpButton.Enabled = false;

			// Move down button
			if (currentItemsListBox.Items.Count > 0 
			&& currentItemsListBox.SelectedIndex >= 0
			&& currentItemsListBox.SelectedIndex < (currentItemsListBox.Items.Count -2))
				moveDownButton.Enabled = true;
			else
				moveDownButton.Enabled = false;

			// Remove button
			if (currentItemsListBox.Items.Count > 0 
			&& currentItemsListBox.SelectedIndex >= 0
			&& currentItemsListBox.SelectedIndex != currentItemsListBox.Items.Count-1)
				removeButton.Enabled = true;
			else
				removeButton.Enabled = false;
		}

		/// <summary>
		/// Fires <see cref="SelectedToolStripChanged"/> and returns the user selected items from
		/// the provided <see cref="ToolStrip"/>.
		/// </summary>
		/// <param name="in_strip">ToolStrip to fetch selected items for.</param>
		/// <returns>A populated <see cref="ToolStrip"/> array</returns>
		protected ToolStripItem[] GetItemsForStrip (ToolStrip in_strip) {
			// fire event and let event handling determine the set of items
			CustomizeToolStripAvailableEventArgs ctsaea = 
				new CustomizeToolStripAvailableEventArgs (in_strip);

			OnSelectedToolStripChanged (ctsaea);
			return ctsaea.AvailableItems;
		}

		/// <summary>
		/// Takes an array of tool strips and inserts them into our combobox with labels
		/// to allow users to select which strip to change the item for.
		/// </summary>
		/// <param name="in_strips">Array of <see cref="ToolStrip"/> to add</param>
		protected void insertStripsIntoCombo (ToolStrip[] in_strips) {
			Debug.Assert (in_strips != null && in_strips.Length > 0);

			for (int sstrip = 0; sstrip < in_strips.Length; sstrip++) {
				StripAndName stripName = new StripAndName ();
				stripName.Name = in_strips[sstrip].Text;
				stripName.Strip = in_strips[sstrip];

				toolbarMenuComboBox.Items.Add (stripName);
			}
		}

		/// <summary>
		/// Selects the specified strip in the combo box.
		/// </summary>
		/// <param name="in_strip">Strip to select</param>
		protected void selectToolStripInCombo (ToolStrip in_strip) {
			for (int sstrip = 0; sstrip < toolbarMenuComboBox.Items.Count; sstrip ++) {
				if (((StripAndName) toolbarMenuComboBox.Items[sstrip]).Strip == in_strip) {
					toolbarMenuComboBox.SelectedIndex = sstrip;
					return;
				}
			}
			Debug.Fail ("Asked to select an item that " + "doesn't exist!");
		}

		/// <summary>
		/// Iterates over the current strip's list of entries and returns their item 
		/// references as an array of <see cref="ToolStripItem"/> objects
		/// </summary>
		/// <returns>Array of selected tool strips in their proper order.
		/// separators are given as a new <see cref="ToolStripSeparator"/>.</returns>
		protected ToolStripItem[] getCurrentSelectedItems () {
			ArrayList			items = new ArrayList();
			// The loop ends at Count-1 to skip the trailing anchor row. An empty toolbar (anchor
			// only) yields an empty array.
			for (int sitem = 0; sitem < currentItemsListBox.Items.Count-1; sitem ++) {
				ItemAndName iatm = (ItemAndName) currentItemsListBox.Items[sitem];

				// Separator entries carry no item reference, so a new separator
				// is created for them.
				if (iatm.Name.Equals("___SEPARATOR"))
					items.Add (new ToolStripSeparator ());
				else
					items.Add (iatm.Item);

				Debug.Assert (!(iatm.Name.Equals("___ANCHORSEP")));
			}

			return (ToolStripItem[]) items.ToArray (typeof (ToolStripItem));
		}

		/// <summary>
		/// Fills the available items listbox with a separator entry and every item
		/// that is not a separator, not hidden and not already on any strip.
		/// </summary>
		protected void populateAvailableItemsForStrip (ToolStrip in_strip, ToolStripItem[] in_items) {
			availableItemsListBox.Items.Clear();

			ItemAndName	iatm = new ItemAndName ();
			iatm.Name = "___SEPARATOR";
			iatm.Item = null;
			// The separator row is always first and has a null Item, which addButton_Click relies
			// on to recognise it.
			availableItemsListBox.Items.Add (iatm);

			for (int sitem = 0; sitem < in_items.Length; sitem++) {
				// don't list separators as valid available items.
				if (in_items[sitem].GetType() != typeof (ToolStripSeparator)) {
					// don't list any item that's already in the strip
					// or its already in another strip or hidden.
					if (!stripContainsItem (in_strip, in_items[sitem])
					&& ! (anyStripsContainItem (in_items[sitem]) 
					|| isHiddenItem (in_items[sitem]))) {
						iatm = new ItemAndName ();
						iatm.Name = in_items[sitem].Text;
						iatm.Item = in_items[sitem];

						availableItemsListBox.Items.Add (iatm);
					}
				}
			}
		}

		/// <summary>
		/// Sets up our current items listbox contents for the toolbar we are editing
		/// at present.
		/// </summary>
		protected void populateCurrentItemsForStrip (ToolStrip in_strip) {
			currentItemsListBox.Items.Clear();

			ToolStripItem[] selectedItems = fetchSelectedItemsForStrip (in_strip);

			for (int sitem = 0; sitem < selectedItems.Length; sitem++) {
				ItemAndName iatm = new ItemAndName ();

				if (selectedItems[sitem].GetType() == typeof(ToolStripSeparator)) {
					iatm.Name = "___SEPARATOR";
					iatm.Item = null;
				}
				else {
					iatm.Name = selectedItems[sitem].Text;
					iatm.Item = selectedItems[sitem];
				}

				currentItemsListBox.Items.Add (iatm);
			}

			ItemAndName iatcap = new ItemAndName ();

			iatcap.Name = "___ANCHORSEP";
			iatcap.Item = null;
			// The anchor row is always the last entry of the current list. Adding inserts above
			// it, the move and remove rules keep every other row above it, and
			// getCurrentSelectedItems stops one short of it, so it never becomes a toolbar item.
			currentItemsListBox.Items.Add (iatcap);
		}

		/// <summary>
		/// Determines what items should be relevant to the strip.
		/// </summary>
		/// <returns>A <see cref="ToolStripItem"/> array of selected tools
		/// or a default of all current tools if no selection yet available.</returns>
		protected ToolStripItem[] fetchSelectedItemsForStrip (ToolStrip in_strip) {
			if (toolStripToItemsMapping.ContainsKey (in_strip)) {
				ToolStripItemMap tsimap = (ToolStripItemMap) toolStripToItemsMapping[in_strip];
				if (tsimap.userSelectedItems != null)
					return tsimap.userSelectedItems;
			}

			// The copy is a new array, so later changes to the strip's Items do not alter it.
			ToolStripItem[] items = new ToolStripItem[in_strip.Items.Count];
			in_strip.Items.CopyTo (items, 0);
			return items;
		}

		/// <summary>
		/// Determines what the base set of items for this strip should be.  If there
		/// is not data available for the provided toolstrip, errors.
		/// </summary>
		/// <param name="in_strip"><see cref="ToolStrip"/> to fetch items for</param>
		/// <returns>Array of available <see cref="ToolStripItem"/>s</returns>
		protected ToolStripItem[] fetchAvailableItemsForStrip (ToolStrip in_strip) {
			// Throws ArgumentException for a strip whose items were never recorded.
			if (toolStripToItemsMapping.ContainsKey (in_strip)) 
				return ((ToolStripItemMap) toolStripToItemsMapping[in_strip]).baseAvailableItems;

			throw new ArgumentException ("Invalid ToolStrip");
		}

		/// <summary>
		/// Determines whether the provided toolstrip contains a <see cref="ToolStripItem"/>.
		/// </summary>
		/// <param name="in_strip"><see cref="ToolStrip"/> to check for item</param>
		/// <param name="in_item">Item to look for</param>
		/// <returns>True if available in the indexed toolstrip, false otherwise</returns>
		protected bool stripContainsItem (ToolStrip in_strip, ToolStripItem in_item) {
			ToolStripItem[] items = fetchSelectedItemsForStrip (in_strip);
			int itemCount = items.Length;
			for (int sitem = 0; sitem < itemCount; sitem ++) {
				if (items[sitem] == in_item)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Determines whether all of the toolbars together include this item.
		/// </summary>
		protected bool anyStripsContainItem (ToolStripItem in_item) {
			for (int stripIndex=0; stripIndex<toolbarMenuComboBox.Items.Count; stripIndex++){
				StripAndName strip = (StripAndName) toolbarMenuComboBox.Items[stripIndex];
				if (stripContainsItem (strip.Strip, in_item))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Check if the item is flagged as hidden.
		/// </summary>
		/// <param name="in_item">Item to look up</param>
		/// <returns>True if hidden, false otherwise</returns>
		protected bool isHiddenItem (ToolStripItem in_item) {
			// A null HiddenItems list means nothing is hidden.
			if (HiddenItems != null)
			{
				foreach (ToolStripItem ctrl in HiddenItems)
				{
					if (in_item.Equals(ctrl))
						return true;
				}
			}
				return false;
		}

		/// <summary>
		/// Generates images and strings for non-separator items in draw item events.
		/// </summary>
		/// <param name="in_listBox"><see cref="ListBox"/> to draw the item for</param>
		/// <param name="in_diea">Event args to draw the item with</param>
		protected void drawItemForListBox (ListBox in_listBox, DrawItemEventArgs in_diea) {
			Debug.Assert (in_listBox != null && in_diea != null);

			in_diea.DrawBackground();
			Debug.Assert (in_listBox.Items[in_diea.Index].GetType() == typeof (ItemAndName));

			ItemAndName iatm = (ItemAndName) in_listBox.Items[in_diea.Index];

			int textIndent = Indent;

			if (!iatm.Name.Equals("___SEPARATOR") 
			&& !iatm.Name.Equals("___ANCHORSEP")) {
				in_diea.Graphics.SmoothingMode = 	SmoothingMode.HighQuality;

				if (iatm.Item.Image != null) {
					PointF	position = new PointF ((float) (in_diea.Bounds.Left+1), (float) (in_diea.Bounds.Top+1));

					in_diea.Graphics.DrawImage (iatm.Item.Image, position);
					textIndent = Math.Max (iatm.Item.Image.Width, Indent);
				}
				else if (iatm.Item.ImageIndex >= 0)
					iatm.Item.Owner.ImageList.Draw (in_diea.Graphics, in_diea.Bounds.Left+1, in_diea.Bounds.Top+1,
						iatm.Item.ImageIndex);
			}

			// Brush kept so it can be disposed afterwards
			Brush brs = null;
			try {			
				// Draw the text
				if (((in_diea.State & DrawItemState.Selected) == DrawItemState.Selected)) {
					// Selected rows are drawn on the highlight colour, so the text uses the list's
					// back colour to stand out.
					brs = new SolidBrush (availableItemsListBox.BackColor);
				}
				else {
					if (iatm.Name.Equals("___ANCHORSEP"))
						brs = new SolidBrush (SystemColors.ControlDark);
					else
						brs = new SolidBrush (SystemColors.ControlText);
				}

				// No need to draw image for a separator; just indent name.
				if (iatm.Name.Equals("___SEPARATOR") 
				|| iatm.Name.Equals("___ANCHORSEP")) {
					// Separator and anchor rows draw no image, so their text starts at the left
					// edge.
					textIndent = 0;
				}

				in_diea.Graphics.DrawString (iatm.ToString(rm), this.Font,  brs, 
					textIndent + 2, in_diea.Bounds.Top+2);

				if (((in_diea.State & DrawItemState.Selected) == DrawItemState.Selected)) {
					in_diea.DrawFocusRectangle ();
				}
			} finally {
				if (brs != null)
					brs.Dispose();
			}
		}

		/// <summary>
		/// Measures each item height to ensure no overlap.
		/// </summary>
		protected void measureItemForListBox (ListBox in_listBox, MeasureItemEventArgs in_diea) {
			Debug.Assert (in_listBox != null && in_diea != null);
			Debug.Assert (in_listBox.Items[in_diea.Index].GetType() == typeof (ItemAndName));

			int height;
			ItemAndName iatm = (ItemAndName) in_listBox.Items[in_diea.Index];
			ToolStripItem ttsi = iatm.Item;

			if (ttsi != null && ttsi.Image != null)
				height = iatm.Item.Image.Height;
			else
				height = 16;
			
			// Rows are the image height plus 2, or 18 without an image. Example: a 24-pixel image
			// gives a 26-pixel row.
			in_diea.ItemHeight = height + 2;
		}

		/// <summary>
		/// Ensures that, when re-inserting the item into the available items list, it is
		/// in the proper order relative to its original position.
		/// </summary>
		/// <param name="in_strip">Strip to find position within</param>
		/// <param name="in_currentAvailable">Currently available items for the strip</param>
		/// <param name="in_item">Item to consider for insertion</param>
		/// <returns>Index of position to re-insert the item in the listbox during deletion. </returns>
		protected int determineReinsertIndex (ToolStrip in_strip, ListBox in_currentAvailable, ToolStripItem in_item) {
			ToolStripItem[]		ostripItems = fetchAvailableItemsForStrip (in_strip);

			// Determine the index of the item.
			int itemIndex = 0;
			int listBoxIndex;
			int ostripItemsLength;
			for (; itemIndex < (ostripItemsLength = ostripItems.Length); itemIndex++) 
				if (ostripItems[itemIndex] == in_item)
					break;

			if (itemIndex == ostripItemsLength) {
				Debug.Fail ("Unable to determine re-insertion index.  Item should be here!");
				// Returning -1 makes the caller skip re-insertion; the row is still taken off the
				// current list.
				return -1;
			}

			// Find the nearest item before this item that is still listed
			// to ensure items are visibly inserted in proper order
			for (int commonItems = itemIndex-1; commonItems >= 0; commonItems --) {
				listBoxIndex = getIndexOfToolStripItem (ostripItems[commonItems], in_currentAvailable);
				if (listBoxIndex != -1) {
					// The item goes right after the nearest earlier base item still listed.
					// Example: base items [A, B, C] and available rows [separator, A, C]; removing
					// B finds A at row 1 and returns 2, giving [separator, A, B, C].
					return ++listBoxIndex;
				}
			}

			// If we didn't find any corresponding items, push the strip into position.
			return 1;
		}

		/// <summary>
		/// Determines the index of a ToolStripItem by iterating through the items in a listbox
		/// and comparing their references.
		/// </summary>
		/// <param name="in_item">Item to search for</param>
		/// <param name="in_listBox">Listbox to search for item within</param>
		/// <returns>Index of list box element containing referenced ToolStripItem</returns>
		protected int getIndexOfToolStripItem (ToolStripItem in_item, ListBox in_listBox) {
			for (int listBoxIndex = 0; listBoxIndex < in_listBox.Items.Count; listBoxIndex ++) {
				ToolStripItem tsi = ((ItemAndName) in_listBox.Items[listBoxIndex]).Item;
				// Rows with a null Item (separator and anchor) never match.
				if (tsi != null && tsi == in_item)
					return listBoxIndex;
			}

			return -1;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCustomizeToolbars));
			this.currentItemsListBox = new System.Windows.Forms.ListBox();
			this.currentItemsLabel = new System.Windows.Forms.Label();
			this.removeButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.toolbarMenuComboBox = new System.Windows.Forms.ComboBox();
			this.toolbarLabel = new System.Windows.Forms.Label();
			this.moveDownButton = new System.Windows.Forms.Button();
			this.moveUpButton = new System.Windows.Forms.Button();
			this.resetButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.availableItemsListBox = new System.Windows.Forms.ListBox();
			this.availableItemsLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// currentItemsListBox
			// 
			this.currentItemsListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.currentItemsListBox.FormattingEnabled = true;
			resources.ApplyResources(this.currentItemsListBox, "currentItemsListBox");
			this.currentItemsListBox.Name = "currentItemsListBox";
			this.currentItemsListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.currentItemsListBox_DrawItem);
			this.currentItemsListBox.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.currentItemsListBox_MeasureItem);
			this.currentItemsListBox.SelectedIndexChanged += new System.EventHandler(this.currentItemsListBox_SelectedIndexChanged);
			this.currentItemsListBox.DoubleClick += new System.EventHandler(this.currentItemsListBox_DoubleClick);
			// 
			// currentItemsLabel
			// 
			resources.ApplyResources(this.currentItemsLabel, "currentItemsLabel");
			this.currentItemsLabel.Name = "currentItemsLabel";
			// 
			// removeButton
			// 
			resources.ApplyResources(this.removeButton, "removeButton");
			this.removeButton.Name = "removeButton";
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// addButton
			// 
			resources.ApplyResources(this.addButton, "addButton");
			this.addButton.Name = "addButton";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// toolbarMenuComboBox
			// 
			this.toolbarMenuComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolbarMenuComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.toolbarMenuComboBox, "toolbarMenuComboBox");
			this.toolbarMenuComboBox.Name = "toolbarMenuComboBox";
			this.toolbarMenuComboBox.SelectedIndexChanged += new System.EventHandler(this.toolbarMenuComboBox_SelectedIndexChanged);
			// 
			// toolbarLabel
			// 
			resources.ApplyResources(this.toolbarLabel, "toolbarLabel");
			this.toolbarLabel.Name = "toolbarLabel";
			// 
			// moveDownButton
			// 
			resources.ApplyResources(this.moveDownButton, "moveDownButton");
			this.moveDownButton.Name = "moveDownButton";
			this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
			// 
			// moveUpButton
			// 
			resources.ApplyResources(this.moveUpButton, "moveUpButton");
			this.moveUpButton.Name = "moveUpButton";
			this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
			// 
			// resetButton
			// 
			resources.ApplyResources(this.resetButton, "resetButton");
			this.resetButton.Name = "resetButton";
			this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			// 
			// closeButton
			// 
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.Name = "closeButton";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// availableItemsListBox
			// 
			this.availableItemsListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.availableItemsListBox.FormattingEnabled = true;
			resources.ApplyResources(this.availableItemsListBox, "availableItemsListBox");
			this.availableItemsListBox.Name = "availableItemsListBox";
			this.availableItemsListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.availableItemsListBox_DrawItem);
			this.availableItemsListBox.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.availableItemsListBox_MeasureItem);
			this.availableItemsListBox.SelectedIndexChanged += new System.EventHandler(this.availableItemsListBox_SelectedIndexChanged);
			this.availableItemsListBox.DoubleClick += new System.EventHandler(this.availableItemsListBox_DoubleClick);
			// 
			// availableItemsLabel
			// 
			resources.ApplyResources(this.availableItemsLabel, "availableItemsLabel");
			this.availableItemsLabel.Name = "availableItemsLabel";
			// 
			// FormCustomizeToolbars
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.currentItemsListBox);
			this.Controls.Add(this.currentItemsLabel);
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.toolbarMenuComboBox);
			this.Controls.Add(this.toolbarLabel);
			this.Controls.Add(this.moveDownButton);
			this.Controls.Add(this.moveUpButton);
			this.Controls.Add(this.resetButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.availableItemsListBox);
			this.Controls.Add(this.availableItemsLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormCustomizeToolbars";
			this.Load += new System.EventHandler(this.FormCustomizeToolbars_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void FormCustomizeToolbars_Load(object sender, System.EventArgs e) {
			// Setting SelectedIndex from its initial -1 raises SelectedIndexChanged, which fills
			// both lists for this strip.
			selectToolStripInCombo (initialStripToSelect);
			Enabling ();
		}

		private void availableItemsListBox_SelectedIndexChanged(object sender, System.EventArgs e) {
			Enabling ();		
		}

		private void currentItemsListBox_SelectedIndexChanged(object sender, System.EventArgs e) {
			Enabling ();		
		}

		private void toolbarMenuComboBox_SelectedIndexChanged(object sender, System.EventArgs e) {
			// This runs while lastSelectedStripIndex still names the strip shown before the
			// change, and lastSelectedStripIndex is only updated further down.
			storeSelectedItemsForLastStrip ();

			Debug.Assert (toolbarMenuComboBox.SelectedItem.GetType() == typeof (StripAndName));
			StripAndName selectedStrip = (StripAndName) toolbarMenuComboBox.SelectedItem;

			// A SelectedToolStripChanged handler must set AvailableItems. Otherwise null reaches
			// populateAvailableItemsForStrip, which reads its Length.
			ToolStripItem[] items = GetItemsForStrip (selectedStrip.Strip);

			// The base available items are recorded before the lists are filled.
			// determineReinsertIndex reads them through fetchAvailableItemsForStrip, which throws
			// for a strip with no mapping entry.
			storeAvailableItemsForStrip (selectedStrip.Strip, items);

			lastSelectedStripIndex = toolbarMenuComboBox.SelectedIndex;
			populateAvailableItemsForStrip (selectedStrip.Strip, items);
			// The current list comes from the stored user selection when there is one, and
			// otherwise from the strip's live items.
			populateCurrentItemsForStrip (selectedStrip.Strip);

			Enabling ();
		}

		private void availableItemsListBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			drawItemForListBox (availableItemsListBox, e);
		}

		private void currentItemsListBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			drawItemForListBox (currentItemsListBox, e);
		}

		private void availableItemsListBox_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e) {
			measureItemForListBox (availableItemsListBox, e);
		}

		private void currentItemsListBox_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e) {
			measureItemForListBox (currentItemsListBox, e);
		}

		private void addButton_Click(object sender, System.EventArgs e) {
			ItemAndName iatmAdd;

			// move the selected available item into the current items box
			int indx = availableItemsListBox.SelectedIndex;
			if (indx != -1) {
				iatmAdd = (ItemAndName) availableItemsListBox.Items[indx];
				if (iatmAdd.Item == null) {
					// The available list's separator row is never moved. Each add creates a fresh
					// separator entry, so several separators can sit on one toolbar as distinct
					// objects, and Remove by reference takes out only the chosen one.
					iatmAdd = new ItemAndName ();
					iatmAdd.Name = "___SEPARATOR";
					iatmAdd.Item = null;
				}

				int iatIndx = currentItemsListBox.SelectedIndex;
				if (iatIndx == -1) {
					// With no selection the new row goes just above the anchor, so it is appended
					// as the last real item rather than after the anchor.
					iatIndx = currentItemsListBox.Items.Count-1;
				}

				currentItemsListBox.Items.Insert (iatIndx, iatmAdd);
				// Items with an image draw it at the row's top-left and push the text right by the
				// wider of the image and Indent.
				if (iatmAdd.Item != null) {	// no need to remove a fake separator
					availableItemsListBox.Items.Remove (iatmAdd);
					// Keep the same row selected, or the previous one when the removed row was
					// last. The separator row at index 0 is never removed, so indx-1 stays valid.
					if (indx < availableItemsListBox.Items.Count)
						availableItemsListBox.SelectedIndex = indx;
					else
						availableItemsListBox.SelectedIndex = indx-1;
				}

				Enabling ();
			}
		}

		private void removeButton_Click(object sender, System.EventArgs e) {
			int indx = currentItemsListBox.SelectedIndex;
			// The guard repeats the button's enable rule, since a double-click reaches this method
			// without it.
			if (indx != -1 && indx != currentItemsListBox.Items.Count-1) {	// none selected or anchor selected
				ItemAndName iatmRemove = (ItemAndName) currentItemsListBox.Items[indx];
	
				if (iatmRemove.Item != null) {		// can't re-insert a fake item.
					ToolStrip	strip = ((StripAndName) toolbarMenuComboBox.SelectedItem).Strip;
					int insertPosition = determineReinsertIndex (strip, availableItemsListBox, iatmRemove.Item);
					if (insertPosition != -1)
						availableItemsListBox.Items.Insert (insertPosition, iatmRemove);
				}

				currentItemsListBox.Items.Remove (iatmRemove);
				// Keep the selection at the same row unless that row is now the anchor, then step
				// back one. Example: removing row 2 from [a, b, c, anchor] selects row 1. Removing
				// the only item leaves [anchor] and selects -1, clearing the selection.
				if (indx < currentItemsListBox.Items.Count-1)		// can't have anchor selected
					currentItemsListBox.SelectedIndex = indx;
				else
					currentItemsListBox.SelectedIndex = indx-1;

				Enabling ();
			}
		}

		private void moveUpButton_Click(object sender, System.EventArgs e) {
			int indx = currentItemsListBox.SelectedIndex;

			// The guard repeats the button's enable rule, since the method can be reached while
			// the button is disabled.
			if (indx != -1 && indx != 0 && indx != currentItemsListBox.Items.Count-1) {
				object toBeMoved = currentItemsListBox.SelectedItem;
				currentItemsListBox.Items.RemoveAt (indx);
				int newIndex = indx-1;
				currentItemsListBox.Items.Insert (newIndex, toBeMoved);
				currentItemsListBox.SelectedIndex = newIndex;

				Enabling ();
			}
		}

		private void moveDownButton_Click(object sender, System.EventArgs e) {
			int indx = currentItemsListBox.SelectedIndex;

			// Refuses the last real item and the anchor, so an item never moves below the anchor.
			if (indx != -1 && indx != currentItemsListBox.Items.Count-2 && indx != currentItemsListBox.Items.Count-1) {
				object toBeMoved = currentItemsListBox.SelectedItem;
				currentItemsListBox.Items.Remove (toBeMoved);
				int newIndex = indx+1;
				currentItemsListBox.Items.Insert (newIndex, toBeMoved);
				currentItemsListBox.SelectedIndex = newIndex;

				Enabling ();
			}
		}

		private void closeButton_Click(object sender, System.EventArgs e) {
			// The list being edited is stored here, because only a strip change stores it
			// otherwise.
			storeSelectedItemsForLastStrip ();
		}

		#region Double-click for add/remove handling

		private void availableItemsListBox_DoubleClick(object sender, System.EventArgs e) {
			addButton_Click (sender, e);
		}

		private void currentItemsListBox_DoubleClick(object sender, System.EventArgs e) {
			removeButton_Click (sender, e);
		}
		#endregion

		protected override void Dispose (bool disposing)
		{
			// Components are disposed before the base form, and the base call still runs if that
			// throws.
			if (disposing) {
				try {
					disposeComponents ();
				}
				finally {
					base.Dispose (true);
				}
				return;
			}
			base.Dispose (false);
		}
	}
}
