/*
 * Wraps a USB colorimeter connector in a small Windows Forms control that shows the connection
 * state in a label and re-raises the connector's events with this control as sender. The
 * constructor builds the layout, shows the localized disconnected text, then creates a connector
 * and subscribes to it. On connect or disconnect the control raises the matching event, then a
 * localized StatusUpdate message, then changes the label through UpdateControl.
 */
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using Jalnerel.Colorimeter.Components.Localization;
using Jalnerel.Colorimeter.Components.UsbConnector;
using System;
using System.Windows.Forms;

namespace Jalnerel.Colorimeter.CustomControls.NewColorimeter
{
    public class UsbColorimeter : UserControl, IColorimeterControl
    {
        public event EventHandler? Disconnected;
        public event EventHandler<ColorimeterReading>? ReadingReceived;
        public event EventHandler? Connected;
        public event EventHandler<string>? StatusUpdate;

        /// <summary>
        /// Runs the action on the control's UI thread with Invoke, which waits until it has run. If
        /// Invoke throws, for example because the control's handle does not exist yet during
        /// construction, the action runs directly on the calling thread instead.
        /// </summary>
        private static void UpdateControl(Control control, Action changeStatus)
        {
            try
            {
                control.Invoke(new MethodInvoker(() =>
                {
                    changeStatus.Invoke();
                }));
            }
            catch
            {
                changeStatus.Invoke();
            }
        }

        public UsbColorimeter()
        {
            this.InitializeComponent();
            UpdateControl(this.labReading, () =>
            {
                this.labReading.Text = "USB_Disconnected".Localize();
            });

            // Only the lambdas below refer to the connector, and each one re-raises its event with
            // this control as sender.
            ColorimeterConnector c = new ColorimeterConnector();
            // Report Reading
            c.ReadingReceived += (s, e) =>
            {
                // Null readings are dropped, so subscribers never receive a null reading.
                if (e == null)
                    return;

                if (ReadingReceived != null)
                    ReadingReceived(this, e);
            };

            // Report Connected
            c.Connected += (s, e) =>
            {
                if (Connected != null)
                    Connected(this, EventArgs.Empty);

                if (StatusUpdate != null)
                    StatusUpdate(this, "USB_Connected".Localize());
                UpdateControl(this.labReading, () =>
                {
                    this.labReading.Text = "USB_Connected".Localize();
                });
            };

            // Report Disconnected
            c.Disconnected += (s, e) =>
            {
                if (Disconnected != null)
                    Disconnected(this, EventArgs.Empty);

                if (StatusUpdate != null)
                    StatusUpdate(this, "USB_Disconnected".Localize());

                UpdateControl(this.labReading, () =>
                {
                    this.labReading.Text = "USB_Disconnected".Localize();
                });
            };
        }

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
            this.labReading = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labReading
            // 
            this.labReading.AutoSize = true;
            this.labReading.Location = new System.Drawing.Point(13, 15);
            this.labReading.Name = "labReading";
            this.labReading.Size = new System.Drawing.Size(168, 15);
            this.labReading.TabIndex = 0;
            this.labReading.Text = "USB Colorimeter disconnected";
            // 
            // UsbColorimeter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labReading);
            this.Name = "UsbColorimeter";
            this.Size = new System.Drawing.Size(330, 47);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private Label labReading;
    }
}
