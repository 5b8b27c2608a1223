/*
 * A named threshold value whose color is stored as a packed ARGB integer, for example Color.Red as
 * -65536 (0xFFFF0000).
 */
using System.Drawing;

namespace OceanView.Model
{
    public class Threshhold
    {
        /// <summary>
        /// Defaults give Name null, Value 0 and ArgbColor 0, which GetColor returns as fully
        /// transparent black.
        /// </summary>
        public Threshhold() { }

        public Threshhold(double value, Color color)
        {
            Value = value;
            ArgbColor = color.ToArgb();
        }

        public Threshhold(string name, double value, Color color)
        {
            Name = name;
            Value = value;
            ArgbColor = color.ToArgb();
        }

        public string Name { get; set; }

        public double Value { get; set; }

        public int ArgbColor { get; set; }

        public Color GetColor()
        {
            // The rebuilt Color is not a named color, so it does not compare equal to a named
            // color such as Color.Red, even though its ARGB value is the same.
            return Color.FromArgb(ArgbColor);
        }
    }
}
