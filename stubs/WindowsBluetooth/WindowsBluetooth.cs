// Stand-in for the Windows Bluetooth LE API (Windows.Devices.Bluetooth, .Advertisement,
// .GenericAttributeProfile, Windows.Storage.Streams), which Mono does not have. It holds only the
// members that the program calls, and plays one colorimeter when the environment variable
// JALNEREL_BLE_DEVICE names a text file: its first line is the device's name, each further line one
// notification as four hex bytes (value low, value high, reading type, colour). Without that setting
// no device is found.

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Length { get; }
    }

    internal sealed class ByteBuffer(byte[] data) : IBuffer
    {
        public byte[] Data { get; } = data;
        public uint Length => (uint)Data.Length;
    }

    public sealed class DataWriter
    {
        private readonly List<byte> bytes = [];

        public void WriteBytes(byte[] value) => bytes.AddRange(value);

        public IBuffer DetachBuffer()
        {
            var buffer = new ByteBuffer(bytes.ToArray());
            bytes.Clear();
            return buffer;
        }
    }

    public sealed class DataReader
    {
        private readonly byte[] data;
        private int position;

        private DataReader(byte[] data) => this.data = data;

        public static DataReader FromBuffer(IBuffer buffer) => new(((ByteBuffer)buffer).Data);

        public void ReadBytes(byte[] value)
        {
            if (data.Length - position < value.Length)
                throw new InvalidOperationException("The buffer holds fewer bytes than were asked for.");
            Array.Copy(data, position, value, 0, value.Length);
            position += value.Length;
        }
    }
}

namespace Windows.Devices.Enumeration
{
    public sealed class DeviceInformation(string name)
    {
        public string Name { get; } = name;
    }
}

namespace Windows.Devices.Bluetooth
{
    using Windows.Devices.Bluetooth.GenericAttributeProfile;
    using Windows.Devices.Enumeration;

    /// <summary>
    /// The one device that the file named by JALNEREL_BLE_DEVICE describes.
    /// </summary>
    internal sealed class SimulatedColorimeter
    {
        public const ulong Address = 0xD1A5C0104E01;
        public static readonly Guid AdvertisedService = Guid.Parse("02401523-815e-4188-cb44-701c1e28e56c");
        public static readonly Guid CommandCharacteristic = Guid.Parse("00002a00-0000-1000-8000-00805f9b34fb");
        public static readonly Guid ReadingsCharacteristic = Guid.Parse("02401525-815e-4188-cb44-701c1e28e56c");

        public string Name { get; private set; } = string.Empty;
        public List<byte[]> Notifications { get; } = [];

        public static SimulatedColorimeter? Load()
        {
            string? path = Environment.GetEnvironmentVariable("JALNEREL_BLE_DEVICE");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;

            string[] lines = File.ReadAllLines(path);
            var device = new SimulatedColorimeter { Name = lines.Length > 0 ? lines[0].Trim() : string.Empty };
            foreach (string line in lines.Skip(1).Where(l => l.Trim().Length > 0))
                device.Notifications.Add(line.Split([' ', ','], StringSplitOptions.RemoveEmptyEntries)
                    .Select(b => Convert.ToByte(b, 16)).ToArray());
            return device;
        }
    }

    public sealed class BluetoothDeviceId
    {
        internal BluetoothDeviceId(BluetoothLEDevice device) => Device = device;
        internal BluetoothLEDevice Device { get; }
    }

    public sealed class BluetoothLEDevice : IDisposable
    {
        private readonly CancellationTokenSource closed = new();

        private BluetoothLEDevice(SimulatedColorimeter simulated)
        {
            Simulated = simulated;
            DeviceInformation = new DeviceInformation(simulated.Name);
            BluetoothDeviceId = new BluetoothDeviceId(this);
        }

        internal SimulatedColorimeter Simulated { get; }
        internal CancellationToken Closed => closed.Token;
        public DeviceInformation DeviceInformation { get; }
        public BluetoothDeviceId BluetoothDeviceId { get; }

        public static Task<BluetoothLEDevice?> FromBluetoothAddressAsync(ulong bluetoothAddress)
        {
            SimulatedColorimeter? simulated = SimulatedColorimeter.Load();
            return Task.FromResult(simulated is not null && bluetoothAddress == SimulatedColorimeter.Address
                ? new BluetoothLEDevice(simulated)
                : null);
        }

