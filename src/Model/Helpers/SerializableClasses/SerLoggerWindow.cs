using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OceanView.Model.Data;

namespace OceanView.Model.Helpers.SerializableClasses
{
    /// <summary>
    /// Old logger window format: one curve collection per connection port, keyed by data set and
    /// field number. Only read to convert it to SerLoggerWindowV2.
    /// </summary>
    public class SerLoggerWindow
    {
        public Rectangle Bounds { get; set; }
        public FormWindowState WindowState { get; set; }
        public List<CurveConfigurationDataSetCollection> CurveConfigs { get; set; }
        public long VisibleTime { get; set; }
        public long MemoryTime { get; set; }
        public bool Synchronized { get; set; }
        public List<Threshhold> Threshholds { get; set; }
        public bool AreAlertThreshholdsVisible { get; set; }
        public string Title { get; set; }
    }
}
