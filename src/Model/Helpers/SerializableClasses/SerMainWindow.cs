using System.Drawing;
using System.Windows.Forms;

namespace OceanView.Model.Helpers.SerializableClasses
{
    /// <summary>
    /// Saved settings of the main window.
    /// </summary>
    public class SerMainWindow
    {
        public Rectangle Bounds { get; set; }
        public FormWindowState WindowState { get; set; }
        public bool Frame { get; set; }
        public bool OverrideCheck { get; set; }
        public bool ShowConnectionPanel { get; set; }
        public string DownloadPath { get; set; }
    }
}
