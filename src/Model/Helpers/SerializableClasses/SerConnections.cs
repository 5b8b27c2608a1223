using System.Collections.Generic;

namespace OceanView.Model.Helpers.SerializableClasses
{
    /// <summary>
    /// Saved connections of a workspace, one port configuration per sensor.
    /// </summary>
    public class SerConnections
    {
        public SerConnections()
        {
            Ports = new List<PortConfig>();
        }

        public List<PortConfig> Ports { get; set; }
    }
}
