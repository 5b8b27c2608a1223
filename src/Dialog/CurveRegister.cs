/*
 * Describes one graph curve: the value it plots, its title, color, line and symbol style, line
 * width, whether it can be shown, and its points.
 */
using System.Drawing;
using OceanView.Model.VelvaVio;
using ZedGraph;

namespace OceanView.Dialog
{
    internal class CurveRegister
    {
        public ValueIdentifier SmartDiValueID { get; set; }

        public string Title { get; set; }

        public Color Color { get; set; }

        public LineType LineType { get; set; }

        public SymbolType SymbolType { get; set; }

        public bool IsDisplayable { get; set; }

        public float Linewidth { get; set; }
        public PointPairList Points { get; set; }
    }


}
