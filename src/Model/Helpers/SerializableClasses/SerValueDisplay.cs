using System.Drawing;
using System.Windows.Forms;
using OceanView.Dialog;
using OceanView.Model.VelvaVio;
using OceanView.WpfUserControls;

namespace OceanView.Model.Helpers.SerializableClasses
{
    /// <summary>
    /// Saved form of a value display window and the value it shows.
    /// </summary>
    public class SerValueDisplay
    {
        public SerValueDisplay()
        {
        }

        public SerValueDisplay(FrmWpfHost valueDisplay)
        {
            SmartDiValueIdentifier = ((WpfValueDisplay)valueDisplay.Child).SmartDiValueIdentifier;
            Bounds = valueDisplay.Bounds;
            Title = valueDisplay.Text;
            WindowState = valueDisplay.WindowState;
        }

        public ValueIdentifier SmartDiValueIdentifier { get; set; }
        public Rectangle Bounds { get; set; }
        public string Title { get; set; }
        public FormWindowState WindowState { get; set; }
    }
}
