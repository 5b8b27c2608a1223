using System.Collections.Generic;

namespace OceanView.Model.Helpers.SerializableClasses
{
    /// <summary>
    /// Saved input pin triggers and the telegrams they send.
    /// </summary>
    public class SerTriggeredResponses
    {
        public SerTriggeredResponses()
        {
        }

        public SerTriggeredResponses(List<TriggeredResponse<InPortPin, SendTelegramResponse>> triggeredResponses)
        {
            TriggeredResponses = triggeredResponses;
        }

        public List<TriggeredResponse<InPortPin, SendTelegramResponse>> TriggeredResponses { get; set; }
    }
}
