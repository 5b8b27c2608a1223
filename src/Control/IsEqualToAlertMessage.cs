/*
 * Raised by AlertManagement when an Equal condition's target matches the reading. The
 * parameterless constructor leaves ValueName empty.
 */
using System;
using OceanView.Model;

namespace OceanView.Control
{
    public class IsEqualToAlertMessage : AlertMessage
    {
        public IsEqualToAlertMessage()
        {
        }

        public IsEqualToAlertMessage(object sender, AlertCondition condition, DateTime time, double current)
            : base(sender, condition, time, current)
        {
        }
    }
}
