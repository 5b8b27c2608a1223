/*
 * Holds the transmission options: the sampling and transmission intervals as TimeSpan ticks, three
 * flags and the selected value identifiers. ToString writes each option on its own line ending in
 * CRLF, turning the ticks back into TimeSpans.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OceanView.Model.VelvaVio;

namespace OceanView.Dialog
{
    public class TransmissionSettings
    {
        /// <summary>
        /// Leaves every value at its default: zero ticks, false flags and a null list.
        /// </summary>
        public TransmissionSettings()
        {
        }

        /// <summary>
        /// The three flags are not set here and stay false.
        /// </summary>
        public TransmissionSettings(long sIntervalTicks, long tIntervalTicks, List<ValueIdentifier> selectedValueDescriptors)
        {
            SamplingIntervalTicks = sIntervalTicks;
            TransmissionIntervalTicks = tIntervalTicks;
            ValueIdentifiers = selectedValueDescriptors;
        }

        public long SamplingIntervalTicks { get; set; }

        public long TransmissionIntervalTicks { get; set; }

        public bool AllDataInterval { get; set; }

        public bool DataEqualsTransmissionInterval { get; set; }

        public bool RetryFailedTransmissions { get; set; }

        public List<ValueIdentifier> ValueIdentifiers { get; set; }

        public override string ToString()
        {
            var output = new StringBuilder();
            // A TimeSpan tick is 100 ns, so 600,000,000 ticks prints as 00:01:00.
            output.AppendFormat("Sampling Interval: {0}\r\n", new TimeSpan(SamplingIntervalTicks));
            output.AppendFormat("Transmission Interval: {0}\r\n", new TimeSpan(TransmissionIntervalTicks));
            output.AppendFormat("AllDataInterval: {0}\r\n", AllDataInterval);
            output.AppendFormat("DataEqualsTransmissionInterval: {0}\r\n", DataEqualsTransmissionInterval);
            output.AppendFormat("RetryFailedTransmissions: {0}\r\n", RetryFailedTransmissions);
            // Join calls ToString on each identifier and puts "; " between them.
            output.AppendFormat("Values: {0}\r\n", string.Join("; ", ValueIdentifiers));
            return output.ToString();
        }
    }
}
