/*
 * Raised by AlertManagement when a NotEqual condition's target differs from the reading. The
 * parameterless constructor leaves ValueName empty.
 */
using System;
using OceanView.Model;

namespace OceanView.Control
{
    public class IsNotEqualToAlertMessage : AlertMessage
    {
        public IsNotEqualToAlertMessage()
        {
        }

        public IsNotEqualToAlertMessage(object sender, AlertCondition condition, DateTime time, double current)
            : base(sender, condition, time, current)
        {
        }
    }
}
