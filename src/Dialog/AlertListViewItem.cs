using System;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Model;

namespace OceanView.Dialog
{
    /// <summary>
    /// A list row for one alert; subclasses supply the icon key and the wording of the alert.
    /// </summary>
    public abstract class AlertListViewItem : ListViewItem
    {
        public AlertListViewItem(AlertMessage message)
        {
            Message = message;
            BackColor = System.Drawing.Color.White;
            
            // Runs in the base constructor, so subclass overrides are called before the subclass
            // constructor body has run.
            Initialize();
        }

        public AlertMessage Message { get; private set; } 

        protected abstract String GetImageKey();

        protected abstract String GetAlertMessage();

        protected virtual String GetText()
        {
            // The casts assume TargetValue and TargetValue2 hold double values when this is
            // called.
            double targetValue = (double)Message.Condition.TargetValue;
            
            // If this item is a TooHighAlertListViewItem and the message
            // comparemethod is NotBetween use the second target value to
            // display the limit we reached. If message was notbetween and not
            // we have a TooLowAlertListViewItem we want to display Target Value
            // as that is the low target.
            if (GetType() == typeof (TooHighAlertListViewItem) && Message.Condition.CompareMethod == CompareMethod.NotBetween)
            {
                targetValue = (double)Message.Condition.TargetValue2;
            }
            
            string alertStateName = string.Empty;
            // A condition named "Default" is left out of the text, the same as an unnamed one.
            if (!string.IsNullOrEmpty(Message.Condition.Name) && Message.Condition.Name != "Default")
            {
                alertStateName = string.Format(" {0} ", Message.Condition.Name);

            }

            // Example: "05.03.14 12:00:00:  Warn 'Temp' too high\r\nValue: 31 Limit: 30"; the name
            // slot is padded with spaces on both sides.
            return string.Format("{0:dd.MM.yy HH:mm:ss}: {5}'{1}' {4}\r\nValue: {2} Limit: {3}", Message.ATime, Message.ValueName, Message.ValueCurrent, targetValue, GetAlertMessage(), alertStateName);
        }
        
        protected void Initialize()
        {
           Text = GetText();
           ImageKey = GetImageKey();
        }
    }
}
