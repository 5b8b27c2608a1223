/*
 * Lists notes in an XPTable grid, where each note is a bold title row with the gray text row
 * beneath it as a sub-row. The NoteManager comes from the form's context service or is created
 * from the given file name on load. Adding and editing share a panel that takes the table's place
 * while it is shown. Table rows map back to notes by halving the title row's index. Every change
 * goes through NoteManager and then LoadList, which rebuilds the table and resizes its text
 * column.
 */
using System;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Model.Data;
using OceanView.Properties;
using XPTable.Models;

namespace OceanView.Dialog
{
    public partial class FrmNotepad : FormBase
    {
        private readonly string _filename;
        private NoteManager _noteManager;
        /// <summary>
        /// Index of the note opened for editing by double-click, or -1 when the panel is adding a
        /// new note.
        /// </summary>
        private int _editedNote = -1;

        public FrmNotepad(string filename)
        {
            _filename = filename;
            InitializeComponent();
        }

        private void FrmNotepadLoad(object sender, EventArgs e)
        {
            // A NoteManager already registered in the context is reused; otherwise one is created
            // from the file name and registered, so later lookups find it.
            _noteManager = Context.GetService<NoteManager>();
            if (_noteManager == null)
            {
                _noteManager = new NoteManager(_filename);
                Context.AddService(_noteManager);
            }
            LoadList();
        }

        private void FrmNotepadResizeEnd(object sender, EventArgs e)
        {
            if (tblNotes.ColumnModel != null)
            { 
                var col = tblNotes.ColumnModel.Columns;
                // The text column takes the content width less the first column and 5 px; for
                // example 266 - 20 - 5 = 241, or 221 once a vertical scroll bar takes 20 px.
                col[col.Count - 1].Width = tscNotepad.ContentPanel.Width - col[0].Width - 5;
                if (tblNotes.VScroll)
                    col[col.Count - 1].Width -= 20;                  
            }
        }

        private void TsbAddNoteClick(object sender, EventArgs e)
        {
            pnlNewNote.Visible = true;
            tblNotes.Visible = false;
        }

        private void TsbRemoveNoteClick(object sender, EventArgs e)
        {
            // GetUpperBound(0) returns -1 for an empty array, meaning nothing is selected.
            if (tblNotes.TableModel.Selections.SelectedItems.GetUpperBound(0) == -1)
                return;

            var sel = tblNotes.TableModel.Selections.SelectedItems[0];
            var selectedItem = sel.Index;
            if (sel.Parent != null)
                selectedItem = sel.Parent.Index;            

            // For example, selecting the text row under the title row at index 4 uses the parent's
            // index 4, which gives note 2.
            selectedItem = selectedItem / 2; //2 rows per note thereof int

            _noteManager.RemoveNoteAt(selectedItem);

            LoadList();
        }

        private void CmdOkClick(object sender, EventArgs e)
        {
            // The note is read from the text boxes before they are cleared below.
            var note = new Note();
            note.Text = txtText.Text;
            note.Title = txtTitle.Text;

            txtTitle.Text = "";
            txtText.Text = "";
            pnlNewNote.Visible = false;
            tblNotes.Visible = true;

            // When editing, the old note is removed before the new one is added, so the edited
            // note moves to the end of the list.
            if (_editedNote >= 0)
                _noteManager.RemoveNoteAt(_editedNote);
            _editedNote = -1;
            _noteManager.AddNote(note);            

            LoadList();
            
        }

        private void CmdCancelClick(object sender, EventArgs e)
        {
            txtTitle.Text = "";
            txtText.Text = "";
            _editedNote = -1;
            pnlNewNote.Visible = false;
            tblNotes.Visible = true; 
        }

        private void LoadList()
        {
            DoGroup();
            // Runs the resize logic directly, because DoGroup replaces the column model and so
            // resets the text column's width.
            FrmNotepadResizeEnd(new object(), new EventArgs());
        }         
        
        private void DoGroup()
        {
            Table table = tblNotes;

            table.SelectionStyle = SelectionStyle.ListView;
            table.BeginUpdate();
            table.EnableWordWrap = true;
            table.GridLines = GridLines.None;
            table.Scrollable = true;
            
            // A 20 px first column serves as an indent for the text rows; the title cell spans it.
            TextColumn simpleTitle = new TextColumn("", 20);
            simpleTitle.Editable = false;
            simpleTitle.Sortable = false;

            TextColumn simpleTitle2 = new TextColumn("");
            simpleTitle2.Editable = false;
            simpleTitle2.Sortable = false;
            table.ColumnModel = new ColumnModel( new Column[] { simpleTitle, simpleTitle2 } );
            


            //Hider Column Header
            table.ColumnModel.HeaderHeight = 0;  


            TableModel tableModel = new TableModel();            

            var notes = _noteManager.GetNotes();
            if (notes.Count>0)
            {
                foreach (Note note in notes)
                {
                    AddNoteRows(tableModel, note.Title, note.Text);
                }
            }
            else
            {
                // With no notes, a placeholder title row keeps the table from showing empty.
                AddNoteRows(tableModel, "No notes...", "");
            }

            table.TableModel = tableModel;
            table.EndUpdate();
        }

        private void AddNoteRows(TableModel table, string title, string text)
        {
            Row rowTitle = new Row();
            var cell = new Cell(title);
            cell.ColSpan = 2;
            rowTitle.Cells.Add(cell);
            rowTitle.RowStyle = new XPTable.Models.RowStyle { Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8f, System.Drawing.FontStyle.Bold)};
            table.Rows.Add(rowTitle);

            Row rowText = new Row();
            rowText.Cells.Add(new Cell());
            cell = new Cell(text);
            cell.ForeColor = System.Drawing.Color.Gray;
            cell.ColSpan = 1;
            cell.WordWrap = true;
            rowText.Cells.Add(cell);
            // The text row is attached as a sub-row of the title row and is not added to
            // table.Rows itself.
            rowTitle.SubRows.Add(rowText);                       
        }

        private void TsbCopyToClipboardClick(object sender, EventArgs e)
        {
            if (tblNotes.SelectedItems == null || tblNotes.SelectedItems.Length == 0)
                return;

            var sel = tblNotes.SelectedItems[0];
            // Uses the parent title row when a text sub-row is selected, then halves the index in
            // the same way as the remove and edit handlers.
            var note = _noteManager.GetNote((sel.Parent ?? sel).Index / 2);
            if (note != null)
                Clipboard.SetText(note.Title + Environment.NewLine + note.Text);
        }

        private void TblNotesDoubleClick(object sender, EventArgs e)
        {
            if (tblNotes.SelectedItems == null || tblNotes.SelectedItems.Length == 0)
                return;

            var sel = tblNotes.SelectedItems[0];
            var selectedItem = 0;
            if (sel.Parent != null)
                selectedItem = sel.Parent.Index;
            else
                selectedItem = sel.Index;

            selectedItem = selectedItem/2; //2 rows per note thereof int

            var note = _noteManager.GetNote(selectedItem);
            if (note == null)
                return;

            txtTitle.Text = note.Title;
            txtText.Text = note.Text;

            // The edited note is replaced only through CmdOkClick, by a new note added at the end.
            _editedNote = selectedItem;

            pnlNewNote.Show();
            tblNotes.Hide();

        }

    }
}
