/*
 * Pairs a connected Bluetooth LE device with the GATT services found on it and each service's
 * characteristics, so one lookup searches them all.
 */
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;

namespace Jalnerel.Colorimeter.Components.BluetoothConnector;

/// <summary>
/// A connected Bluetooth colorimeter with the services and characteristics found on it.
/// </summary>
public class Colorimeter(BluetoothLEDevice device, List<GattDeviceServiceWithCharacteristics> services)
{
    public BluetoothLEDevice Device { get; } = device;
    public List<GattDeviceServiceWithCharacteristics> Services { get; } = services;

    /// <summary>
    /// The first match in service order wins, and null comes back when none matches; uuid is parsed
    /// once per characteristic checked, so a malformed string throws as soon as any characteristic
    /// is compared.
    /// </summary>
    public GattCharacteristic? GetCharacteristic(string uuid)
        => Services.SelectMany(s => s.Characteristics).FirstOrDefault(c => c.Uuid == Guid.Parse(uuid));
}

public class GattDeviceServiceWithCharacteristics(GattDeviceService service, List<GattCharacteristic> characteristics)
{
    public GattDeviceService Service { get; } = service;
    public List<GattCharacteristic> Characteristics { get; } = characteristics;
}
