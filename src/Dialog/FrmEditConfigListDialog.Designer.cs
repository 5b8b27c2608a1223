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
            this.lvConfigs = new System.Windows.Forms.ListView();
            this.colConfigFile = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.cmdEdit = new System.Windows.Forms.Button();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvConfigs
            // 
            this.lvConfigs.Columns.AddRange(new ColumnHeader[] { this.colConfigFile, this.colDescription });
            this.lvConfigs.FullRowSelect = true;
            this.lvConfigs.HideSelection = false;
            this.lvConfigs.Location = new System.Drawing.Point(12, 12);
            this.lvConfigs.MultiSelect = false;
            this.lvConfigs.Name = "lvConfigs";
            this.lvConfigs.Size = new System.Drawing.Size(410, 200);
            this.lvConfigs.TabIndex = 0;
            this.lvConfigs.UseCompatibleStateImageBehavior = false;
            this.lvConfigs.View = View.Details;
            this.lvConfigs.DoubleClick += new System.EventHandler(this.CmdEditClick);
            // 
            // colConfigFile
            // 
            this.colConfigFile.Text = "Configuration file";
            this.colConfigFile.Width = 150;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 250;
            // 
            // cmdAdd
            // 
            this.cmdAdd.Location = new System.Drawing.Point(12, 218);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(75, 23);
            this.cmdAdd.TabIndex = 1;
            this.cmdAdd.Text = "Add";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.CmdAddClick);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Location = new System.Drawing.Point(93, 218);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(75, 23);
            this.cmdEdit.TabIndex = 2;
            this.cmdEdit.Text = "Edit";
            this.cmdEdit.UseVisualStyleBackColor = true;
            this.cmdEdit.Click += new System.EventHandler(this.CmdEditClick);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Location = new System.Drawing.Point(174, 218);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(75, 23);
            this.cmdRemove.TabIndex = 3;
            this.cmdRemove.Text = "Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.CmdRemoveClick);
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = DialogResult.OK;
            this.cmdClose.Location = new System.Drawing.Point(347, 218);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 4;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            // 
            // FrmEditConfigListDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(434, 253);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdRemove);
            this.Controls.Add(this.cmdEdit);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.lvConfigs);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmEditConfigListDialog";
            this.Text = @"Edit configurations list";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
