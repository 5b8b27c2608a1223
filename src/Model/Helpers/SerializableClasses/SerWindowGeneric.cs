using System.Drawing;
using System.Windows.Forms;

namespace OceanView.Model.Helpers.SerializableClasses
{
    /// <summary>
    /// Saved position and state of a window that keeps no other settings.
    /// </summary>
    public class SerWindowGeneric
    {
        public Rectangle Bounds { get; set; }
        public FormWindowState WindowState { get; set; }
    }
}
