/*
 * A WPF tree item made from a GroupNode: the node's text becomes the header, and the item keeps
 * the node's descriptor collection.
 */
using System.Windows.Controls;
using OceanView.Model.Data;

namespace OceanView.Dialog
{
    class GroupTreeViewItem : TreeViewItem
    {
        public GroupTreeViewItem(GroupNode node)
        {
            Header = node.Text;
            DescriptorCollection = node.Descriptors;
        }

        public FieldCollection<ValueDescriptor> DescriptorCollection { get; set; }
    }
}
