using System;
using System.Collections;
using System.Windows.Forms;

namespace NetBoxLister2
{
	// sort the result list by the text of one column, ascending or descending
	class ListViewItemComparer : IComparer
	{
		private int col;
		private bool ascending;

		public ListViewItemComparer( int column, bool ascending ) {
			col = column;
			this.ascending = ascending;
		}

		public int Compare( object x, object y ) {
			int result = String.Compare( ( (ListViewItem)x ).SubItems[col].Text, ( (ListViewItem)y ).SubItems[col].Text );
			return ascending ? result : -result;
		}
	}
}
