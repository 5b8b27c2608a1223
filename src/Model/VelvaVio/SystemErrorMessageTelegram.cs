/*
 * Represents PSSEM system error telegrams, either parsed from a received line or created as an
 * outgoing one from origin, destination and source. The typed getters read fixed positions of the
 * base field list. The addresses sit at 1 and 2. Program number, priority, error number, date,
 * time and text follow at positions 4 to 9.
 */
using System;

namespace OceanView.Model.VelvaVio
{
    internal class SystemErrorMessageTelegram : VelvaVioTelegram, IHasBatteryManagementSystem
    {
        private readonly string _source;
        private readonly string _destination;

        public SystemErrorMessageTelegram(string rawData) : base(rawData)
        {
            // Keeps the address fields as text. The int getters Destination and Source read the
            // same positions by unboxing, which throws InvalidCastException unless the field holds
            // a boxed int.
            _destination = DataFields[1].ToString();
            _source = DataFields[2].ToString();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemErrorMessageTelegram"/> class.
        /// </summary>
        public SystemErrorMessageTelegram(string origin, string destination, string source, bool hasChecksum) : base(origin)
        {
            _source = source;
            HasChecksum = hasChecksum;
            _destination = destination;
            TalkerId = "PS";
            MessageType = "SEM";
        }

        protected string TalkerId { get; set; }

        public int Destination
        {
            get { return (int)DataFields[1]; }
            private set { }
        }

        public int Source
        {
            get { return (int)DataFields[2]; }
            private set { }
        }

        public int ProgramNumber
        {
            get { return (int)DataFields[4]; }
            private set { }
        }

        public int Priority
        {
            get { return (int)DataFields[5]; }
            private set { }
        }
        
        public int ErrorNumber
        {
            get { return (int)DataFields[6]; }
            private set { }
        }

        public DateTime Timestamp
        {
            get 
            {
                // These starting values fill any part the split does not provide; for example, a
                // time of "12:30" leaves the seconds at 0.
                int year = 1970;
                int month = 01;
                int day = 01;

                int hour = 0;
                int min = 0;
                int sec = 0;

                string[] DateArr;
                string[] TimeArr;

                DateArr = DataFields[7].ToString().Split('-');
                TimeArr = DataFields[8].ToString().Split(':');

                // Split always returns at least one entry, so this outer check always passes. A
                // part that fails TryParse is set to 0 rather than kept at its starting value. A
                // bad month or day therefore reaches the DateTime constructor as 0, which throws
                // ArgumentOutOfRangeException.
                if (DateArr.Length > 0)
                {
                    int.TryParse(DateArr[0], out year);
                    if (DateArr.Length > 1)
                    {
                        int.TryParse(DateArr[1], out month);
                        if (DateArr.Length > 2)
                        {
                            int.TryParse(DateArr[2], out day);
                        }
                    }
                }
                if(TimeArr.Length > 0)
                {
                    int.TryParse(TimeArr[0], out hour);
                    if (TimeArr.Length > 1)
                    {
                        int.TryParse(TimeArr[1], out min);
                        if(TimeArr.Length > 2)
                        {
                            int.TryParse(TimeArr[2], out sec);
                        }
                    }
                }
                return new System.DateTime(year, month, day, hour, min, sec);
            }
            private set { }
        }

        public string ErrorMessageText
        {
            // ErrorMessageText and ErrorText both return the same tenth field.
            get { return DataFields[9].ToString(); }
            private set { }
        }

        public string ErrorText
        {
            get { return DataFields[9].ToString(); }
            private set { }
        }
    }
}
