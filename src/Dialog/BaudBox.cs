using System.Windows.Forms;

namespace OceanView.Dialog
{
    /// <summary>
    /// A check box that carries the baud rate it stands for.
    /// </summary>
    internal class BaudBox : CheckBox
    {
        /// <summary>
        /// Baudrate of this box
        /// </summary>
        public int Baudrate { get; set; }
    }
}
