/*
 * A WinForms control that takes the user through scanning, picking a device, connecting, taking
 * readings and disconnecting. Watcher events fill the device list and switch states. The connect
 * handler calls Connect and TestResults on the chosen JalnerelBluetoothLEDevice and from then on
 * forwards its readings. The command buttons call the device's requests and show the text they
 * return. SetState is the only place that enables or disables controls, and all status text goes
 * through ShowStatus, which both updates the label and raises StatusUpdate.
 */
using Jalnerel.Colorimeter.Components;
using Jalnerel.Colorimeter.Components.BluetoothConnector;
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using Jalnerel.Colorimeter.Components.Localization;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.Advertisement;

namespace Jalnerel.Colorimeter.CustomControls;

/// <summary>
/// Each stage maps in SetState to a set of enabled controls; Connecting and Disconnecting enable
/// none, which blocks clicks while those steps run.
/// </summary>
public enum BluetoothColorimeterState
{
    Bluetooth_Scanning,
    Bluetooth_DevicesFound,
    Bluetooth_Connecting,
    Bluetooth_Disconnecting,
    Bluetooth_TakingReadings
}

public enum ColorimeterConnectionType
{
    Bluetooth,
    USB
}

/// <summary>
/// Finds, connects to and drives a Bluetooth LE colorimeter: scans for devices, lists each one
/// found, connects to the chosen one and starts its notifications, sets the LED colour,
/// calibrates and disconnects. Readings and connection changes are raised on the thread that the
/// device reports them on.
/// </summary>
public class BluetoothConnector : UserControl, NewColorimeter.IColorimeterControl
{
    public event EventHandler? Disconnected;
    public event EventHandler<ColorimeterReading>? ReadingReceived;
    public event EventHandler? Connected;
    public event EventHandler<string>? StatusUpdate;

    private readonly JalnerelBluetoothLEAdvertisementWatcher watcher = new();
    /// <summary>
    /// Set only after Connect succeeds and cleared when disconnecting, so non-null means a
    /// connection was made and not yet closed.
    /// </summary>
    private JalnerelBluetoothLEDevice? device;

    public BluetoothConnector()
    {
        this.InitializeComponent();
        // Watcher callbacks go through OnUIThread before touching controls; stopping a scan
        // returns to DevicesFound, which re-enables scanning and connecting.
        this.watcher.StartedListening += () => this.OnUIThread(() => this.SetState(BluetoothColorimeterState.Bluetooth_Scanning));
        this.watcher.StoppedListening += () => this.OnUIThread(() => this.SetState(BluetoothColorimeterState.Bluetooth_DevicesFound));
        // The first device found is selected at once, so Connect has a target without the user
        // picking one.
        this.watcher.DeviceDiscovered += found => this.OnUIThread(() =>
        {
            this.ddDevices.Items.Add(found);
            if (this.ddDevices.SelectedIndex < 0)
                this.ddDevices.SelectedIndex = 0;
        });
        this.watcher.SendMessage += this.ShowStatus;
        // Starts in DevicesFound so Scan is usable at once; Connect with an empty list simply
        // returns.
        this.SetState(BluetoothColorimeterState.Bluetooth_DevicesFound);
    }

    /// <summary>
    /// Uses BeginInvoke when called off the UI thread; before the window handle exists there is
    /// nothing to post to, so the action runs directly.
    /// </summary>
    private void OnUIThread(Action action)
    {
        if (this.IsHandleCreated && this.InvokeRequired)
            this.BeginInvoke(action);
        else
            action();
    }

    /// <summary>
    /// Only the label update is marshalled; StatusUpdate is raised on the caller's thread and may
    /// run before the label changes.
    /// </summary>
    private void ShowStatus(string message)
    {
        this.OnUIThread(() => this.labStatus.Text = message);
        this.StatusUpdate?.Invoke(this, message);
    }

