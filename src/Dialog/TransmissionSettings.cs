using System.Collections.Generic;
using OceanView.Model.VelvaVio;

namespace OceanView.Dialog
{
    /// <summary>
    /// Sampling and transmission settings, with both intervals stored as TimeSpan ticks.
    /// </summary>
    public class TransmissionSettings
    {
        public TransmissionSettings()
        {
        }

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
    }
}
