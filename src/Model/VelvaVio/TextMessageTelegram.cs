/*
 * Represents a text notice telegram from a sensor. Parsing one shows its text to the user at once
 * in a modal message box. The second constructor builds an outgoing BLA telegram.
 */
using System;
using System.Windows.Forms;

namespace OceanView.Model.VelvaVio
{
    internal class TextMessageTelegram : NmeaTelegram
    {
        private readonly string _source;
        private readonly string _destination;
        public string Message { get; private set; }

        public TextMessageTelegram(string rawData) : base(rawData)
        {
            string[] dataFields = rawData.Split(new[] { ',', '*', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            // Splitting drops empty fields, so the text is the sixth non-empty entry. With fewer
            // entries, Message stays null.
            if (dataFields.Length >= 6)
            {
                Message = dataFields[5];
            }
            // Show is modal and blocks this thread until the user closes the box, so parsing does
            // not return before then.
            MessageBox.Show(Message, "µDI-Sensor");
        }
        
        public TextMessageTelegram(string origin, string destination, string source, bool hasChecksum) : base(origin)
        {
            _source = source;
            HasChecksum = hasChecksum;
            _destination = destination;
            TalkerId = "PS";
            MessageType = "BLA";
            // An outgoing notice has no Message to show, so no box blocks the caller.
            if (Message != null)
                MessageBox.Show(Message, "µDI-Sensor - 2");
        }
        protected string TalkerId { get; set; }
    }
}
