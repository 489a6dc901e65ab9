using Jalnerel.Colorimeter.Components;
using Jalnerel.Colorimeter.Components.BluetoothConnector;
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using Jalnerel.Colorimeter.Components.Localization;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.Advertisement;
using static System.Windows.Forms.ListViewItem;
using static System.Windows.Forms.ScrollableControl;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;


namespace Jalnerel.Colorimeter.CustomControls;

/// <summary>
/// Stages of the Bluetooth workflow, from scanning through connecting to taking readings and
/// disconnecting.
/// </summary>
public enum BluetoothColorimeterState
{
    Bluetooth_Scanning,
    Bluetooth_DevicesFound,
    Bluetooth_Connecting,
    Bluetooth_Disconnecting,
    Bluetooth_TakingReadings
}

/// <summary>
/// Transport used to reach the colorimeter; only the Bluetooth path appears here.
/// </summary>
public enum ColorimeterConnectionType
{
    Bluetooth,
    USB
}
