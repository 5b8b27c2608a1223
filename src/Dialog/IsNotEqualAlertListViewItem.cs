/*
 * An alert list item for a value that differs from its target; it gives the AlertListViewItem base
 * the "IsNotEqual" image key and its message text.
 */
using OceanView.Control;
using OceanView.Model;
using OceanView.Properties;

namespace OceanView.Dialog
{
    public sealed class IsNotEqualAlertListViewItem : AlertListViewItem
    {
        public IsNotEqualAlertListViewItem(AlertMessage message) : base(message)
        { 
        }

        protected override string GetImageKey()
        {
            return "IsNotEqual";
        }

        protected override string GetAlertMessage()
        {
            return "is not equal to target value.";
        }
    }
}