        /// <summary>
        /// Always succeeds with only the advertised service, even after Dispose, whereas Windows
        /// lists every service the device offers.
        /// </summary>
        public Task<GattDeviceServicesResult> GetGattServicesAsync()
        {
            var service = new GattDeviceService(this, SimulatedColorimeter.AdvertisedService);
            return Task.FromResult(new GattDeviceServicesResult(GattCommunicationStatus.Success, [service]));
        }

        public void Dispose() => closed.Cancel();
    }
}

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    using Windows.Foundation;
    using Windows.Storage.Streams;

    public enum GattCommunicationStatus
    {
        Success,
        Unreachable,
        ProtocolError,
        AccessDenied
    }

    public enum GattClientCharacteristicConfigurationDescriptorValue
    {
        None,
        Notify,
        Indicate
    }

    public enum GattSessionStatus
    {
        Closed,
        Active
    }

    public sealed class GattDeviceServicesResult(GattCommunicationStatus status, IReadOnlyList<GattDeviceService> services)
    {
        public GattCommunicationStatus Status { get; } = status;
        public IReadOnlyList<GattDeviceService> Services { get; } = services;
    }

    public sealed class GattCharacteristicsResult(GattCommunicationStatus status, IReadOnlyList<GattCharacteristic> characteristics)
    {
        public GattCommunicationStatus Status { get; } = status;
        public IReadOnlyList<GattCharacteristic> Characteristics { get; } = characteristics;
    }

    public sealed class GattSession
    {
        private GattSession(BluetoothLEDevice device) => Device = device;

        internal BluetoothLEDevice Device { get; }
        /// <summary>
        /// Setting this changes nothing in the stub; on Windows it keeps the connection open while
        /// the session lives.
        /// </summary>
        public bool MaintainConnection { get; set; }
        public GattSessionStatus SessionStatus => Device.Closed.IsCancellationRequested ? GattSessionStatus.Closed : GattSessionStatus.Active;

        public static Task<GattSession> FromDeviceIdAsync(BluetoothDeviceId deviceId) => Task.FromResult(new GattSession(deviceId.Device));
    }

    public sealed class GattDeviceService : IDisposable
    {
        internal GattDeviceService(BluetoothLEDevice device, Guid uuid)
        {
            Uuid = uuid;
            Session = GattSession.FromDeviceIdAsync(device.BluetoothDeviceId).Result;
        }

        public Guid Uuid { get; }
        public GattSession Session { get; }

        public Task<GattCharacteristicsResult> GetCharacteristicsAsync()
        {
            if (Session.SessionStatus == GattSessionStatus.Closed)
                return Task.FromResult(new GattCharacteristicsResult(GattCommunicationStatus.Unreachable, []));
            return Task.FromResult(new GattCharacteristicsResult(GattCommunicationStatus.Success,
            [
                new GattCharacteristic(this, SimulatedColorimeter.CommandCharacteristic),
                new GattCharacteristic(this, SimulatedColorimeter.ReadingsCharacteristic)
            ]));
        }

        /// <summary>
        /// Empty here; on Windows disposing releases the service object.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public sealed class GattValueChangedEventArgs(IBuffer characteristicValue)
    {
        public IBuffer CharacteristicValue { get; } = characteristicValue;
    }

    public sealed class GattCharacteristic(GattDeviceService service, Guid uuid)
    {
        private bool notifying;

        public Guid Uuid { get; } = uuid;
        public GattDeviceService Service { get; } = service;

        public event TypedEventHandler<GattCharacteristic, GattValueChangedEventArgs>? ValueChanged;

        /// <summary>
        /// The bytes are ignored and nothing reaches a device; on Windows they are written to the
        /// device's characteristic.
        /// </summary>
        public Task<GattCommunicationStatus> WriteValueAsync(IBuffer value)
            => Task.FromResult(Service.Session.SessionStatus == GattSessionStatus.Active
                ? GattCommunicationStatus.Success
                : GattCommunicationStatus.Unreachable);

        /// <summary>
        /// Enabling notifications on the readings characteristic sends the device's notifications,
        /// one a second, until they run out or the device is disposed; enabling them again sends
        /// nothing more.
        /// </summary>
        public Task<GattCommunicationStatus> WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue value)
        {
            BluetoothLEDevice device = Service.Session.Device;
            if (device.Closed.IsCancellationRequested)
                return Task.FromResult(GattCommunicationStatus.Unreachable);

            // Writing None does not stop a run already started, and Indicate starts nothing,
            // whereas on Windows None turns the device's notifications off and Indicate turns
            // indications on.
            if (value == GattClientCharacteristicConfigurationDescriptorValue.Notify && Uuid == SimulatedColorimeter.ReadingsCharacteristic && !notifying)
            {
                notifying = true;
                _ = Task.Run(async () =>
                {
                    foreach (byte[] notification in device.Simulated.Notifications)
                    {
                        await Task.Delay(1000);
                        if (device.Closed.IsCancellationRequested)
                            return;
                        ValueChanged?.Invoke(this, new GattValueChangedEventArgs(new ByteBuffer(notification)));
                    }
                });
            }

            return Task.FromResult(GattCommunicationStatus.Success);
        }
    }
}

