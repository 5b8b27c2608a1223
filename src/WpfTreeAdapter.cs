/*
 * Copies a Windows Forms TreeNode forest into WPF TreeViewItems. Each node is converted by
 * NodeConverter.Convert, and its children are then converted depth-first and attached in their
 * original order.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Forms;
using OceanView.Dialog;

namespace OceanView
{
    public static class WpfTreeAdapter
    {
        public static IEnumerable<TreeViewItem> Build(IEnumerable<TreeNode> nodes)
        {
            List<TreeViewItem> treeViewItems = new List<TreeViewItem>();
            foreach (TreeNode source in nodes)
            {
                TreeViewItem item = IterateNode(source);
                treeViewItems.Add(item);
            }
            // Returns a new array, so the caller gets a snapshot rather than the working list.
            return treeViewItems.ToArray();
        }

        private static TreeViewItem IterateNode(TreeNode treeNode)
        {
            TreeViewItem tvi = NodeConverter.Convert(treeNode);
            // LastNode is null only when the node has no children, so leaf nodes skip the loop.
            if (treeNode.LastNode != null)
            {
                foreach (object node in treeNode.Nodes)
                {
                    if (node is TreeNode)
                    {
                        TreeViewItem child = IterateNode(node as TreeNode);
                        tvi.Items.Add(child);
                    }
                }
            }
            return tvi;
        }
    }
}
