/*
 * WPF tree item built from a DescriptorNode; it takes the node's descriptor and shows that
 * descriptor's name as its header.
 */
using System.Windows;
using System.Windows.Controls;
using OceanView.Model.Data;

namespace OceanView.Dialog
{
    internal class DescriptorTreeViewItem : TreeViewItem
    {
        public DescriptorTreeViewItem(DescriptorNode node)
        {
            // The descriptor is read once, so later reassigning the node's Descriptor does not
            // change this item.
            Descriptor = node.Descriptor;
            Header = Descriptor.Name;            
        }

        public ValueDescriptor Descriptor { get; set; }
    }
}
