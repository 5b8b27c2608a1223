using System;

namespace OceanView.Model.VelvaVio
{
    /// <summary>
    /// System information message (SIM). The text is the fifth comma-separated item.
    /// </summary>
    internal class SystemInformationMessageTelegram : VelvaVioTelegram, IHasBatteryManagementSystem
    {
        private readonly string _source;
        private readonly string _destination;

        public string SystemInformationMessage { get; private set; }
        public SystemInformationMessageTelegram(string rawData) : base(rawData)
        {
            // Empty items are removed, so an empty field shifts the later ones and the index no
            // longer matches the wire position.
            string[] dataFields = rawData.Split(new[] { ',', '*', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            if (dataFields.Length >= 5)
            {
                SystemInformationMessage = dataFields[4];
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemInformationMessageTelegram" /> class.
        /// </summary>
        /// <param name="origin">The origin.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="source">The source.</param>
        /// <param name="hasChecksum">if set to <c>true</c> [has checksum].</param>
        public SystemInformationMessageTelegram(string origin, string destination, string source, bool hasChecksum) : base(origin)
        {
            _source = source;
            HasChecksum = hasChecksum;
            _destination = destination;
            TalkerId = "PS";
            MessageType = "SIM";
        }

        protected string TalkerId { get; set; }
    }
}