    /// <summary>
    /// Only the buttons that the stage allows are enabled.
    /// </summary>
    private void SetState(BluetoothColorimeterState state)
    {
        // During Scanning the list and Connect stay enabled so a device can be chosen mid-scan,
        // since Connect stops the scan itself; TakingReadings enables only Disconnect, the colour
        // buttons and Calibrate.
        bool idle = state == BluetoothColorimeterState.Bluetooth_DevicesFound;
        bool reading = state == BluetoothColorimeterState.Bluetooth_TakingReadings;
        this.cmdScan.Enabled = idle;
        this.cmdStopScan.Enabled = state == BluetoothColorimeterState.Bluetooth_Scanning;
        this.ddDevices.Enabled = idle || state == BluetoothColorimeterState.Bluetooth_Scanning;
        this.cmdConnect.Enabled = this.ddDevices.Enabled;
        this.cmdDisconnect.Enabled = reading;
        this.cmdRed.Enabled = reading;
        this.cmdGreen.Enabled = reading;
        this.cmdBlue.Enabled = reading;
        this.cmdCalibrate.Enabled = reading;
    }

    private void cmdScan_Click(object? sender, EventArgs e)
    {
        this.watcher.StartListening();
    }

    private void cmdStopScan_Click(object? sender, EventArgs e)
    {
        this.watcher.StopListening();
    }

    /// <summary>
    /// Stops scanning and locks the UI before awaiting Connect, so a second click cannot start
    /// another attempt; a failure shows a status and returns to DevicesFound.
    /// </summary>
    private async void cmdConnect_Click(object? sender, EventArgs e)
    {
        if (this.ddDevices.SelectedItem is not JalnerelBluetoothLEDevice chosen)
            return;

        this.watcher.StopListening();
        this.SetState(BluetoothColorimeterState.Bluetooth_Connecting);
        if (!await chosen.Connect())
        {
            this.ShowStatus(Localization.GetString("ConnectionFailed") ?? "ConnectionFailed");
            this.SetState(BluetoothColorimeterState.Bluetooth_DevicesFound);
            return;
        }

        this.device = chosen;
        // The handler is attached before TestResults turns on notifications, so the first reading
        // is already forwarded; Connected is raised only after the UI enters TakingReadings.
        this.device.ReadingReceived += this.Device_ReadingReceived;
        this.ShowStatus(await this.device.TestResults());
        this.SetState(BluetoothColorimeterState.Bluetooth_TakingReadings);
        this.Connected?.Invoke(this, EventArgs.Empty);
    }

    private void cmdDisconnect_Click(object? sender, EventArgs e)
    {
        if (this.device is null)
            return;

        // The reading handler is removed before the device disconnects, and Disconnected is raised
        // only once the UI is back in DevicesFound.
        this.SetState(BluetoothColorimeterState.Bluetooth_Disconnecting);
        this.device.ReadingReceived -= this.Device_ReadingReceived;
        this.device.Disconnect();
        this.device = null;
        this.ShowStatus(Localization.GetString("Disconnected") ?? "Disconnected");
        this.SetState(BluetoothColorimeterState.Bluetooth_DevicesFound);
        this.Disconnected?.Invoke(this, EventArgs.Empty);
    }

    private async Task SetLED(ColorimeterColor color)
    {
        if (this.device is not null)
            this.ShowStatus(await this.device.SetLEDState(color));
    }

    private async void cmdRed_Click(object? sender, EventArgs e) => await this.SetLED(ColorimeterColor.Red);

    private async void cmdGreen_Click(object? sender, EventArgs e) => await this.SetLED(ColorimeterColor.Green);

    private async void cmdBlue_Click(object? sender, EventArgs e) => await this.SetLED(ColorimeterColor.Blue);

    private async void cmdCalibrate_Click(object? sender, EventArgs e)
    {
        if (this.device is not null)
            this.ShowStatus(await this.device.Calibrate());
    }

    /// <summary>
    /// Re-raises the device's reading with this control as sender, on the same thread the device
    /// raised it.
    /// </summary>
    private void Device_ReadingReceived(object? sender, BluetoothColorimeterReading e)
    {
        this.ReadingReceived?.Invoke(this, e);
    }

