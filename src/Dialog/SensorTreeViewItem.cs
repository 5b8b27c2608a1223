/*
 * A WPF tree item made from a SensorNode: it takes the node's sensor and uses the sensor's custom
 * name as the header.
 */
using System.Windows.Controls;
using OceanView.Model;

namespace OceanView.Dialog
{
    class SensorTreeViewItem : TreeViewItem
    {
        public SensorTreeViewItem(SensorNode node)
        {
            Sensor = node.Sensor;
            Header = Sensor.CustomName;
        }

        public NmeaSensor Sensor { get; set; }
    }
}
