using System;
using System.Collections.Generic;
using System.Linq;
using OceanView.Interfaces;
using OceanView.Model;

namespace OceanView.Control
{
    /// <summary>
    /// checks for alert conditions on update of telegram datasets
    /// manages a set of conditions that are to be checked by alarm management and acts accordingly
    /// (raises AlertMessageRaised with the resulting message)
    /// holds a log of previous alerts 
    /// </summary>
    public class AlertManagement : IDisposable
    {
        private const int MaxLogSize = 100;

        public delegate void AlertMessageRaisedDelegate(object sender, AlertMessage alertMessage);

        private readonly List<AlertMessage> _currentAlerts = new List<AlertMessage>(); 
        private readonly List<AlertMessage> _alertLog = new List<AlertMessage>();
        private readonly object _key = new object();
        private readonly SensorManagement _sensors;

        private List<AlertCondition> _conditions;

        public event AlertMessageRaisedDelegate AlertMessageRaised;

        public AlertManagement(SensorManagement sensors)
        {
            _conditions = new List<AlertCondition>();
            _sensors = sensors;
            _sensors.SensorDatasetTelegramReceived += SensorsOnSensorDatasetTelegramReceived;
            RepeatAlertAfterSeconds = 300;
        }

        /// <summary>
        /// Raised once per incoming telegram; every registered condition is checked against it, and
        /// each matching condition yields exactly one message, either an alert or an IsOk.
        /// </summary>
        private void SensorsOnSensorDatasetTelegramReceived(object sender, IDataContainer dsTele)
        {
            // The conditions are copied under the lock, so a register or unregister meanwhile
            // does not change the list being enumerated.
            List<AlertCondition> conditions;
            lock (_key) conditions = _conditions.ToList();
            foreach (AlertCondition c in conditions)
            {
                NmeaSensor originator = dsTele.Origin;
                // A telegram without an origin ends the whole check, not just the current
                // condition, since no condition can match a sensor then.
                if (dsTele.Origin == null)
                {
                    return;
                }
                if (c.ValueIdentifier.SensorID == originator.ID && dsTele.HasValue(c.ValueIdentifier))
                {
                    IList<object> values = dsTele.GetValues();
                    double value;
                    // FieldIndex is used as a raw index into GetValues() without any offset, so it
                    // must match the position in the telegram's value list.
                    int i = c.ValueIdentifier.FieldIndex; 
                    // if telegram holds heading and label at index 0
                    // and alert controller holds heading at 0 
                    // it means that no annotation is read by eval of condition because config eval doesnt take an offset into account
                    // i would say its impossible to configure alert condition for label values because of this
                    // that should be fine

                    if (
                        Double.TryParse(values[i].ToString(), out value))
                    {
                        // TargetValue must be convertible to double, otherwise Convert throws
                        // inside the event handler for every telegram of this sensor.
                        double tv = Convert.ToDouble(c.TargetValue);
                        // TargetValue2 is only read by NotBetween; when it is null it stays 0, so
                        // any value above 0 that is not below TargetValue reports too high.
                        double tv2 = 0;
                        if (c.TargetValue2 != null)
                            tv2 = Convert.ToDouble(c.TargetValue2);
                        switch (c.CompareMethod)
                        {
                            case CompareMethod.GreaterThan:
                                // The limit itself is OK: with a limit of 10, a value of 10 gives
                                // IsOk and 10.1 gives too high.
                                if (tv < value)
                                    OnAlertMessageRaised(sender, new TooHighAlertMessage(sender, c, DateTime.Now, value));
                                else
                                    OnAlertMessageRaised(sender, new IsOkAlertMessage(sender, c, DateTime.Now, value));
                                break;
                            case CompareMethod.LessThan:
                                if (tv > value)
                                    OnAlertMessageRaised(sender, new TooLowAlertMessage(sender, c, DateTime.Now, value));
                                else
                                    OnAlertMessageRaised(sender, new IsOkAlertMessage(sender, c, DateTime.Now, value));
                                break;
                            case CompareMethod.Equal:
                                // Exact double comparison; a reading of 4.9999 against a target of
                                // 5 counts as not equal.
                                if (tv == value)
                                    OnAlertMessageRaised(sender, new IsEqualToAlertMessage(sender, c, DateTime.Now, value));
                                else
                                    OnAlertMessageRaised(sender, new IsOkAlertMessage(sender, c, DateTime.Now, value));
                                break;
                            case CompareMethod.NotEqual:
                                if (tv != value)
                                    OnAlertMessageRaised(sender, new IsNotEqualToAlertMessage(sender, c, DateTime.Now, value));
                                else
                                    OnAlertMessageRaised(sender, new IsOkAlertMessage(sender, c, DateTime.Now, value));
                                break;
                            // The allowed range is TargetValue..TargetValue2, bounds included;
                            // e.g. 2..8 reports 1 as too low, 9 as too high and 2 or 8 as OK.
                            case CompareMethod.NotBetween:
                                if (value < tv)
                                    OnAlertMessageRaised(sender, new TooLowAlertMessage(sender, c, DateTime.Now, value));
                                else if (value > tv2)
                                    OnAlertMessageRaised(sender, new TooHighAlertMessage(sender, c, DateTime.Now, value));
                                else 
                                    OnAlertMessageRaised(sender, new IsOkAlertMessage(sender, c, DateTime.Now, value));
                                
                                break;
                            default:
                                // A compare method without a case here throws inside the telegram
                                // event.
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Locked like the message handling; conditions may also be replaced wholesale through
        /// the Conditions setter.
        /// </summary>
        public void RegisterAlert(AlertCondition alertCondition)
        {
            lock (_key)
            {
                _conditions.Add(alertCondition);
            }
        }

        public void UnregisterAlert(AlertCondition alertCondition)
        {
            lock (_key)
            {
                _conditions.Remove(alertCondition);

                // Iterates backwards so removing entries does not skip the one after a removed
                // element.
                for (int q = _currentAlerts.Count - 1; q >= 0; q--)
                {
                    AlertMessage s = _currentAlerts[q];
                    if (s.Condition.Equals(alertCondition))
                        _currentAlerts.Remove(s);
                }
            }
        }
        
        /// <summary>
        /// sensorIndex is a position in _sensors.Sensors, not a sensor ID; an index out of range
        /// throws.
        /// </summary>
        public List<AlertCondition> GetForSensor(int sensorIndex)
        {
            List<AlertCondition> result = new List<AlertCondition>();
            foreach (AlertCondition c in _conditions)
            {
                if (c.ValueIdentifier.SensorID == _sensors.Sensors[sensorIndex].ID)
                    result.Add(c);
            }
            return result;
        }

        public List<AlertCondition> Conditions
        {
            get { return _conditions; }
            set { _conditions = value; }
        }

        /// <summary>
        /// adds given message to current alerts and log, flushes log if maximum size is reached 
        /// </summary>
        /// <param name="sender">the source of the alert message</param>
        /// <param name="alertmessage">the message to log</param>
        public void OnAlertMessageRaised(object sender, AlertMessage alertmessage)
        {
            lock (_key)
            {
                bool isRepeat = false;
                int previousMessageIndex = -1;

                // determine if alert condition has been removed while alarm was on; done first, so
                // the index taken below is one of the list that the message is reinserted into
                _currentAlerts.RemoveAll(m => !_conditions.Contains(m.Condition));

                // At most one current alert per condition is kept; the loop finds it and decides
                // whether the new message is a repeat.
                foreach (AlertMessage currentAlert in _currentAlerts)
                {
                    if (currentAlert.Condition.Equals(alertmessage.Condition)) // current alert with same condition
                    {
                        if (currentAlert.GetType() == alertmessage.GetType()) // same type
                        {
                            // A second IsOk in a row is never logged or raised, so the OK state is
                            // announced only on the transition from an alert.
                            if (currentAlert.GetType() == typeof(IsOkAlertMessage)) // is ok message, dont log
                            {
                                isRepeat = true;
                                break;
                            }
                            TimeSpan elapsed = new TimeSpan(alertmessage.ATime.Ticks - currentAlert.ATime.Ticks);
                            // The same alert type within RepeatAlertAfterSeconds is suppressed;
                            // with the default of 300, a too high at 12:00:00 and again at
                            // 12:04:59 is dropped, but at 12:05:00 it is raised again.
                            if (elapsed.TotalSeconds < RepeatAlertAfterSeconds)
                            {
                                isRepeat = true;
                                // continue rather than break: the old entry stays in place, and
                                // the loop goes on in case another entry shares the condition.
                                continue;
                            }
                            previousMessageIndex = _currentAlerts.IndexOf(currentAlert);

                            // Removing inside foreach is only allowed because the loop breaks
                            // right after it.
                            _currentAlerts.Remove(currentAlert);
                            break;
                        }
                        // A change of type (e.g. too high to IsOk) always replaces the old entry
                        // and is never suppressed.
                        previousMessageIndex = _currentAlerts.IndexOf(currentAlert);
                        _currentAlerts.Remove(currentAlert);
                        break;
                    }
                }

                if (!isRepeat)
                {
                    _alertLog.Add(alertmessage);
                    // The log keeps only the newest MaxLogSize (100) messages; the oldest are
                    // dropped first.
                    while (_alertLog.Count > MaxLogSize)
                    {
                        _alertLog.RemoveAt(0);
                    }
                    if (previousMessageIndex != -1)
                    {
                        // Reinserting at the old index keeps the current alert list in its
                        // previous order.
                        _currentAlerts.Insert(previousMessageIndex, alertmessage);
                    }
                    else
                    {
                        _currentAlerts.Add(alertmessage);
                    }

                    AlertMessageRaisedDelegate handler = AlertMessageRaised;
                    // The handler runs while _key is held, so subscribers must not call back into
                    // blocking work on another thread that waits for this lock.
                    if (handler != null) handler(sender, alertmessage);
                }
            }
        }
        public List<AlertMessage> GetCurrentAlerts()
        {
            lock (_key)
            {
                // Returns copies so callers can enumerate while telegrams keep arriving.
                return _currentAlerts.ToList();
            }
        }
        public List<AlertMessage> GetAlertLog()
        {
            lock (_key)
            {
                return _alertLog.ToList();
            }
        }

        public int RepeatAlertAfterSeconds { get; set; }


        /// <summary>
        /// Only detaches from sensor events; conditions and alerts are kept.
        /// </summary>
        public void Dispose()
        {
            _sensors.SensorDatasetTelegramReceived -= SensorsOnSensorDatasetTelegramReceived;
        }

        /// <summary>
        /// clears the contained alert conditions log
        /// </summary>
        public void ClearLog()
        {
            lock(_key)
            {
                _alertLog.Clear();
            }
        }

        /// <summary>
        /// unregisters all alert conditions
        /// </summary>
        public void UnregisterAll()
        {
            lock (_key)
            {
                _conditions.Clear();
                _currentAlerts.Clear();
                _alertLog.Clear();
            }
        }
    }
}
