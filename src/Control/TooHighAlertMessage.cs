/*
 * Gives an alert its own type; both constructors only forward to AlertMessage and add no state of
 * their own.
 */
using System;
using OceanView.Model;

namespace OceanView.Control
{
    public class TooHighAlertMessage: AlertMessage
    {
        public TooHighAlertMessage(){}

        public TooHighAlertMessage(object sender, AlertCondition condition, DateTime time, double current) : base(sender, condition, time, current) { }
    }
}