    public void Localize()
    {
        this.cmdScan.Text = Localization.GetString("Scan");
        this.cmdStopScan.Text = Localization.GetString("StopScan");
        this.cmdConnect.Text = Localization.GetString("Connect");
        this.cmdDisconnect.Text = Localization.GetString("Disconnect");
        this.cmdRed.Text = Localization.GetString("Red");
        this.cmdGreen.Text = Localization.GetString("Green");
        this.cmdBlue.Text = Localization.GetString("Blue");
        this.cmdCalibrate.Text = Localization.GetString("Calibrate");
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        this.cmdScan = new System.Windows.Forms.Button();
        this.cmdStopScan = new System.Windows.Forms.Button();
        this.ddDevices = new System.Windows.Forms.ComboBox();
        this.cmdConnect = new System.Windows.Forms.Button();
        this.cmdDisconnect = new System.Windows.Forms.Button();
        this.cmdRed = new System.Windows.Forms.Button();
        this.cmdGreen = new System.Windows.Forms.Button();
        this.cmdBlue = new System.Windows.Forms.Button();
        this.cmdCalibrate = new System.Windows.Forms.Button();
        this.labStatus = new System.Windows.Forms.Label();
        this.SuspendLayout();
        this.AddButton(this.cmdScan, "cmdScan", "Scan", 3, 6, 0, this.cmdScan_Click);
        this.AddButton(this.cmdStopScan, "cmdStopScan", "Stop Scan", 94, 6, 1, this.cmdStopScan_Click);
        // 
        // ddDevices
        // 
        this.ddDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ddDevices.Location = new System.Drawing.Point(185, 8);
        this.ddDevices.Name = "ddDevices";
        this.ddDevices.Size = new System.Drawing.Size(260, 23);
        this.ddDevices.TabIndex = 2;
        this.Controls.Add(this.ddDevices);
        this.AddButton(this.cmdConnect, "cmdConnect", "Connect", 451, 6, 3, this.cmdConnect_Click);
        this.AddButton(this.cmdDisconnect, "cmdDisconnect", "Disconnect", 542, 6, 4, this.cmdDisconnect_Click);
        this.AddButton(this.cmdRed, "cmdRed", "Red", 3, 40, 5, this.cmdRed_Click);
        this.AddButton(this.cmdGreen, "cmdGreen", "Green", 94, 40, 6, this.cmdGreen_Click);
        this.AddButton(this.cmdBlue, "cmdBlue", "Blue", 185, 40, 7, this.cmdBlue_Click);
        this.AddButton(this.cmdCalibrate, "cmdCalibrate", "Calibrate", 276, 40, 8, this.cmdCalibrate_Click);
        // 
        // labStatus
        // 
        this.labStatus.AutoSize = true;
        this.labStatus.Location = new System.Drawing.Point(370, 46);
        this.labStatus.Name = "labStatus";
        this.labStatus.TabIndex = 9;
        this.Controls.Add(this.labStatus);
        // 
        // BluetoothConnector
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Name = "BluetoothConnector";
        this.Size = new System.Drawing.Size(880, 80);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Gives each button the same 88x27 size and wires its click handler, so adding a button needs
    /// only a position, tab index and handler.
    /// </summary>
    private void AddButton(System.Windows.Forms.Button button, string name, string text, int x, int y, int tabIndex, EventHandler click)
    {
        button.Location = new System.Drawing.Point(x, y);
        button.Name = name;
        button.Size = new System.Drawing.Size(88, 27);
        button.TabIndex = tabIndex;
        button.Text = text;
        button.UseVisualStyleBackColor = true;
        button.Click += click;
        this.Controls.Add(button);
    }

    #endregion

    private System.Windows.Forms.Button cmdScan;
    private System.Windows.Forms.Button cmdStopScan;
    private System.Windows.Forms.ComboBox ddDevices;
    private System.Windows.Forms.Button cmdConnect;
    private System.Windows.Forms.Button cmdDisconnect;
    private System.Windows.Forms.Button cmdRed;
    private System.Windows.Forms.Button cmdGreen;
    private System.Windows.Forms.Button cmdBlue;
    private System.Windows.Forms.Button cmdCalibrate;
    private System.Windows.Forms.Label labStatus;
}
