using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace OceanView.Model.VelvaVio
{
    /// <summary>
    /// List view that shows the rows of a bound data source.
    /// </summary>
    /// 
    public class DataListView : ListView
    {
        /// <summary>
        /// Details view is required for the column headers and sub-items to be shown.
        /// </summary>
        public DataListView()
        {
            View = View.Details;

        }

        public void SetDataBinding(
            Object dataSource,
            String dataMember
            )
        {
            // The manager comes from this control's BindingContext, so the binding is scoped to
            // this list view; the data member picks the list, such as a table of a data set.
            CurrencyManager cm =
                BindingContext[dataSource, dataMember] as CurrencyManager;
            RefreshList(cm);
            if (cm.List != null)
            {
                // Each list change rebuilds the whole view.
                cm.ListChanged +=
                    (s, e) => RefreshList(cm);
            }
        }

        private void RefreshList(CurrencyManager cm)
        {
            // Clear removes both the columns and the items, so columns are rebuilt from the
            // current item properties.
            Clear();
            PropertyDescriptorCollection coll = cm.GetItemProperties();
            foreach (PropertyDescriptor tableColumn in coll)
            {
                Columns.Add(new ColumnHeader
                {
                    Text = tableColumn.Name,
                    Width = 100,
                    TextAlign = HorizontalAlignment.Left
                }
                    );
            }
            foreach (Object o in cm.List)
            {
                String[] s = new string[coll.Count];
                for (Int32 i = 0; i < coll.Count; i++)
                {
                    // Convert.ToString turns null into an empty string, so every cell gets a
                    // value.
                    s[i] = Convert.ToString(coll[i].GetValue(o));
                }
                Items.Add(new ListViewItem(s));
            }
        }
    }

}
