// Stand-in for the XPTable library, which is not served on NuGet: the model classes FrmNotepad
// and its designer use, and no more.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace XPTable.Models
{
    public enum SelectionStyle
    {
        ListView
    }

    public enum GridLines
    {
        None
    }

    // Data binding is not part of this stand-in; the designer only creates and assigns one.
    public class DataSourceColumnBinder
    {
    }

    public class RowStyle
    {
        public Font Font { get; set; }
    }

    public class Cell
    {
        public Cell() : this("")
        {
        }

        public Cell(string text)
        {
            Text = text;
            ColSpan = 1;
        }

        public string Text { get; set; }
        public int ColSpan { get; set; }
        public Color ForeColor { get; set; }
        public bool WordWrap { get; set; }
    }

    public class Row
    {
        public Row()
        {
            Cells = new List<Cell>();
            SubRows = new RowCollection(this);
            Index = -1;
        }

        public List<Cell> Cells { get; private set; }
        public RowCollection SubRows { get; private set; }
        public RowStyle RowStyle { get; set; }
        public Row Parent { get; internal set; }

        // Position among the rows the table shows, each sub-row counted right after its parent.
        public int Index { get; internal set; }
    }

    public class RowCollection : Collection<Row>
    {
        private readonly Row _parent;

        internal RowCollection(Row parent)
        {
            _parent = parent;
        }

        protected override void InsertItem(int index, Row item)
        {
            item.Parent = _parent;
            base.InsertItem(index, item);
        }
    }

    public class Selections
    {
        /// <summary>
        /// This stub keeps at most one selected row, so SelectedItems has zero or one entry;
        /// XPTable's Selections can hold several rows when the table allows multiple selection.
        /// </summary>
        internal Row Selected;

        public Row[] SelectedItems
        {
            get { return Selected == null ? new Row[0] : new[] { Selected }; }
        }
    }

    public class TableModel
    {
        public TableModel()
        {
            Rows = new RowCollection(null);
            Selections = new Selections();
        }

        public RowCollection Rows { get; private set; }
        public Selections Selections { get; private set; }
    }

    public abstract class Column
    {
        protected Column(string text, int width)
        {
            Text = text;
            Width = width;
        }

        public string Text { get; set; }
        public int Width { get; set; }
        /// <summary>
        /// Editable and Sortable are only stored in this stub: nothing here edits cells or sorts
        /// rows, which XPTable does for columns set so.
        /// </summary>
        public bool Editable { get; set; }
        public bool Sortable { get; set; }
    }

    public class TextColumn : Column
    {
        public TextColumn(string text) : this(text, 75)
        {
        }

        public TextColumn(string text, int width) : base(text, width)
        {
        }
    }

    public class ColumnModel
    {
        public ColumnModel(Column[] columns)
        {
            Columns = new List<Column>(columns);
            HeaderHeight = 20;
        }

        public List<Column> Columns { get; private set; }
        public int HeaderHeight { get; set; }
    }
}

namespace XPTable.Renderers
{
    public class DragDropRenderer
    {
        public Color ForeColor { get; set; }
    }
}
