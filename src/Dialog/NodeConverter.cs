/*
 * Turns a Windows Forms tree node into the matching WPF tree item according to its runtime type:
 * sensor, group or descriptor node.
 */
using System;
using System.Windows.Controls;
using OceanView.Model.Data;

namespace OceanView.Dialog
{
    static class NodeConverter
    {
        public static TreeViewItem Convert(System.Windows.Forms.TreeNode node)
        {
            if (node is SensorNode)
            {
                return new SensorTreeViewItem(node as SensorNode);
            }

            if (node is GroupNode)
            {
                return new GroupTreeViewItem(node as GroupNode);
            }

            if (node is DescriptorNode)
            {
                return new DescriptorTreeViewItem(node as DescriptorNode);
            }

            // Any other node type, and a null node, gives null, so callers must check the result.
            return null;
        }
    }
}
