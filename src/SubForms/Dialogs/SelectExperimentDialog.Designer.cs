namespace Jalnerel.Colorimeter.SubForms.Dialogs
{
    partial class SelectExperimentDialog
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
            ddExperiments = new ComboBox();
            cmdSave = new Button();
            cmdCancel = new Button();
            SuspendLayout();
            // 
            // ddExperiments
            // 
            ddExperiments.FormattingEnabled = true;
            ddExperiments.Location = new Point(14, 14);
            ddExperiments.Margin = new Padding(4, 3, 4, 3);
            ddExperiments.Name = "ddExperiments";
            ddExperiments.Size = new Size(403, 23);
            ddExperiments.TabIndex = 0;
            // 
            // cmdSave
            // 
            cmdSave.Location = new Point(236, 45);
            cmdSave.Margin = new Padding(4, 3, 4, 3);
            cmdSave.Name = "cmdSave";
            cmdSave.Size = new Size(88, 27);
            cmdSave.TabIndex = 4;
            cmdSave.Text = "OK";
            cmdSave.UseVisualStyleBackColor = true;
            cmdSave.Click += CmdSave_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.Location = new Point(330, 45);
            cmdCancel.Margin = new Padding(4, 3, 4, 3);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(88, 27);
            cmdCancel.TabIndex = 5;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.Click += CmdCancel_Click;
            // 
            // SelectExperimentDialog
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(432, 82);
            ControlBox = false;
            Controls.Add(cmdCancel);
            Controls.Add(cmdSave);
            Controls.Add(ddExperiments);
            Margin = new Padding(4, 3, 4, 3);
            Name = "SelectExperimentDialog";
            Text = "Select Experiment";
            Load += SelectExperimentDialog_Load;
            ResumeLayout(false);
        }

        #endregion

        private ComboBox ddExperiments;
        private Button cmdSave;
        private Button cmdCancel;
    }
}
