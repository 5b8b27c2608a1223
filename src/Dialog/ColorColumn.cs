/*
 * Grid column that uses a ColorCell as its cell template, so new rows get color cells.
 */
using System.Windows.Forms;

namespace OceanView.Dialog
{
    public class ColorColumn : DataGridViewColumn
    {
        public ColorColumn() : base(new ColorCell())
        {
        }
    }
}
