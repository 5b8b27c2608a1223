/*
 * An alert list item for a value that equals its target; it gives the AlertListViewItem base the
 * "IsEqual" image key and its message text.
 */
using OceanView.Control;
using OceanView.Model;
using OceanView.Properties;

namespace OceanView.Dialog
{
    public sealed class IsEqualAlertListViewItem : AlertListViewItem
    {
        public IsEqualAlertListViewItem(AlertMessage message) : base(message) { }

        protected override string GetImageKey()
        {
            return "IsEqual";
        }

        protected override string GetAlertMessage()
        {
            return "is equal to target value.";
        }
    }
}
