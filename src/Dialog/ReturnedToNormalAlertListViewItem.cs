/*
 * An alert list item for a value that is back within its limits. It builds its own text, uses the
 * "alright" image key and gives an empty alert message.
 */
using OceanView.Control;
using OceanView.Model;
using OceanView.Properties;

namespace OceanView.Dialog
{
    public sealed class ReturnedToNormalAlertListViewItem : AlertListViewItem
    {
        public ReturnedToNormalAlertListViewItem(AlertMessage message) : base(message)
        {
        }

        protected override string GetText()
        {
            string condition = string.Empty;
            // A condition whose name is empty or "Default" is left out; any other name is put
            // between spaces ahead of the quoted value name.
            if (string.IsNullOrEmpty(Message.Condition.Name) == false && Message.Condition.Name != "Default")
            {
                condition = string.Format(" {0} ", Message.Condition.Name);
            }

            // Argument 3, the condition, comes first in the text: condition "Night" and value
            // "Depth" give ":  Night 'Depth' returned into Limits.", followed by the value on a
            // new line.
            return string.Format("{0:dd.MM.yy HH:mm:ss}: {3}'{1}' returned into Limits.\r\nValue: {2}", Message.ATime,
                Message.ValueName, Message.ValueCurrent, condition);
        }

        protected override string GetImageKey()
        {
            return "alright";
        }

        protected override string GetAlertMessage()
        {
            return string.Empty;
        }
    }
}
