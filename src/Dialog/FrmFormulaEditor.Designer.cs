namespace OceanView.Dialog
{
    partial class FrmFormulaEditor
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
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("NamecolumnHeader", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("FormulacolumnHeader", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("UnitcolumnHeader", System.Windows.Forms.HorizontalAlignment.Left);
            this.FormularTextBox = new System.Windows.Forms.TextBox();
            this.FormularNameTextBox = new System.Windows.Forms.TextBox();
            this.FormulalistView = new System.Windows.Forms.ListView();
            this.NamecolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.UnitcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.FormulacolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.Namelabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Cancelbutton = new System.Windows.Forms.Button();
            this.ConfirmButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.unitBox = new System.Windows.Forms.TextBox();
            this.Discardbutton = new System.Windows.Forms.Button();
            this.IDlabel = new System.Windows.Forms.Label();
            this.newbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // FormularTextBox
            // 
            this.FormularTextBox.Location = new System.Drawing.Point(12, 70);
            this.FormularTextBox.Name = "FormularTextBox";
            this.FormularTextBox.Size = new System.Drawing.Size(591, 20);
            this.FormularTextBox.TabIndex = 2;
            // 
            // FormularNameTextBox
            // 
            this.FormularNameTextBox.Location = new System.Drawing.Point(12, 23);
            this.FormularNameTextBox.Name = "FormularNameTextBox";
            this.FormularNameTextBox.Size = new System.Drawing.Size(102, 20);
            this.FormularNameTextBox.TabIndex = 0;
            // 
            // FormulalistView
            // 
            this.FormulalistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NamecolumnHeader,
            this.UnitcolumnHeader,
            this.FormulacolumnHeader});
            this.FormulalistView.FullRowSelect = true;
            this.FormulalistView.GridLines = true;
            listViewGroup1.Header = "NamecolumnHeader";
            listViewGroup1.Name = "Name";
            listViewGroup2.Header = "FormulacolumnHeader";
            listViewGroup2.Name = "Formula";
            listViewGroup3.Header = "UnitcolumnHeader";
            listViewGroup3.Name = "Unit";
            this.FormulalistView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2,
            listViewGroup3});
            this.FormulalistView.Location = new System.Drawing.Point(15, 132);
            this.FormulalistView.MultiSelect = false;
            this.FormulalistView.Name = "FormulalistView";
            this.FormulalistView.Size = new System.Drawing.Size(587, 141);
            this.FormulalistView.TabIndex = 2;
            this.FormulalistView.TabStop = false;
            this.FormulalistView.UseCompatibleStateImageBehavior = false;
            this.FormulalistView.View = System.Windows.Forms.View.Details;
            this.FormulalistView.SelectedIndexChanged += new System.EventHandler(this.FormulalistView_SelectedIndexChanged);
            // 
            // NamecolumnHeader
            // 
            this.NamecolumnHeader.Text = "Name";
            // 
            // UnitcolumnHeader
            // 
            this.UnitcolumnHeader.DisplayIndex = 2;
            this.UnitcolumnHeader.Text = "Unit";
            this.UnitcolumnHeader.Width = 155;
            // 
            // FormulacolumnHeader
            // 
            this.FormulacolumnHeader.DisplayIndex = 1;
            this.FormulacolumnHeader.Text = "Formula";
            this.FormulacolumnHeader.Width = 471;
            // 
            // Namelabel
            // 
            this.Namelabel.AutoSize = true;
            this.Namelabel.Location = new System.Drawing.Point(12, 7);
            this.Namelabel.Name = "Namelabel";
            this.Namelabel.Size = new System.Drawing.Size(35, 13);
            this.Namelabel.TabIndex = 3;
            this.Namelabel.Text = "Name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Formula";
            // 
            // Cancelbutton
            // 
            this.Cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancelbutton.Location = new System.Drawing.Point(527, 96);
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new System.Drawing.Size(75, 23);
            this.Cancelbutton.TabIndex = 5;
            this.Cancelbutton.Text = "Cancel";
            this.Cancelbutton.UseVisualStyleBackColor = true;
            // 
            // ConfirmButton
            // 
            this.ConfirmButton.Location = new System.Drawing.Point(365, 96);
            this.ConfirmButton.Name = "ConfirmButton";
            this.ConfirmButton.Size = new System.Drawing.Size(75, 23);
            this.ConfirmButton.TabIndex = 3;
            this.ConfirmButton.Text = "Add";
            this.ConfirmButton.UseVisualStyleBackColor = true;
            this.ConfirmButton.Click += new System.EventHandler(this.ConfirmButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(120, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Unit";
            // 
            // unitBox
            // 
            this.unitBox.Location = new System.Drawing.Point(120, 23);
            this.unitBox.Name = "unitBox";
            this.unitBox.Size = new System.Drawing.Size(102, 20);
            this.unitBox.TabIndex = 1;
            // 
            // Discardbutton
            // 
            this.Discardbutton.Enabled = false;
            this.Discardbutton.Location = new System.Drawing.Point(446, 96);
            this.Discardbutton.Name = "Discardbutton";
            this.Discardbutton.Size = new System.Drawing.Size(75, 23);
            this.Discardbutton.TabIndex = 8;
            this.Discardbutton.Text = "Discard";
            this.Discardbutton.UseVisualStyleBackColor = true;
            this.Discardbutton.Click += new System.EventHandler(this.Discardbutton_Click);
            // 
            // IDlabel
            // 
            this.IDlabel.AutoSize = true;
            this.IDlabel.Location = new System.Drawing.Point(281, 26);
            this.IDlabel.Name = "IDlabel";
            this.IDlabel.Size = new System.Drawing.Size(35, 13);
            this.IDlabel.TabIndex = 9;
            this.IDlabel.Text = "label3";
            // 
            // newbutton
            // 
            this.newbutton.Location = new System.Drawing.Point(284, 96);
            this.newbutton.Name = "newbutton";
            this.newbutton.Size = new System.Drawing.Size(75, 23);
            this.newbutton.TabIndex = 10;
            this.newbutton.Text = "New entry";
            this.newbutton.UseVisualStyleBackColor = true;
            this.newbutton.Click += new System.EventHandler(this.newbutton_Click);
            // 
            // FrmFormulaEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancelbutton;
            this.ClientSize = new System.Drawing.Size(621, 285);
            this.Controls.Add(this.newbutton);
            this.Controls.Add(this.IDlabel);
            this.Controls.Add(this.Discardbutton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.unitBox);
            this.Controls.Add(this.ConfirmButton);
            this.Controls.Add(this.Cancelbutton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Namelabel);
            this.Controls.Add(this.FormulalistView);
            this.Controls.Add(this.FormularNameTextBox);
            this.Controls.Add(this.FormularTextBox);
            this.Name = "FrmFormulaEditor";
            this.Text = "FrmFormulaEditor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox FormularTextBox;
        private System.Windows.Forms.TextBox FormularNameTextBox;
        private System.Windows.Forms.ListView FormulalistView;
        private System.Windows.Forms.Label Namelabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColumnHeader NamecolumnHeader;
        private System.Windows.Forms.ColumnHeader FormulacolumnHeader;
        private System.Windows.Forms.Button Cancelbutton;
        private System.Windows.Forms.Button ConfirmButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox unitBox;
        private System.Windows.Forms.ColumnHeader UnitcolumnHeader;
        private System.Windows.Forms.Button Discardbutton;
        private System.Windows.Forms.Label IDlabel;
        private System.Windows.Forms.Button newbutton;
    }
}
