/*
 * Sorts alert items newest first by comparing y's ATime with x's. The untyped overload casts both
 * arguments and calls the typed one, so non-alert items throw InvalidCastException.
 */
using System.Collections.Generic;
using OceanView.Control;

namespace OceanView.Dialog
{
    class ListViewItemComparer : IComparer<AlertListViewItem>, System.Collections.IComparer
    {
        public int Compare(AlertListViewItem x, AlertListViewItem y)
        {
            return y.Message.ATime.CompareTo(x.Message.ATime);
        }

        public static int ReturnValue = -1; 

        public int Compare(object x, object y)
        {
            return Compare((AlertListViewItem) x, (AlertListViewItem) y);
        }
    }
}
