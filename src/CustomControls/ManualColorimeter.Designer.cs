namespace Jalnerel.Colorimeter.CustomControls
{
    partial class ManualColorimeter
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            panColorimeter = new Panel();
            labReading = new Label();
            panColor = new Panel();
            radBlue = new RadioButton();
            radGreen = new RadioButton();
            radRed = new RadioButton();
            panReadingType = new Panel();
            radAbsorbance = new RadioButton();
            radTransmittance = new RadioButton();
            txtReading = new TextBox();
            panColorimeter.SuspendLayout();
            panColor.SuspendLayout();
            panReadingType.SuspendLayout();
            SuspendLayout();
            // 
            // panColorimeter
            // 
            panColorimeter.Controls.Add(labReading);
            panColorimeter.Controls.Add(panColor);
            panColorimeter.Controls.Add(panReadingType);
            panColorimeter.Controls.Add(txtReading);
            panColorimeter.Location = new Point(0, 0);
            panColorimeter.Margin = new Padding(4, 3, 4, 3);
            panColorimeter.Name = "panColorimeter";
            panColorimeter.Size = new Size(786, 43);
            panColorimeter.TabIndex = 10;
            // 
            // labReading
            // 
            labReading.AutoSize = true;
            labReading.Location = new Point(6, 15);
            labReading.Margin = new Padding(4, 0, 4, 0);
            labReading.Name = "labReading";
            labReading.Size = new Size(50, 15);
            labReading.TabIndex = 7;
            labReading.Text = "Reading";
            // 
            // panColor
            // 
            panColor.Controls.Add(radBlue);
            panColor.Controls.Add(radGreen);
            panColor.Controls.Add(radRed);
            panColor.Location = new Point(435, 8);
            panColor.Margin = new Padding(4, 3, 4, 3);
            panColor.Name = "panColor";
            panColor.Size = new Size(344, 27);
            panColor.TabIndex = 0;
            // 
            // radBlue
            // 
            radBlue.AutoSize = true;
            radBlue.ForeColor = Color.Blue;
            radBlue.Location = new Point(253, 5);
            radBlue.Margin = new Padding(4, 3, 4, 3);
            radBlue.Name = "radBlue";
            radBlue.Size = new Size(48, 19);
            radBlue.TabIndex = 2;
            radBlue.Text = "Blue";
            radBlue.UseVisualStyleBackColor = true;
            // 
            // radGreen
            // 
            radGreen.AutoSize = true;
            radGreen.ForeColor = Color.Green;
            radGreen.Location = new Point(127, 5);
            radGreen.Margin = new Padding(4, 3, 4, 3);
            radGreen.Name = "radGreen";
            radGreen.Size = new Size(56, 19);
            radGreen.TabIndex = 1;
            radGreen.Text = "Green";
            radGreen.UseVisualStyleBackColor = true;
            // 
            // radRed
            // 
            radRed.AutoSize = true;
            radRed.Checked = true;
            radRed.ForeColor = Color.Red;
            radRed.Location = new Point(4, 5);
            radRed.Margin = new Padding(4, 3, 4, 3);
            radRed.Name = "radRed";
            radRed.Size = new Size(45, 19);
            radRed.TabIndex = 0;
            radRed.TabStop = true;
            radRed.Text = "Red";
            radRed.UseVisualStyleBackColor = true;
            // 
            // panReadingType
            // 
            panReadingType.Controls.Add(radAbsorbance);
            panReadingType.Controls.Add(radTransmittance);
            panReadingType.Location = new Point(195, 8);
            panReadingType.Margin = new Padding(4, 3, 4, 3);
            panReadingType.Name = "panReadingType";
            panReadingType.Size = new Size(233, 27);
            panReadingType.TabIndex = 3;
            // 
            // radAbsorbance
            // 
            radAbsorbance.AutoSize = true;
            radAbsorbance.ForeColor = SystemColors.ControlText;
            radAbsorbance.Location = new Point(118, 5);
            radAbsorbance.Margin = new Padding(4, 3, 4, 3);
            radAbsorbance.Name = "radAbsorbance";
            radAbsorbance.Size = new Size(88, 19);
            radAbsorbance.TabIndex = 1;
            radAbsorbance.Text = "Absorbance";
            radAbsorbance.UseVisualStyleBackColor = true;
            // 
            // radTransmittance
            // 
            radTransmittance.AutoSize = true;
            radTransmittance.Checked = true;
            radTransmittance.ForeColor = SystemColors.ControlText;
            radTransmittance.Location = new Point(4, 5);
            radTransmittance.Margin = new Padding(4, 3, 4, 3);
            radTransmittance.Name = "radTransmittance";
            radTransmittance.Size = new Size(100, 19);
            radTransmittance.TabIndex = 0;
            radTransmittance.TabStop = true;
            radTransmittance.Text = "Transmittance";
            radTransmittance.UseVisualStyleBackColor = true;
            // 
            // txtReading
            // 
            txtReading.Location = new Point(85, 12);
            txtReading.Margin = new Padding(4, 3, 4, 3);
            txtReading.Name = "txtReading";
            txtReading.Size = new Size(102, 23);
            txtReading.TabIndex = 8;
            // 
            // ManualColorimeter
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panColorimeter);
            Margin = new Padding(4, 3, 4, 3);
            Name = "ManualColorimeter";
            Size = new Size(786, 43);
            panColorimeter.ResumeLayout(false);
            panColorimeter.PerformLayout();
            panColor.ResumeLayout(false);
            panColor.PerformLayout();
            panReadingType.ResumeLayout(false);
            panReadingType.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private Panel panColorimeter;
        private Label labReading;
        private Panel panColor;
        private RadioButton radBlue;
        private RadioButton radGreen;
        private RadioButton radRed;
        private Panel panReadingType;
        private RadioButton radAbsorbance;
        private RadioButton radTransmittance;
        private TextBox txtReading;
    }
}
