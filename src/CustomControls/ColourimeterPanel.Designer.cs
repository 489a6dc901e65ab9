namespace Jalnerel.Colorimeter.CustomControls
{
    partial class ColourimeterPanel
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
            labR = new Label();
            labG = new Label();
            labB = new Label();
            labReading = new Label();
            labT = new Label();
            labA = new Label();
            SuspendLayout();
            // 
            // labR
            // 
            labR.AutoSize = true;
            labR.Location = new Point(4, 3);
            labR.Margin = new Padding(4, 0, 4, 0);
            labR.Name = "labR";
            labR.Size = new Size(14, 15);
            labR.TabIndex = 0;
            labR.Text = "R";
            // 
            // labG
            // 
            labG.AutoSize = true;
            labG.Location = new Point(4, 18);
            labG.Margin = new Padding(4, 0, 4, 0);
            labG.Name = "labG";
            labG.Size = new Size(15, 15);
            labG.TabIndex = 1;
            labG.Text = "G";
            // 
            // labB
            // 
            labB.AutoSize = true;
            labB.Location = new Point(4, 33);
            labB.Margin = new Padding(4, 0, 4, 0);
            labB.Name = "labB";
            labB.Size = new Size(14, 15);
            labB.TabIndex = 2;
            labB.Text = "B";
            // 
            // labReading
            // 
            labReading.AutoSize = true;
            labReading.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labReading.Location = new Point(20, 12);
            labReading.Margin = new Padding(4, 0, 4, 0);
            labReading.Name = "labReading";
            labReading.Size = new Size(71, 29);
            labReading.TabIndex = 3;
            labReading.Text = "0.000";
            // 
            // labT
            // 
            labT.AutoSize = true;
            labT.Location = new Point(112, 36);
            labT.Margin = new Padding(4, 0, 4, 0);
            labT.Name = "labT";
            labT.Size = new Size(14, 15);
            labT.TabIndex = 6;
            labT.Text = "T";
            // 
            // labA
            // 
            labA.AutoSize = true;
            labA.Location = new Point(112, 6);
            labA.Margin = new Padding(4, 0, 4, 0);
            labA.Name = "labA";
            labA.Size = new Size(15, 15);
            labA.TabIndex = 4;
            labA.Text = "A";
            // 
            // ColourimeterPanel
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(labT);
            Controls.Add(labA);
            Controls.Add(labReading);
            Controls.Add(labB);
            Controls.Add(labG);
            Controls.Add(labR);
            Margin = new Padding(4, 3, 4, 3);
            Name = "ColourimeterPanel";
            Size = new Size(143, 53);
            Load += ColourimeterPanel_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label labR;
        private Label labG;
        private Label labB;
        private Label labReading;
        private Label labT;
        private Label labA;
    }
}
