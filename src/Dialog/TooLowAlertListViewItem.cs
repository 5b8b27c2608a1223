using OceanView.Control;
using OceanView.Model;
using OceanView.Properties;

namespace OceanView.Dialog
{
    /// <summary>
    /// A list row for a value below its lower limit.
    /// </summary>
    public sealed class TooLowAlertListViewItem : AlertListViewItem
    {
        public TooLowAlertListViewItem(AlertMessage message) : base(message){ }

        protected override string GetImageKey()
        {
            return "TooLow";
        }

        protected override string GetAlertMessage()
        {
            return "below lower Limit.";
        }
    }
}
