namespace OceanView.Dialog
{
    partial class FrmNotepad
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNotepad));
            this.tscNotepad = new System.Windows.Forms.ToolStripContainer();
            this.pnlNewNote = new System.Windows.Forms.Panel();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.txtText = new System.Windows.Forms.TextBox();
            this.lblText = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tblNotes = new XPTable.Models.Table();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbAddNote = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveNote = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCopyToClipboard = new System.Windows.Forms.ToolStripButton();
            this.tscNotepad.ContentPanel.SuspendLayout();
            this.tscNotepad.TopToolStripPanel.SuspendLayout();
            this.tscNotepad.SuspendLayout();
            this.pnlNewNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblNotes)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tscNotepad
            // 
            this.tscNotepad.ContentPanel.Controls.Add(this.pnlNewNote);
            this.tscNotepad.ContentPanel.Controls.Add(this.tblNotes);
            this.tscNotepad.ContentPanel.Size = new System.Drawing.Size(266, 308);
            this.tscNotepad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscNotepad.Location = new System.Drawing.Point(0, 0);
            this.tscNotepad.Name = "tscNotepad";
            this.tscNotepad.Size = new System.Drawing.Size(266, 333);
            this.tscNotepad.TabIndex = 0;
            this.tscNotepad.Text = "tscNotepad";
            this.tscNotepad.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // pnlNewNote
            // 
            this.pnlNewNote.Controls.Add(this.cmdCancel);
            this.pnlNewNote.Controls.Add(this.cmdOk);
            this.pnlNewNote.Controls.Add(this.txtText);
            this.pnlNewNote.Controls.Add(this.lblText);
            this.pnlNewNote.Controls.Add(this.txtTitle);
            this.pnlNewNote.Controls.Add(this.label1);
            this.pnlNewNote.Location = new System.Drawing.Point(31, 13);
            this.pnlNewNote.Name = "pnlNewNote";
            this.pnlNewNote.Size = new System.Drawing.Size(200, 226);
            this.pnlNewNote.TabIndex = 1;
            this.pnlNewNote.Visible = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Image = OceanView.Properties.Resources.delete;
            this.cmdCancel.Location = new System.Drawing.Point(157, 183);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(40, 40);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.CmdCancelClick);
            // 
            // cmdOk
            // 
            this.cmdOk.Image = OceanView.Properties.Resources.check_64;
            this.cmdOk.Location = new System.Drawing.Point(111, 183);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(40, 40);
            this.cmdOk.TabIndex = 4;
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.CmdOkClick);
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(3, 55);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(194, 122);
            this.txtText.TabIndex = 3;
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new System.Drawing.Point(3, 39);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(28, 13);
            this.lblText.TabIndex = 2;
            this.lblText.Text = "Name";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(3, 16);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(194, 20);
            this.txtTitle.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Title";
            // 
            // tblNotes
            // 
            this.tblNotes.BorderColor = System.Drawing.Color.Black;
            this.tblNotes.DataMember = null;
            this.tblNotes.DataSourceColumnBinder = dataSourceColumnBinder1;
            this.tblNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.tblNotes.DragDropRenderer = dragDropRenderer1;
            this.tblNotes.GridLinesContrainedToData = false;
            this.tblNotes.Location = new System.Drawing.Point(0, 0);
            this.tblNotes.Name = "tblNotes";
            this.tblNotes.Size = new System.Drawing.Size(266, 308);
            this.tblNotes.TabIndex = 2;
            this.tblNotes.Text = "table1";
            this.tblNotes.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.tblNotes.DoubleClick += new System.EventHandler(this.TblNotesDoubleClick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddNote,
            this.tsbRemoveNote,
            this.toolStripSeparator1,
            this.tsbCopyToClipboard});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(120, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tsbAddNote
            // 
            this.tsbAddNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddNote.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddNote.Image")));
            this.tsbAddNote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddNote.Name = "tsbAddNote";
            this.tsbAddNote.Size = new System.Drawing.Size(23, 22);
            this.tsbAddNote.Text = "Add Note";
            this.tsbAddNote.Click += new System.EventHandler(this.TsbAddNoteClick);
            // 
            // tsbRemoveNote
            // 
            this.tsbRemoveNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveNote.Image = ((System.Drawing.Image)(resources.GetObject("tsbRemoveNote.Image")));
            this.tsbRemoveNote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveNote.Name = "tsbRemoveNote";
            this.tsbRemoveNote.Size = new System.Drawing.Size(23, 22);
            this.tsbRemoveNote.Text = "Remove Note";
            this.tsbRemoveNote.Click += new System.EventHandler(this.TsbRemoveNoteClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCopyToClipboard
            // 
            this.tsbCopyToClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopyToClipboard.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopyToClipboard.Image")));
            this.tsbCopyToClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopyToClipboard.Name = "tsbCopyToClipboard";
            this.tsbCopyToClipboard.Size = new System.Drawing.Size(23, 22);
            this.tsbCopyToClipboard.Text = "Copy to clipboard";
            this.tsbCopyToClipboard.Click += new System.EventHandler(this.TsbCopyToClipboardClick);
            // 
            // FrmNotepad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(266, 333);
            this.Controls.Add(this.tscNotepad);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(282, 360);
            this.Name = "FrmNotepad";
            this.Text = "Notepad";
            this.Load += new System.EventHandler(this.FrmNotepadLoad);
            this.ResizeEnd += new System.EventHandler(this.FrmNotepadResizeEnd);
            this.tscNotepad.ContentPanel.ResumeLayout(false);
            this.tscNotepad.TopToolStripPanel.ResumeLayout(false);
            this.tscNotepad.TopToolStripPanel.PerformLayout();
            this.tscNotepad.ResumeLayout(false);
            this.tscNotepad.PerformLayout();
            this.pnlNewNote.ResumeLayout(false);
            this.pnlNewNote.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblNotes)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolStripContainer tscNotepad;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbAddNote;
        private System.Windows.Forms.ToolStripButton tsbRemoveNote;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbCopyToClipboard;
        private System.Windows.Forms.Panel pnlNewNote;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtText;
        private XPTable.Models.Table tblNotes;
    }
}
