/*
 * Wraps one Bluetooth LE colorimeter reached by its address. Connect opens the device and gathers
 * each GATT service with its characteristics into a Colorimeter, and the presence of that object
 * is what the other members test. LED and calibration requests are written as four-byte payloads
 * through SendData, which turns the outcome into a status string. TestResults must run after
 * Connect to turn on notifications; each notification is decoded, raised as ReadingReceived and
 * passed as text to the SendMessage callback, and Disconnect unhooks the decoder and disposes the
 * services and device.
 */
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Storage.Streams;

namespace Jalnerel.Colorimeter.Components.BluetoothConnector;

public class JalnerelBluetoothLEDevice
{
    /// <summary>
    /// Name is only a starting value, since Connect replaces it with the name the device reports;
    /// sendMessage receives the text of each decoded reading.
    /// </summary>
    public JalnerelBluetoothLEDevice(string name, ulong address, Action<string> sendMessage)
    {
        this.Name = name;
        this.Address = address;
        this.SendMessage = sendMessage;
    }

    #region Generic and State

    public string Name { get; set; }
    public ulong Address { get; }
    public Colorimeter? Colorimeter { get; internal set; }
    /// <summary>
    /// Connected means a Colorimeter was built; Disconnect clears it.
    /// </summary>
    public bool IsConnected { get => this.Colorimeter is not null; }
    private Action<string> SendMessage { get; set; }

    /// <summary>
    /// Raised once per decoded notification, and only after TestResults has subscribed the decoder.
    /// </summary>
    public event EventHandler<BluetoothColorimeterReading>? ReadingReceived;

    public override string ToString()
        => $"{(string.IsNullOrEmpty(this.Name) ? "No name" : this.Name)} - {this.Address}";

    #endregion

    #region Connection

    public async Task<bool> Connect()
    {
        // A null result means the address could not be resolved, and Connect returns false without
        // building a Colorimeter.
        BluetoothLEDevice? device = await BluetoothLEDevice.FromBluetoothAddressAsync(this.Address);

        if (device is not null)
        {
            GattDeviceServicesResult? availableServices = await device.GetGattServicesAsync();
            this.Name = device.DeviceInformation.Name;

            if (availableServices.Status == GattCommunicationStatus.Success)
            {
                List<GattDeviceServiceWithCharacteristics> foundServices = [];
                // If any one service cannot list its characteristics, the whole connection is
                // abandoned, so a Colorimeter is only built once every service was read.
                foreach (GattDeviceService service in availableServices.Services)
                {
                    GattCharacteristicsResult? characteristics = await service.GetCharacteristicsAsync();

                    if (characteristics.Status == GattCommunicationStatus.Success)
                    {
                        foundServices.Add(new GattDeviceServiceWithCharacteristics(service, characteristics.Characteristics.ToList()));
                    }
                    else
                    {
                        // Couldn't connect, leave it alone...
                        foreach (GattDeviceService obtained in availableServices.Services)
                            obtained.Dispose();
                        device.Dispose();
                        return false;
                    }
                }

                GattSession session = await GattSession.FromDeviceIdAsync(device.BluetoothDeviceId);
                session.MaintainConnection = true;

                // Setting Colorimeter is the step that makes IsConnected true; Disconnect later
                // disposes the device and services through this object.
                this.Colorimeter = new(device, foundServices);

                return true;
            }
            device.Dispose();
        }
        return false;
    }

    public void Disconnect()
    {
        if (this.Colorimeter is not null)
        {
            GattCharacteristic? readings = this.Colorimeter.GetCharacteristic("02401525-815e-4188-cb44-701c1e28e56c");
            if (readings is not null)
                readings.ValueChanged -= this.Charateristic_ValueChanged;
            foreach (GattDeviceServiceWithCharacteristics service in this.Colorimeter.Services)
            {
                service.Service.Dispose();
            }
        }
        // The null-conditional lets Disconnect run when nothing is connected; clearing Colorimeter
        // makes later requests return "No colorimeter connected".
        this.Colorimeter?.Device.Dispose();
        this.Colorimeter = null;
    }

