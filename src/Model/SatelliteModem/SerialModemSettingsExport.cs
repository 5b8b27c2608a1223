/*
 * Holds a serial modem's port, baud rate, running flag, type name and transmission settings, and
 * renders them as labelled CR LF lines.
 */
using System.Text;
using OceanView.Dialog;

namespace OceanView.Model.SatelliteModem
{
    public class SerialModemSettingsExport
    {
        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public bool IsRunning { get; set; }
        public TransmissionSettings TransmissionSettings { get; set; }
        public string ModemTypeName { get; set; }

        public override string ToString()
        {
            var output = new StringBuilder();
            output.AppendFormat("Serial Modem Settings\r\n");
            output.AppendFormat("ModemTypeName: {0}\r\n", ModemTypeName);
            output.AppendFormat("Port: {0}\r\n", PortName);
            output.AppendFormat("BaudRate: {0}\r\n", BaudRate);
            output.AppendFormat("IsRunning: {0}\r\n", IsRunning);
            output.AppendFormat("Transmission Settings: \r\n");
            // Appends TransmissionSettings as its ToString text; a null value appends nothing.
            output.Append(TransmissionSettings);
            
            return output.ToString();
        }
    }
}
