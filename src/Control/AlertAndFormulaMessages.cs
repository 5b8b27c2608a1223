/*
 * Two abstract message bases with the same shape: each holds one condition check's condition, time
 * and current value, plus the object that sent it. ValueName treats that sender as an NmeaSensor
 * and joins its CustomName with the field name looked up through the condition's ValueIdentifier.
 * AlertManagement builds AlertMessage subclasses for each checked reading.
 */
using System;
using OceanView.DebugHelpers;
using OceanView.Interfaces;
using OceanView.Model;

namespace OceanView.Control
{
    public abstract class FormulaMessage
    {
        /// <summary>
        /// Only ValueName reads this, and it is null after the parameterless constructor.
        /// </summary>
        private readonly object _sender;

        /// <summary>
        /// Leaves _sender null, so ValueName returns an empty string.
        /// </summary>
        protected FormulaMessage()
        {
        }

        protected FormulaMessage(object sender, AlertCondition condition, DateTime time, double current)
        {
            _sender = sender;

            Condition = condition;
            ATime = time;
            ValueCurrent = current;
        }

        public AlertCondition Condition { get; set; }

        public string ValueName
        {
            get
            {
                // A null sender casts to null and takes the empty branch; a sender of any other
                // type throws InvalidCastException here.
                NmeaSensor senderSensor = (NmeaSensor)_sender;

                if (senderSensor == null)
                {
                    return string.Empty;
                }

                string valueName = senderSensor.GetFieldName(Condition.ValueIdentifier);

                // For example, CustomName "Gyro" and field name "Heading" give "Gyro.Heading".
                return string.Format("{0}.{1}", senderSensor.CustomName, valueName);
            }
        }

        public DateTime ATime { get; set; }

        public double ValueCurrent { get; set; }
    }

    public abstract class AlertMessage
    {
        private readonly object _sender;

        protected AlertMessage()
        {
        }

        protected AlertMessage(object sender, AlertCondition condition, DateTime time, double current)
        {
            _sender = sender;

            Condition = condition;
            ATime = time;
            ValueCurrent = current;
        }

        public AlertCondition Condition { get; set; }

        public string ValueName
        {
            get
            {
                NmeaSensor senderSensor = (NmeaSensor)_sender;

                if (senderSensor == null)
                {
                    return string.Empty;
                }

                string valueName = senderSensor.GetFieldName(Condition.ValueIdentifier);

                return string.Format("{0}.{1}", senderSensor.CustomName, valueName);
            }
        }

        public DateTime ATime { get; set; }

        public double ValueCurrent { get; set; }
    }
}