    #endregion

    #region Requests

    /// <summary>
    /// Returns the not-connected text when there is no Colorimeter, success() only when the
    /// characteristic exists and the write reports Success, failure() when it is missing or the
    /// write fails, and a fixed error text if anything throws.
    /// </summary>
    private async Task<string> SendData(string characteristicId, byte[] payload, Func<string> success, Func<string> failure)
    {
        if (this.Colorimeter is null)
        {
            return "No colorimeter connected";
        }

        try
        {
            DataWriter writer = new();

            writer.WriteBytes(payload);
            GattCharacteristic? spectrometerCharacteristic = this.Colorimeter.GetCharacteristic(characteristicId);

            if (spectrometerCharacteristic is not null && await spectrometerCharacteristic.WriteValueAsync(writer.DetachBuffer()) == GattCommunicationStatus.Success)
            {
                return success();
            }

            return failure();
        }
        catch
        {
            return "An error has occured";
        }
    }

    /// <summary>
    /// The payload starts with 0x01 and carries the colour's byte second, so Blue is sent as [0x01,
    /// 0x02, 0x00, 0x00].
    /// </summary>
    public async Task<string> SetLEDState(ColorimeterColor color)
        => await this.SendData(
            "00002a00-0000-1000-8000-00805f9b34fb",
            [0x01, (byte)color, 0x00, 0x00],
            () => "Color set complete",
            () => "Error setting color");

    /// <summary>
    /// Same characteristic as SetLEDState but with a leading 0x00, which is the only byte that
    /// tells this request apart from setting Red.
    /// </summary>
    public async Task<string> Calibrate()
        => await this.SendData(
            "00002a00-0000-1000-8000-00805f9b34fb",
            [0x00, 0x00, 0x00, 0x00],
            () => "Calibration Complete",
            () => "Error calibrating");

    private void Charateristic_ValueChanged(GattCharacteristic sender, GattValueChangedEventArgs args)
    {
        DataReader reader = DataReader.FromBuffer(args.CharacteristicValue);
        byte[] bytes = new byte[4];
        reader.ReadBytes(bytes);

        // Bytes 0 and 1 form a little-endian 16-bit value; for example [0x34, 0x12, 0x01, 0x02]
        // gives 0x12 * 256 + 0x34 = 4660, TRANSMITTANCE and Blue.
        BluetoothColorimeterReading eventData = new(
            byteValue: (ushort)(bytes[1] * 256 + bytes[0]),
            color: (ColorimeterColor)bytes[3],
            readingType: (ColorimeterReadingType)bytes[2]);

        this.ReadingReceived?.Invoke(this, eventData);
        this.SendMessage($"{eventData}");
    }

    /// <summary>
    /// Writes Notify to the readings characteristic's client configuration descriptor and then
    /// subscribes the decoder; returns a success text with the session status, "Failed to connect"
    /// when the characteristic is missing or the write fails, or the message of any exception.
    /// </summary>
    public async Task<string> TestResults()
    {
        if (this.Colorimeter is null)
        {
            return "No colorimeter connected";
        }

        try
        {
            GattCharacteristic? spectrometerCharacteristic = this.Colorimeter.GetCharacteristic("02401525-815e-4188-cb44-701c1e28e56c");
            if (spectrometerCharacteristic is not null)
            {
                GattCommunicationStatus status = await spectrometerCharacteristic.WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue.Notify);
                if (status == GattCommunicationStatus.Success)
                {
                    // Removed first, so that calling again does not deliver every reading twice.
                    spectrometerCharacteristic.ValueChanged -= this.Charateristic_ValueChanged;
                    spectrometerCharacteristic.ValueChanged += this.Charateristic_ValueChanged;
                    return $"Successfully connected {spectrometerCharacteristic.Service.Session.SessionStatus}";
                }
            }

            return "Failed to connect";
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    #endregion

}
