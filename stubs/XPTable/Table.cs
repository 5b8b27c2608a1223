// Stand-in for the XPTable library, which is not served on NuGet: a table control that draws its
// rows itself (sub-rows under their parent, cells spanning columns, word wrap) and selects one row
// with the mouse. Only what FrmNotepad and its designer use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Renderers;

namespace XPTable.Models
{
    public class Table : ScrollableControl, ISupportInitialize
    {
        private ColumnModel _columnModel;
        private TableModel _tableModel;
        private int _updating;
        private readonly List<Row> _rows = new List<Row>();
        private readonly List<int> _heights = new List<int>();

        public Table()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            Scrollable = true;
        }

        public Color BorderColor { get; set; }
        public Color UnfocusedBorderColor { get; set; }
        public string DataMember { get; set; }
        public DataSourceColumnBinder DataSourceColumnBinder { get; set; }
        public DragDropRenderer DragDropRenderer { get; set; }
        public bool GridLinesContrainedToData { get; set; }
        public SelectionStyle SelectionStyle { get; set; }
        /// <summary>
        /// Stored only; this stub draws no grid lines, while XPTable draws them as this setting
        /// says.
        /// </summary>
        public GridLines GridLines { get; set; }
        public bool EnableWordWrap { get; set; }

        public bool Scrollable
        {
            get { return AutoScroll; }
            set { AutoScroll = value; }
        }

        public new bool VScroll
        {
            get { return base.VScroll; }
        }

        public ColumnModel ColumnModel
        {
            get { return _columnModel; }
            set { _columnModel = value; Relayout(); }
        }

        public TableModel TableModel
        {
            get { return _tableModel; }
            set { _tableModel = value; Relayout(); }
        }

        public Row[] SelectedItems
        {
            get { return _tableModel == null ? null : _tableModel.Selections.SelectedItems; }
        }

        public void BeginUpdate()
        {
            _updating++;
        }

        public void EndUpdate()
        {
            _updating--;
            Relayout();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void Relayout()
        {
            if (_updating > 0)
                return;
            Measure();
            Invalidate();
        }

        // Lists the shown rows with their heights and indexes, and sizes the scroll area to them.
        private void Measure()
        {
            _rows.Clear();
            _heights.Clear();
            if (_tableModel != null && _columnModel != null)
                foreach (var row in _tableModel.Rows)
                    AddShown(row);
            var height = _columnModel == null ? 0 : _columnModel.HeaderHeight;
            for (var i = 0; i < _rows.Count; i++)
            {
                _rows[i].Index = i;
                var font = RowFont(_rows[i]);
                var h = font.Height;
                var col = 0;
                foreach (var cell in _rows[i].Cells)
                {
                    h = Math.Max(h, TextRenderer.MeasureText(cell.Text, font, new Size(SpanWidth(col, cell.ColSpan), int.MaxValue), Flags(cell)).Height);
                    col += cell.ColSpan;
                }
                _heights.Add(h + 4);
                height += h + 4;
            }
            AutoScrollMinSize = new Size(0, height);
        }

        private void AddShown(Row row)
        {
            _rows.Add(row);
            foreach (var sub in row.SubRows)
                AddShown(sub);
        }

        private Font RowFont(Row row)
        {
            return row.RowStyle != null && row.RowStyle.Font != null ? row.RowStyle.Font : Font;
        }

        private int SpanWidth(int col, int span)
        {
            var width = 0;
            for (var i = col; i < col + span && i < _columnModel.Columns.Count; i++)
                width += _columnModel.Columns[i].Width;
            return width;
        }

        private TextFormatFlags Flags(Cell cell)
        {
            return TextFormatFlags.NoPrefix | (EnableWordWrap && cell.WordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.EndEllipsis);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Relayout();
        }

        // The border and header stay put while the rows scroll.
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Invalidate();
        }

        /// <summary>
        /// Selection in this stub comes only from a click of any mouse button, and a click below
        /// the last row clears it; XPTable also moves the selection with the keyboard.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (_tableModel == null || _columnModel == null || _updating > 0)
                return;
            var y = AutoScrollPosition.Y + _columnModel.HeaderHeight;
            _tableModel.Selections.Selected = null;
            for (var i = 0; i < _rows.Count; y += _heights[i++])
                if (e.Y >= y && e.Y < y + _heights[i])
                    _tableModel.Selections.Selected = _rows[i];
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_updating > 0 || _columnModel == null)
                return;
            // Column widths may have changed since the last layout.
            Measure();
            var g = e.Graphics;
            var x = AutoScrollPosition.X;
            var y = AutoScrollPosition.Y + _columnModel.HeaderHeight;
            for (var i = 0; i < _rows.Count; i++)
            {
                var row = _rows[i];
                var selected = _tableModel.Selections.Selected == row;
                if (selected)
                    g.FillRectangle(SystemBrushes.Highlight, 0, y, ClientSize.Width, _heights[i]);
                var col = 0;
                var left = x;
                foreach (var cell in row.Cells)
                {
                    var width = SpanWidth(col, cell.ColSpan);
                    var color = selected ? SystemColors.HighlightText : cell.ForeColor.IsEmpty ? ForeColor : cell.ForeColor;
                    TextRenderer.DrawText(g, cell.Text, RowFont(row), new Rectangle(left, y + 2, width, _heights[i] - 2), color, Flags(cell));
                    left += width;
                    col += cell.ColSpan;
                }
                y += _heights[i];
            }
            if (_columnModel.HeaderHeight > 0)
            {
                // The header here is only drawn, with no sort or resize on click, unlike XPTable's
                // column headers.
                g.FillRectangle(SystemBrushes.Control, 0, 0, ClientSize.Width, _columnModel.HeaderHeight);
                foreach (var column in _columnModel.Columns)
                {
                    TextRenderer.DrawText(g, column.Text, Font, new Rectangle(x, 0, column.Width, _columnModel.HeaderHeight), SystemColors.ControlText, TextFormatFlags.VerticalCenter);
                    x += column.Width;
                }
            }
            using (var pen = new Pen(Focused ? BorderColor : UnfocusedBorderColor))
                g.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }
    }
}
