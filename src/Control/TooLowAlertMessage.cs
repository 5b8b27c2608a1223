/*
 * Gives an alert its own type; both constructors only forward to AlertMessage and add nothing.
 */
using System;
using OceanView.Model;

namespace OceanView.Control
{
    public class TooLowAlertMessage: AlertMessage
    {
        public TooLowAlertMessage(){}

        public TooLowAlertMessage(object sender, AlertCondition condition, DateTime time, double current) : base(sender, condition, time, current){}
    }
}
