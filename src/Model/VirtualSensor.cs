/*
 * Computes a value from other sensors' readings. Setting infixFormula collects each val(id.field)
 * placeholder into a table, and the SensorManagement event fills those entries from matching
 * telegrams of other sensors. Once StartListening runs, each 1.5-second tick checks that all
 * entries are filled, substitutes them, evaluates the formula with MathParser, and publishes the
 * result as a $PMIR telegram through the normal receive path. It then empties the entries for the
 * next round. Unit and SetDescriptors define the two published fields, header and result, and _key
 * orders the event handler against the timer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Timers;
using OceanView.Control;
using OceanView.Model.Data;
using OceanView.Model.Helpers;
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.Model.VelvaVio;
using Timer = System.Timers.Timer;

namespace OceanView.Model
{
    public class VirtualSensor : GenericNmeaSensor
    {
        /// <summary>
        /// Static, so numbering continues across every instance created in the process, including
        /// IDs skipped for saved configurations.
        /// </summary>
        private static int _instanceCounter;
        /// <summary>
        /// Passed once through OnTelegramReceived from the constructor, before any formula result
        /// exists.
        /// </summary>
        private const string TelegramRawData = "$PMIR,0.87\r\n";
        private IApplicationContext _context;
        /// <summary>
        /// Runs only between StartListening and StopListening, with a 1500 ms period.
        /// </summary>
        private readonly Timer _telegramTimer = new Timer(1500);
        private readonly Random _random = new Random();
        /// <summary>
        /// Guards values between the telegram event and the timer tick, which can run on different
        /// threads.
        /// </summary>
        private readonly object _key = new object();
        private readonly SensorManagement _sensorManagement;
        /// <summary>
        /// Maps each placeholder key, such as "12.3", to value text: "0" right after the formula is
        /// set, a reading from a matching telegram, or "" after each computation.
        /// </summary>
        private Dictionary<string, string> values = new Dictionary<string, string>();

        private string _unit;
        private string _infixFormula;

        public VirtualSensor(IApplicationContext context) : base(new FakeConfig())
        {

            _telegramTimer.Elapsed += TelegramTimerOnElapsed;
            // The shared counter gives each instance a distinct ID such as VirtualSensor0,
            // VirtualSensor1, skipping IDs that belong to saved virtual sensors.
            do
            {
                ID = string.Format("VirtualSensor{0}", _instanceCounter);
                _instanceCounter++;
            } while (File.Exists(Path.Combine(SensorManagement.SensorConfigPath, ID + ".xml")));

            // The seed telegram goes through the inherited receive path while _context and
            // _sensorManagement are still unset.
            OnTelegramReceived(new NmeaTelegram(TelegramRawData));

            _context = context; //VirtualSensor is created on Oceanview startup, we need the context here...
            _sensorManagement = _context.GetService<SensorManagement>();

            // From here on, every telegram SensorManagement reports reaches this sensor's handler.
            _sensorManagement.SensorTelegramReceived += _sensorManagement_SensorTelegramReceived;
        }

        /// <summary>
        /// The header is field 0 and the result field 1 of the $PMIR telegram.
        /// </summary>
        public virtual void SetDescriptors(VirtualSensorSaver sdeserial)
        {
            // Replaces all descriptors, including any the seed telegram created, with exactly two
            // under $PMIR; only the saver's Unit is read.
            DescriptorCollection.Clear();

            var collection = new FieldCollection<ValueDescriptor>();

            collection.Add(new ValueDescriptor { Origin = this, DataIdentifier = "$PMIR", ValueIndex = 0, Name = "TalkerID", Unit = "" });
            collection.Add(new ValueDescriptor { Origin = this, DataIdentifier = "$PMIR", ValueIndex = 1, Name = "result", Unit = sdeserial.Unit });

            DescriptorCollection.Add("$PMIR", collection);
        }

        public string Unit
        {
            get { return _unit; }
            // Rebuilds the same two descriptors as SetDescriptors, with the new unit on the result
            // field.
            set
            {
                _unit = value;
                DescriptorCollection.Clear();

                var collection = new FieldCollection<ValueDescriptor>();

                collection.Add(new ValueDescriptor { Origin = this, DataIdentifier = "$PMIR", ValueIndex = 0, Name = "TalkerID", Unit = "" });
                collection.Add(new ValueDescriptor { Origin = this, DataIdentifier = "$PMIR", ValueIndex = 1, Name = "result", Unit = value });

                DescriptorCollection.Add("$PMIR", collection);
            }
        }
        public string infixFormula
        {
            get { return _infixFormula; }
            // Rebuilds the placeholder table from scratch. For example, "val(12.3)*2+val(7.0)"
            // yields keys "12.3" and "7.0", both set to "0", and a repeated placeholder gives a
            // single key. A null formula just empties the table. Because "0" counts as filled, the
            // next tick can compute with zeros before any reading arrives.
            set
            {
                values.Clear();

                if (value != null)
                {
                    int index;
                    int startIndex = 0;
                    do
                    {
                        index = value.IndexOf("val(", startIndex);

                        if (index >= 0)
                        {
                            startIndex = value.IndexOf(")", index);
                            // The length is measured between "val(" and the closing parenthesis:
                            // for val(12.3) at 0 the ")" is at 8, so 8-0-4 gives 4 characters.
                            int id_lenght = startIndex - index - 4;
                            String akt_id = value.Substring(index + 4, id_lenght);
                            values[akt_id] = "0";
                        }

                    } while (index >= 0);

                }

                _infixFormula = value;
            }
        }
        /// <summary>
        /// Ignores DPV telegrams. For any other telegram, each placeholder whose sensor part
        /// matches the sender's ID, ignoring case, takes the named field if it exists. For example,
        /// key "Gps1.2" stores the third field of a telegram from sensor GPS1.
        /// </summary>
        void _sensorManagement_SensorTelegramReceived(object sender, NmeaTelegram telegram)
        {
            if (telegram.MessageType != "DPV")
            {
                // A copy is iterated because values is written inside the loop; the timer's lock
                // keeps it from computing meanwhile.
                lock (_key)
                {
                    foreach (KeyValuePair<string, string> pair in new Dictionary<string, string>(values))
                    {
                        // eg ID 12.3 ->FieldIndex is 3 and ID is 12
                        string key = pair.Key.ToString();
                        // The key splits at its first dot: "12.3" gives sensor "12" and field index 3.
                        // A key without a dot names no field and never gets a value.
                        int dotIndex = key.IndexOf('.');
                        if (dotIndex < 0) continue;
                        string id = key.Substring(0, dotIndex);
                        // Convert.ToInt16 throws if the text after the dot is not a whole number
                        // in range, as with "12.3.4".
                        short fieldIndex = Convert.ToInt16(key.Substring(dotIndex + 1));

                        if (fieldIndex < telegram.DataFields.Count && id.ToLower() == telegram.Origin.ID.ToString().ToLower())
                            values[key] = Convert.ToString(telegram.DataFields[fieldIndex], CultureInfo.InvariantCulture);

                    }
                }


            }

        }

        /// <summary>
        /// Each tick computes at most one result, and the table is reset to "" afterwards, so the
        /// next result waits for fresh readings from every source.
        /// </summary>
        private void TelegramTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            MathParser parser = new MathParser();
            string newmessage = null;

            lock (_key)
            {

                if (DictIsFilled()) //If the DICTIONARY isn't filled, don't calculate a new value
                {
                    string outstring = replaceNamesbyValues(_infixFormula);

                    // For example, "val(12.3)*2" with 12.3 holding "1.5" is evaluated as "1.5*2",
                    // giving 3 and the message "$PMIR,3".
                    double result = parser.Parse(outstring, true);
                    newmessage = string.Format(CultureInfo.InvariantCulture, "$PMIR,{0}\r\n", result);

                    //clear the Dictionary
                    try
                    {
                        // The keys are copied first, because changing values while enumerating the
                        // dictionary can invalidate the enumerator.
                        foreach (string key in new List<string>(values.Keys))
                        {
                            values[key] = "";
                        }
                    }
                    catch (Exception) { }
                }

            }
            // Handed on after the lock: the other virtual sensors' handlers take their own locks.
            if (newmessage != null)
                OnTelegramReceived(new NmeaTelegram(newmessage));
        }
        /// <summary>
        /// Returns false for a missing formula, one without "val(", an empty table, or any entry
        /// that is still empty.
        /// </summary>
        private Boolean DictIsFilled()
        {
            if (String.IsNullOrEmpty(_infixFormula) || _infixFormula.IndexOf("val(") < 0)
                //empty Formula?
                return false;

            if (values.Count == 0) return false;  //no Placeholders -> dict is'nt filled

            foreach (KeyValuePair<string, string> pair in values)
            {
                if (String.IsNullOrEmpty(pair.Value))
                {
                    return false;
                }

            }
            return true;
        }

        private double GetRand()
        {
            return (_random.Next(1000) / 100.0);
        }
        /// <summary>
        /// Plain text replacement, so a placeholder used twice gets the same value in both places.
        /// </summary>
        private string replaceNamesbyValues(string input)
        {

            foreach (KeyValuePair<string, string> pair in values)
            {
                string key = "val(" + pair.Key + ")";
                input = input.Replace(key, pair.Value);

            }
            return input;
        }
        #region Get Device Information

        public override string GetDeviceInfo()
        {
            return "Virtual Sensor - values calculated from sensor data.";
        }

        #endregion

        #region Connection

        public override bool StartListening()
        {
            _telegramTimer.Start();
            return (true);
        }

        public override void StopListening()
        {
            _telegramTimer.Stop();
        }

        public override string PortName
        {
            get
            {
                return "Formula";
            }
        }

        public override int Baudrate
        {
            get
            {
                return 17200;
            }
            set
            {
            }
        }
        #endregion


        /// <summary>
        /// Lists descriptor names per data identifier in descriptor order. After SetDescriptors or
        /// a Unit change it yields "$PMIR" with TalkerID and result.
        /// </summary>
        public SerializableDictionary<string, List<string>> GetDataFieldNames()
        {
            SerializableDictionary<string, List<string>> fieldnames = new SerializableDictionary<string, List<string>>();
            foreach (KeyValuePair<string, FieldCollection<ValueDescriptor>> valueCollectionPair in DescriptorCollection)
            {
                // each valuecollectionpair has a type

                fieldnames.Add(valueCollectionPair.Key, new List<string>());
                foreach (ValueDescriptor value in valueCollectionPair.Value)
                {
                    fieldnames[valueCollectionPair.Key].Add(value.Name);
                }
            }
            return fieldnames;
        }

        /// <summary>
        /// Walks the descriptors like GetDataFieldNames but collects units, for example "" and "V"
        /// for a result unit of V.
        /// </summary>
        public SerializableDictionary<string, List<string>> GetDataFieldUnits()
        {
            SerializableDictionary<string, List<string>> fieldunits = new SerializableDictionary<string, List<string>>();
            foreach (KeyValuePair<string, FieldCollection<ValueDescriptor>> valueCollectionPair in DescriptorCollection)
            {
                // each valuecollectionpair has a type

                fieldunits.Add(valueCollectionPair.Key, new List<string>());
                foreach (ValueDescriptor value in valueCollectionPair.Value)
                {
                    fieldunits[valueCollectionPair.Key].Add(value.Unit);
                }
            }
            return fieldunits;
        }
    }

    /// <summary>
    /// Has the same fields, value equality and hash as AlertCondition, but as a separate type a
    /// FormulaCondition never equals an AlertCondition.
    /// </summary>
    public class FormulaCondition
    {
        public ValueIdentifier ValueIdentifier { get; set; }
        public CompareMethod CompareMethod { get; set; }
        public object TargetValue { get; set; }
        public object TargetValue2 { get; set; }
        public OutPortPin AlertPin { get; set; }
        public string Name { get; set; }

        public FormulaCondition()
        {
        }

        /// <summary>
        /// Leaves TargetValue2, AlertPin and Name null.
        /// </summary>
        public FormulaCondition(ValueIdentifier smartDiValueIdentifier, CompareMethod compare, object targetvalue)
        {
            ValueIdentifier = smartDiValueIdentifier;
            CompareMethod = compare;
            TargetValue = targetvalue;

        }

        public FormulaCondition(ValueIdentifier vI, CompareMethod c, object tV, OutPortPin pin)
        {
            ValueIdentifier = vI;
            CompareMethod = c;
            TargetValue = tV;
            AlertPin = pin;
        }

        #region CompareMethod

        /// <summary>
        /// Throws ArgumentOutOfRangeException for any comparison other than the five listed.
        /// </summary>
        public static string GetCompareMethodDescription(CompareMethod c)
        {
            switch (c)
            {
                case CompareMethod.GreaterThan:
                    return "> (is greater than)";
                case CompareMethod.LessThan:
                    return "< (is less than)";
                case CompareMethod.Equal:
                    return "= (is equal to)";
                case CompareMethod.NotEqual:
                    return "!= (is not equal to)";
                case CompareMethod.NotBetween:
                    return "<> (is not between)";
                default:
                    throw new ArgumentOutOfRangeException();
            }

        }

        #endregion

        /// <summary>
        /// Every field must match, and null on both sides counts as equal through object.Equals.
        /// </summary>
        protected bool Equals(FormulaCondition other)
        {
            return Equals(ValueIdentifier, other.ValueIdentifier) && CompareMethod == other.CompareMethod && Equals(TargetValue, other.TargetValue) && Equals(TargetValue2, other.TargetValue2) && Equals(AlertPin, other.AlertPin) && string.Equals(Name, other.Name);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact runtime type check, so a subclass never equals this type.
            if (obj.GetType() != GetType()) return false;
            return Equals((FormulaCondition)obj);
        }

        /// <summary>
        /// Multiplies by 397 and XORs over the same fields in Equals order; nulls contribute 0 and
        /// overflow wraps under unchecked.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (ValueIdentifier != null ? ValueIdentifier.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)CompareMethod;
                hashCode = (hashCode * 397) ^ (TargetValue != null ? TargetValue.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (TargetValue2 != null ? TargetValue2.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (AlertPin != null ? AlertPin.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Name != null ? Name.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
