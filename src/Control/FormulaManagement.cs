/*
 * Keeps a list of formula strings and rewrites each one whenever SensorManagement reports a
 * received dataset telegram. The constructor subscribes to that event and Dispose unsubscribes.
 * For every formula, each sensor whose ID text occurs in it has its "ID.valueId" term replaced by
 * number text, and the result goes to MathParser when rawDatasetFound is set. Only UnregisterAll
 * and OnFormulaMessageRaised take _key; the other members use the list without it.
 */
using System;
using System.Collections.Generic;
using OceanView.DebugHelpers;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.Helpers;

namespace OceanView.Control
{
    public class FormulaManagement : IDisposable
    {
        public delegate void FormulaMessageRaisedDelegate(object sender, FormulaMessage alertMessage);

        private const int MaxLogSize = 100;
        private readonly object _key = new object();

        private readonly SensorManagement _sensors;

        private List<string> _formulas;

        public FormulaManagement(SensorManagement sensors)
        {
            _formulas = new List<string>();

            _sensors = sensors;
            _sensors.SensorDatasetTelegramReceived += SensorsOnSensorDatasetTelegramReceived;

            RepeatAlertAfterSeconds = 300;
        }

        /// <summary>
        /// The setter swaps the list object, and the handler uses whichever list is current when
        /// its loop starts.
        /// </summary>
        public List<string> Formulas
        {
            get { return _formulas; }
            set { _formulas = value; }
        }

        public int RepeatAlertAfterSeconds { get; set; }

        public void OnFormulaMessageRaised(object sender, FormulaMessage formulamessage)
        {
            lock (_key)
            {
            }
        }


        private void SensorsOnSensorDatasetTelegramReceived(object sender, IDataContainer dsTele)
        {
            // A List that changes while it is being enumerated makes the loop throw
            // InvalidOperationException.
            foreach (string formula in _formulas)
            {
                string origin = dsTele.Origin.ID;

                // Substitutions go into this copy, so the registered string stays as it was, while
                // later sensors search the text that earlier replacements have already changed.
                string formulaTemp = formula;

                bool rawDatasetFound = false;

                var valuesDictionary = new Dictionary<string, string>();

                foreach (NmeaSensor sensor in _sensors.Sensors)
                {
                    string hexSensorId = sensor.ID.ToString();

                    int positionOfHexId = formulaTemp.IndexOf(hexSensorId);

                    if (positionOfHexId >= 0)
                    {

                        int lenghtOfHexId = hexSensorId.Length;

                        // The +1 skips the point that separates the sensor ID from the value id.
                        int startpoint = positionOfHexId + lenghtOfHexId + 1;

                        // The value id ends at the next point, or with the formula.
                        int positionOfSecondPoint = formulaTemp.IndexOf('.', startpoint);
                        if (positionOfSecondPoint < 0)
                            positionOfSecondPoint = formulaTemp.Length;

                        // For example, sensor ID "7" in "7.2.1" gives position 0 and startpoint 2,
                        // and the next point at 3 gives length 1. That makes valueId "2" and the
                        // expression "7.2".
                        int valueIdLength = positionOfSecondPoint - startpoint;

                        string valueId = formulaTemp.Substring(startpoint, valueIdLength);


                        string expression = hexSensorId + "." + valueId;

                        double value = 0;

                        // Replace swaps every occurrence of the expression, so a term used twice
                        // is substituted once for all of them.
                        formulaTemp = formulaTemp.Replace(expression, value.ToString());
                    }
                }

                if (rawDatasetFound)
                {
                    var p = new MathParser();
                    p.Parse(formulaTemp, true);
                }
            }
        }


        public void RegisterFormula(string formula)
        {
            _formulas.Add(formula);
        }

        /// <summary>
        /// Remove drops only the first equal string, so a formula registered twice still stays in
        /// the list once.
        /// </summary>
        public void UnregisterFormula(string formula)
        {
            _formulas.Remove(formula);
        }

        public void UnregisterAll()
        {
            lock (_key)
            {
                _formulas.Clear();
            }
        }

        /// <summary>
        /// Detaching from the sensor event stops further telegrams from reaching this instance.
        /// </summary>
        public void Dispose()
        {
            _sensors.SensorDatasetTelegramReceived -= SensorsOnSensorDatasetTelegramReceived;
        }
    }
}
