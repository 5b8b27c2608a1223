/*
 * Fills the form's three labels from a pair of points, and each updateValues call replaces all
 * three texts.
 */
using System.Windows.Forms;

namespace OceanView.Dialog
{
    /// <summary>
    /// Shows two graph points and the differences between them.
    /// </summary>
    public partial class FrmDeltaView : Form
    {
        public FrmDeltaView()
        {
            InitializeComponent();
        }

        public void updateValues(double x1, double y1, double x2, double y2)
        {
            lblPoint1.Text = string.Format("Point 1:  X = {0}   Y = {1}", x1, y1);
            lblPoint2.Text = string.Format("Point 2:  X = {0}   Y = {1}", x2, y2);
            // Delta is second minus first: x1 = 2 and x2 = 5 give dX = 3, and swapping the points
            // flips the sign.
            lblDelta.Text = string.Format("Delta:  dX = {0}   dY = {1}", x2 - x1, y2 - y1);
        }
    }
}
