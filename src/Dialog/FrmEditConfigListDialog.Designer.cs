using System.Drawing;
using System.Windows.Forms;

namespace OceanView.Dialog
{
    partial class FrmEditConfigListDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ListView lvConfigs;
        private ColumnHeader colConfigFile;
        private ColumnHeader colDescription;
        private Button cmdAdd;
        private Button cmdEdit;
        private Button cmdRemove;
        private Button cmdClose;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lvConfigs = new System.Windows.Forms.ListView();
            colConfigFile = new System.Windows.Forms.ColumnHeader();
            colDescription = new System.Windows.Forms.ColumnHeader();
            cmdAdd = new System.Windows.Forms.Button();
            cmdEdit = new System.Windows.Forms.Button();
            cmdRemove = new System.Windows.Forms.Button();
            cmdClose = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lvConfigs
            // 
            lvConfigs.Columns.AddRange(new ColumnHeader[] { colConfigFile, colDescription });
            lvConfigs.FullRowSelect = true;
            lvConfigs.HideSelection = false;
            lvConfigs.Location = new Point(12, 12);
            lvConfigs.MultiSelect = false;
            lvConfigs.Name = "lvConfigs";
            lvConfigs.Size = new Size(410, 200);
            lvConfigs.TabIndex = 0;
            lvConfigs.UseCompatibleStateImageBehavior = false;
            lvConfigs.View = View.Details;
            lvConfigs.DoubleClick += CmdEditClick;
            // 
            // colConfigFile
            // 
            colConfigFile.Text = "Configuration file";
            colConfigFile.Width = 150;
            // 
            // colDescription
            // 
            colDescription.Text = "Description";
            colDescription.Width = 250;
            // 
            // cmdAdd
            // 
            cmdAdd.Location = new Point(12, 218);
            cmdAdd.Name = "cmdAdd";
            cmdAdd.Size = new Size(75, 23);
            cmdAdd.TabIndex = 1;
            cmdAdd.Text = "Add";
            cmdAdd.UseVisualStyleBackColor = true;
            cmdAdd.Click += CmdAddClick;
            // 
            // cmdEdit
            // 
            cmdEdit.Location = new Point(93, 218);
            cmdEdit.Name = "cmdEdit";
            cmdEdit.Size = new Size(75, 23);
            cmdEdit.TabIndex = 2;
            cmdEdit.Text = "Edit";
            cmdEdit.UseVisualStyleBackColor = true;
            cmdEdit.Click += CmdEditClick;
            // 
            // cmdRemove
            // 
            cmdRemove.Location = new Point(174, 218);
            cmdRemove.Name = "cmdRemove";
            cmdRemove.Size = new Size(75, 23);
            cmdRemove.TabIndex = 3;
            cmdRemove.Text = "Remove";
            cmdRemove.UseVisualStyleBackColor = true;
            cmdRemove.Click += CmdRemoveClick;
            // 
            // cmdClose
            // 
            cmdClose.DialogResult = DialogResult.OK;
            cmdClose.Location = new Point(347, 218);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(75, 23);
            cmdClose.TabIndex = 4;
            cmdClose.Text = "Close";
            cmdClose.UseVisualStyleBackColor = true;
            // 
            // FrmEditConfigListDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cmdClose;
            ClientSize = new Size(434, 253);
            Controls.Add(cmdClose);
            Controls.Add(cmdRemove);
            Controls.Add(cmdEdit);
            Controls.Add(cmdAdd);
            Controls.Add(lvConfigs);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FrmEditConfigListDialog";
            Text = @"Edit configurations list";
            ResumeLayout(false);

        }

        #endregion
    }
}
