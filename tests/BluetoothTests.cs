using Jalnerel.Colorimeter.Components.BluetoothConnector;
using Jalnerel.Colorimeter.Components.ColorimeterSupport;

namespace Jalnerel.Colorimeter.Tests;

public class BluetoothTests
{
    /// <summary>
    /// Points the Bluetooth stand-in at a device file with one notification.
    /// </summary>
    internal static void UseStandInDevice(params string[] notifications)
    {
        // A new file on each call: the variable is process-wide and the stub rereads the file on
        // every lookup, so the latest call decides which device exists.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        File.WriteAllLines(path, new[] { "Test colorimeter" }.Concat(notifications));
        Environment.SetEnvironmentVariable("JALNEREL_BLE_DEVICE", path);
    }

    internal static async Task<T> Within<T>(Task<T> task)
    {
        // WhenAny returns whichever task ends first, so this fails when the ten-second delay wins.
        Assert.Same(task, await Task.WhenAny(task, Task.Delay(10000)));
        return await task;
    }

    [Fact]
    public async Task WatcherFindsTheDeviceWhichConnectsAndSendsAReading()
    {
        UseStandInDevice("2C 01 01 02", "F4 01 00 01");
        var watcher = new JalnerelBluetoothLEAdvertisementWatcher();
        var found = new TaskCompletionSource<JalnerelBluetoothLEDevice>();
        watcher.DeviceDiscovered += d => found.TrySetResult(d);

        watcher.StartListening();
        JalnerelBluetoothLEDevice device = await Within(found.Task);
        watcher.StopListening();

        Assert.Equal("Test colorimeter", device.Name);
        Assert.Equal("No colorimeter connected", await new JalnerelBluetoothLEDevice("x", 1, _ => { }).Calibrate());
        Assert.True(await device.Connect());
        var readings = new List<BluetoothColorimeterReading>();
        var second = new TaskCompletionSource<bool>();
        device.ReadingReceived += (s, r) =>
        {
            readings.Add(r);
            if (r.Color == ColorimeterColor.Green)
                second.TrySetResult(true);
        };
        Assert.StartsWith("Successfully connected", await device.TestResults());
        Assert.StartsWith("Successfully connected", await device.TestResults());
        Assert.Equal("Color set complete", await device.SetLEDState(ColorimeterColor.Blue));

        // Notifications arrive one a second in file order, so once the green one is in, the blue
        // one before it (value 0x012C = 300) must already be listed as transmission 30.0.
        await Within(second.Task);
        BluetoothColorimeterReading received = Assert.Single(readings, r => r.Color == ColorimeterColor.Blue);
        Assert.Equal(30.0f, received.Transmission);
        Assert.Equal(ColorimeterReadingType.TRANSMITTANCE, received.Type);
        device.Disconnect();
    }
}
