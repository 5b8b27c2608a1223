using OceanView.Control;
using OceanView.Model;
using OceanView.Properties;

namespace OceanView.Dialog
{
    /// <summary>
    /// A list row for a value above its upper limit.
    /// </summary>
    public sealed class TooHighAlertListViewItem : AlertListViewItem
    {
        public TooHighAlertListViewItem(AlertMessage message) : base(message)
        {
        }

        protected override string GetImageKey()
        {
            return "TooHigh";
        }

        protected override string GetAlertMessage()
        {
            return "above upper Limit.";
        }
    }
}
