/*
 * Response payloads that address a sensor by ID: SendStringResponse carries raw text and
 * SendTelegramResponse carries an NmeaTelegram. Both keep the payload in Content from Response<T>
 * and override ToString for a one-line description.
 */
using System.Text;
using OceanView.Model.VelvaVio;

namespace OceanView.Model
{
    #region Generic Sensor Response Classes
    public class SendStringResponse : Response<string>
    {
        public SendStringResponse()
        {
        }

        public SendStringResponse(string targetSensorId, string content)
        {
            TargetSensorID = targetSensorId; 
            Content = content;
        }

        public string TargetSensorID { get; set; }


        /// <summary>
        /// Produces e.g. "Message to: &lt;id&gt; Content: &lt;text&gt;"; null parts append as
        /// nothing.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("Message to: ");
            builder.Append(TargetSensorID);
            builder.Append(" Content: ");
            builder.Append(Content);

            return builder.ToString();
        }
    }
    #endregion
    #region VelvaVioComponent Responses
    public class SendTelegramResponse : Response<NmeaTelegram>
    {
        public SendTelegramResponse()
        {
            
        }
        public SendTelegramResponse(string targetSensorId, NmeaTelegram teleToSend)
        {
            TargetSensorID = targetSensorId;
            Content = teleToSend;
        }

        public string TargetSensorID { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("NMEA-Telegram to: ");
            builder.Append(TargetSensorID);
            builder.Append(" Data: ");
            // Content must be non-null here. The sendable text ends in CR LF, so the description
            // ends with a line break.
            builder.Append(Content.GetSendableData());

            return builder.ToString();
        }
    }
    #endregion
}