namespace Windows.Devices.Bluetooth.Advertisement
{
    using Windows.Foundation;

    public enum BluetoothLEScanningMode
    {
        Passive,
        Active
    }

    public enum BluetoothLEAdvertisementWatcherStatus
    {
        Created,
        Started,
        Stopping,
        Stopped,
        Aborted
    }

    public sealed class BluetoothLEAdvertisement
    {
        public IList<Guid> ServiceUuids { get; } = [];
    }

    public sealed class BluetoothLEAdvertisementFilter
    {
        public BluetoothLEAdvertisement Advertisement { get; } = new();
    }

    public sealed class BluetoothLEAdvertisementReceivedEventArgs(ulong bluetoothAddress, BluetoothLEAdvertisement advertisement)
    {
        public ulong BluetoothAddress { get; } = bluetoothAddress;
        public BluetoothLEAdvertisement Advertisement { get; } = advertisement;
    }

    public sealed class BluetoothLEAdvertisementWatcherStoppedEventArgs
    {
    }

    public sealed class BluetoothLEAdvertisementWatcher
    {
        /// <summary>
        /// Stored but unused here; on Windows active scanning also asks devices for scan responses.
        /// </summary>
        public BluetoothLEScanningMode ScanningMode { get; set; }
        public BluetoothLEAdvertisementFilter AdvertisementFilter { get; } = new();
        public BluetoothLEAdvertisementWatcherStatus Status { get; private set; } = BluetoothLEAdvertisementWatcherStatus.Created;

        public event TypedEventHandler<BluetoothLEAdvertisementWatcher, BluetoothLEAdvertisementReceivedEventArgs>? Received;
        public event TypedEventHandler<BluetoothLEAdvertisementWatcher, BluetoothLEAdvertisementWatcherStoppedEventArgs>? Stopped;

        /// <summary>
        /// Reports the simulated device's advertisement once, shortly after the start, when the
        /// filter is empty or asks for the service it advertises.
        /// </summary>
        public void Start()
        {
            Status = BluetoothLEAdvertisementWatcherStatus.Started;
            _ = Task.Run(async () =>
            {
                await Task.Delay(500);
                IList<Guid> wanted = AdvertisementFilter.Advertisement.ServiceUuids;
                // Windows raises Received for every advertisement it hears until Stop; this stub
                // raises it at most once per Start.
                if (Status != BluetoothLEAdvertisementWatcherStatus.Started || SimulatedColorimeter.Load() is null
                    || (wanted.Count > 0 && !wanted.Contains(SimulatedColorimeter.AdvertisedService)))
                    return;

                var advertisement = new BluetoothLEAdvertisement();
                advertisement.ServiceUuids.Add(SimulatedColorimeter.AdvertisedService);
                Received?.Invoke(this, new BluetoothLEAdvertisementReceivedEventArgs(SimulatedColorimeter.Address, advertisement));
            });
        }

        public void Stop()
        {
            Status = BluetoothLEAdvertisementWatcherStatus.Stopped;
            Stopped?.Invoke(this, new BluetoothLEAdvertisementWatcherStoppedEventArgs());
        }
    }
}
