/*
 * Tree node that carries a value descriptor and uses the descriptor's name as both its text and
 * its key.
 */
using System.Windows.Forms;
using OceanView.Model.Data;

namespace OceanView.Dialog
{
    internal class DescriptorNode : TreeNode
    {
        public DescriptorNode(ValueDescriptor descriptor) : base(descriptor.Name)
        {
            Descriptor = descriptor;
            Name = descriptor.Name;
        }
        
        public ValueDescriptor Descriptor { get; set; }
    }
}
