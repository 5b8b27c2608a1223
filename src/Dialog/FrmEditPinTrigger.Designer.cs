namespace OceanView.Dialog
{
    partial class FrmEditPinTrigger
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.cmbMessageTarget = new System.Windows.Forms.ComboBox();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.lblMessageTarget = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.grpTrigger = new System.Windows.Forms.GroupBox();
            this.rdoTargetLow = new System.Windows.Forms.RadioButton();
            this.rdoTargetHigh = new System.Windows.Forms.RadioButton();
            this.lblTargetState = new System.Windows.Forms.Label();
            this.lblTriggerSource = new System.Windows.Forms.Label();
            this.cmbTriggerSource = new System.Windows.Forms.ComboBox();
            this.grpResponse = new System.Windows.Forms.GroupBox();
            this.grpTrigger.SuspendLayout();
            this.grpResponse.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbMessageTarget
            // 
            this.cmbMessageTarget.FormattingEnabled = true;
            this.cmbMessageTarget.Location = new System.Drawing.Point(14, 49);
            this.cmbMessageTarget.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbMessageTarget.Name = "cmbMessageTarget";
            this.cmbMessageTarget.Size = new System.Drawing.Size(562, 28);
            this.cmbMessageTarget.TabIndex = 1;
            this.cmbMessageTarget.Text = "Select a target...";
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new System.Drawing.Point(14, 112);
            this.txtMessage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(562, 26);
            this.txtMessage.TabIndex = 4;
            // 
            // lblMessageTarget
            // 
            this.lblMessageTarget.AutoSize = true;
            this.lblMessageTarget.Location = new System.Drawing.Point(9, 25);
            this.lblMessageTarget.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMessageTarget.Name = "lblMessageTarget";
            this.lblMessageTarget.Size = new System.Drawing.Size(124, 20);
            this.lblMessageTarget.TabIndex = 5;
            this.lblMessageTarget.Text = "Message Target";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(9, 86);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(74, 20);
            this.lblMessage.TabIndex = 5;
            this.lblMessage.Text = "Message";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(750, 188);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(140, 51);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(602, 188);
            this.cmdOk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(140, 51);
            this.cmdOk.TabIndex = 7;
            this.cmdOk.Text = "Ok";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.CmdOkClick);
            // 
            // grpTrigger
            // 
            this.grpTrigger.Controls.Add(this.rdoTargetLow);
            this.grpTrigger.Controls.Add(this.rdoTargetHigh);
            this.grpTrigger.Controls.Add(this.lblTargetState);
            this.grpTrigger.Controls.Add(this.lblTriggerSource);
            this.grpTrigger.Controls.Add(this.cmbTriggerSource);
            this.grpTrigger.Location = new System.Drawing.Point(18, 18);
            this.grpTrigger.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpTrigger.Name = "grpTrigger";
            this.grpTrigger.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpTrigger.Size = new System.Drawing.Size(270, 177);
            this.grpTrigger.TabIndex = 8;
            this.grpTrigger.TabStop = false;
            this.grpTrigger.Text = "Trigger";
            // 
            // rdoTargetLow
            // 
            this.rdoTargetLow.AutoSize = true;
            this.rdoTargetLow.Location = new System.Drawing.Point(38, 134);
            this.rdoTargetLow.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoTargetLow.Name = "rdoTargetLow";
            this.rdoTargetLow.Size = new System.Drawing.Size(63, 24);
            this.rdoTargetLow.TabIndex = 11;
            this.rdoTargetLow.Text = "Low";
            this.rdoTargetLow.UseVisualStyleBackColor = true;
            // 
            // rdoTargetHigh
            // 
            this.rdoTargetHigh.AutoSize = true;
            this.rdoTargetHigh.Checked = true;
            this.rdoTargetHigh.Location = new System.Drawing.Point(38, 109);
            this.rdoTargetHigh.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoTargetHigh.Name = "rdoTargetHigh";
            this.rdoTargetHigh.Size = new System.Drawing.Size(67, 24);
            this.rdoTargetHigh.TabIndex = 10;
            this.rdoTargetHigh.TabStop = true;
            this.rdoTargetHigh.Text = "High";
            this.rdoTargetHigh.UseVisualStyleBackColor = true;
            // 
            // lblTargetState
            // 
            this.lblTargetState.AutoSize = true;
            this.lblTargetState.Location = new System.Drawing.Point(9, 85);
            this.lblTargetState.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTargetState.Name = "lblTargetState";
            this.lblTargetState.Size = new System.Drawing.Size(101, 20);
            this.lblTargetState.TabIndex = 9;
            this.lblTargetState.Text = "Trigger State";
            // 
            // lblTriggerSource
            // 
            this.lblTriggerSource.AutoSize = true;
            this.lblTriggerSource.Location = new System.Drawing.Point(9, 25);
            this.lblTriggerSource.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTriggerSource.Name = "lblTriggerSource";
            this.lblTriggerSource.Size = new System.Drawing.Size(113, 20);
            this.lblTriggerSource.TabIndex = 8;
            this.lblTriggerSource.Text = "Trigger Source";
            // 
            // cmbTriggerSource
            // 
            this.cmbTriggerSource.FormattingEnabled = true;
            this.cmbTriggerSource.Location = new System.Drawing.Point(14, 49);
            this.cmbTriggerSource.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbTriggerSource.Name = "cmbTriggerSource";
            this.cmbTriggerSource.Size = new System.Drawing.Size(242, 28);
            this.cmbTriggerSource.TabIndex = 6;
            this.cmbTriggerSource.Text = "Select source pin...";
            // 
            // grpResponse
            // 
            this.grpResponse.Controls.Add(this.lblMessageTarget);
            this.grpResponse.Controls.Add(this.cmbMessageTarget);
            this.grpResponse.Controls.Add(this.lblMessage);
            this.grpResponse.Controls.Add(this.txtMessage);
            this.grpResponse.Location = new System.Drawing.Point(297, 18);
            this.grpResponse.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpResponse.Name = "grpResponse";
            this.grpResponse.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpResponse.Size = new System.Drawing.Size(592, 160);
            this.grpResponse.TabIndex = 9;
            this.grpResponse.TabStop = false;
            this.grpResponse.Text = "Response";
            // 
            // FrmEditPinTrigger
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(902, 252);
            this.Controls.Add(this.grpResponse);
            this.Controls.Add(this.grpTrigger);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmEditPinTrigger";
            this.Text = "Edit Pin Trigger";
            this.Load += new System.EventHandler(this.FrmEditPinTriggerLoad);
            this.grpTrigger.ResumeLayout(false);
            this.grpTrigger.PerformLayout();
            this.grpResponse.ResumeLayout(false);
            this.grpResponse.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbMessageTarget;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Label lblMessageTarget;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.GroupBox grpTrigger;
        private System.Windows.Forms.Label lblTargetState;
        private System.Windows.Forms.Label lblTriggerSource;
        private System.Windows.Forms.ComboBox cmbTriggerSource;
        private System.Windows.Forms.GroupBox grpResponse;
        private System.Windows.Forms.RadioButton rdoTargetLow;
        private System.Windows.Forms.RadioButton rdoTargetHigh;

    }
}
