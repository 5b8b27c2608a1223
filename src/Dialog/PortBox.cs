/*
 * A check box that carries a serial port and an NMEA sensor along with its checked state.
 */
using System.IO.Ports;
using OceanView.Model;

namespace OceanView.Dialog
{
    class PortBox : System.Windows.Forms.CheckBox
    {
        public SerialPort Port { get; set; }

        public NmeaSensor Sensor { get; set; }

    }
}
