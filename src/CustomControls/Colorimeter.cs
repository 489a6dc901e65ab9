/*
 * Wraps the Bluetooth and USB colorimeter controls in one control and shows whichever transport
 * the radio buttons select. Each inner control's reading, connect and disconnect events are raised
 * again from this control on the UI thread, and the connection events carry the transport type.
 * Both inner controls sit at the same location, so only their visibility decides which one the
 * user sees.
 */
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using Jalnerel.Colorimeter.Components.Localization;
using Jalnerel.Colorimeter.CustomControls.NewColorimeter;

namespace Jalnerel.Colorimeter.CustomControls
{
    /// <summary>
    /// Holds the colorimeter's transports, Bluetooth and USB, and hands their events on, with the
    /// transport that raised them, on the UI thread. The user chooses which transport is shown.
    /// </summary>
    public class Colorimeter : UserControl, ILocalizedForm
    {
        public event EventHandler<ColorimeterReading>? ReadingReceived;
        public event EventHandler<ColorimeterConnectionType>? Connected;
        public event EventHandler<ColorimeterConnectionType>? Disconnected;

        public Colorimeter()
        {
            this.InitializeComponent();
            // HandOn has to run after InitializeComponent, because the inner controls are only
            // created there.
            this.HandOn(this.bluetoothColorimeter, ColorimeterConnectionType.Bluetooth);
            this.HandOn(this.usbColorimeter, ColorimeterConnectionType.USB);
            // Sets the starting visibility, with Bluetooth checked by default, because
            // CheckedChanged is wired after Checked is set and so has not fired.
            this.ShowTransport();
        }

        private void HandOn(IColorimeterControl control, ColorimeterConnectionType type)
        {
            // The sender is replaced by this control, and the type captured here is what tells
            // listeners which transport connected or disconnected.
            control.ReadingReceived += (s, e) => this.OnUIThread(() => this.ReadingReceived?.Invoke(this, e));
            control.Connected += (s, e) => this.OnUIThread(() => this.Connected?.Invoke(this, type));
            control.Disconnected += (s, e) => this.OnUIThread(() => this.Disconnected?.Invoke(this, type));
        }

        /// <summary>
        /// Before the window handle exists there is no message loop to post to, so the action runs
        /// directly.
        /// </summary>
        private void OnUIThread(Action action)
        {
            // BeginInvoke posts the action without waiting, so subscribers get the event after the
            // raising thread has moved on.
            if (this.IsHandleCreated && this.InvokeRequired)
                this.BeginInvoke(action);
            else
                action();
        }

        private void ShowTransport()
        {
            this.bluetoothColorimeter.Visible = this.radBluetooth.Checked;
            this.usbColorimeter.Visible = this.radUsb.Checked;
        }

        /// <summary>
        /// Both radio buttons share this handler, and either call reads both states, so it does not
        /// matter which button fired.
        /// </summary>
        private void radTransport_CheckedChanged(object? sender, EventArgs e)
        {
            this.ShowTransport();
        }

        public void Localize()
        {
            this.radBluetooth.Text = Localization.GetString("Bluetooth");
            this.radUsb.Text = Localization.GetString("USB");
            this.bluetoothColorimeter.Localize();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.radBluetooth = new System.Windows.Forms.RadioButton();
            this.radUsb = new System.Windows.Forms.RadioButton();
            this.bluetoothColorimeter = new BluetoothConnector();
            this.usbColorimeter = new UsbColorimeter();
            this.SuspendLayout();
            // 
            // radBluetooth
            // 
            this.radBluetooth.AutoSize = true;
            this.radBluetooth.Checked = true;
            this.radBluetooth.Location = new System.Drawing.Point(6, 8);
            this.radBluetooth.Name = "radBluetooth";
            this.radBluetooth.TabIndex = 0;
            this.radBluetooth.TabStop = true;
            this.radBluetooth.Text = "Bluetooth";
            this.radBluetooth.CheckedChanged += this.radTransport_CheckedChanged;
            // 
            // radUsb
            // 
            this.radUsb.AutoSize = true;
            this.radUsb.Location = new System.Drawing.Point(6, 34);
            this.radUsb.Name = "radUsb";
            this.radUsb.TabIndex = 1;
            this.radUsb.Text = "USB";
            this.radUsb.CheckedChanged += this.radTransport_CheckedChanged;
            // 
            // bluetoothColorimeter
            // 
            this.bluetoothColorimeter.Location = new System.Drawing.Point(110, 0);
            this.bluetoothColorimeter.Name = "bluetoothColorimeter";
            this.bluetoothColorimeter.TabIndex = 2;
            // 
            // usbColorimeter
            // 
            this.usbColorimeter.Location = new System.Drawing.Point(110, 0);
            this.usbColorimeter.Name = "usbColorimeter";
            this.usbColorimeter.TabIndex = 3;
            // 
            // Colorimeter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radBluetooth);
            this.Controls.Add(this.radUsb);
            this.Controls.Add(this.bluetoothColorimeter);
            this.Controls.Add(this.usbColorimeter);
            this.Name = "Colorimeter";
            this.Size = new System.Drawing.Size(993, 93);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton radBluetooth;
        private System.Windows.Forms.RadioButton radUsb;
        private BluetoothConnector bluetoothColorimeter;
        private UsbColorimeter usbColorimeter;
    }
}
