/*
 * A Windows Forms tree node that holds one NMEA sensor; its text is set by the caller, not here.
 */
using OceanView.Model;

namespace OceanView.Dialog
{
    class SensorNode : System.Windows.Forms.TreeNode
    {
        public NmeaSensor Sensor { get; set; }

        public SensorNode(NmeaSensor sensor)
        {
            Sensor = sensor;
        }
    }
}
