/*
 * A Windows Forms tree node for one data group. It holds the group's value descriptors and uses
 * the group name as both its text and its Name key.
 */
using OceanView.Model.Data;

namespace OceanView.Dialog
{
    class GroupNode : System.Windows.Forms.TreeNode
    {
        public FieldCollection<ValueDescriptor> Descriptors { get; set; }

        public GroupNode(string name, FieldCollection<ValueDescriptor> fields) : base(name)
        {
            Descriptors = fields;
            Name = name;
        }
    }
}
