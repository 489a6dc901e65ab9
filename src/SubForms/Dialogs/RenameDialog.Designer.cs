namespace Jalnerel.Colorimeter.SubForms.Dialogs
{
    partial class RenameDialog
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

        private void InitializeComponent()
        {
            labName = new Label();
            txtName = new TextBox();
            labDescription = new Label();
            txtDescription = new TextBox();
            cmdSave = new Button();
            cmdCancel = new Button();
            SuspendLayout();
            // 
            // labName
            // 
            labName.AutoSize = true;
            labName.Location = new Point(14, 17);
            labName.Name = "labName";
            labName.Text = "Name";
            // 
            // txtName
            // 
            txtName.Location = new Point(110, 14);
            txtName.Name = "txtName";
            txtName.Size = new Size(307, 23);
            txtName.TabIndex = 0;
            // 
            // labDescription
            // 
            labDescription.AutoSize = true;
            labDescription.Location = new Point(14, 46);
            labDescription.Name = "labDescription";
            labDescription.Text = "Description";
            // 
            // txtDescription
            // 
            txtDescription.Location = new Point(110, 43);
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(307, 60);
            txtDescription.TabIndex = 1;
            // 
            // cmdSave
            // 
            cmdSave.Location = new Point(236, 112);
            cmdSave.Name = "cmdSave";
            cmdSave.Size = new Size(88, 27);
            cmdSave.TabIndex = 2;
            cmdSave.Text = "OK";
            cmdSave.UseVisualStyleBackColor = true;
            cmdSave.Click += CmdSave_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.Location = new Point(330, 112);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(88, 27);
            cmdCancel.TabIndex = 3;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.Click += CmdCancel_Click;
            // 
            // RenameDialog
            // 
            AcceptButton = cmdSave;
            CancelButton = cmdCancel;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(432, 150);
            ControlBox = false;
            Controls.Add(labName);
            Controls.Add(txtName);
            Controls.Add(labDescription);
            Controls.Add(txtDescription);
            Controls.Add(cmdSave);
            Controls.Add(cmdCancel);
            Name = "RenameDialog";
            Text = "Rename";
            Load += RenameDialog_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label labName;
        private TextBox txtName;
        private Label labDescription;
        private TextBox txtDescription;
        private Button cmdSave;
        private Button cmdCancel;
    }
}
