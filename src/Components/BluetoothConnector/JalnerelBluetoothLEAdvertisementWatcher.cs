/*
 * Scans for Bluetooth LE advertisements that carry one fixed service UUID and turns each new
 * advertiser into a JalnerelBluetoothLEDevice. Starting goes through the platform watcher and
 * raises the start event directly, while the stop event is relayed from the watcher's own Stopped
 * event. Each received advertisement is checked against a dictionary keyed by Bluetooth address,
 * and the device's name is looked up asynchronously before the device is recorded and announced.
 * The lock guards that dictionary, because advertisements can arrive on several threads at once.
 */
using System;
using System.Collections.Generic;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.Advertisement;

namespace Jalnerel.Colorimeter.Components.BluetoothConnector
{
    public class JalnerelBluetoothLEAdvertisementWatcher
    {
        public event Action StoppedListening = () => { };
        public event Action StartedListening = () => { };
        public event Action<JalnerelBluetoothLEDevice> DeviceDiscovered = device => { };
        public event Action<string> SendMessage = input => { };
        private readonly BluetoothLEAdvertisementWatcher watcher;
        private readonly System.Threading.Lock threadLock = new();
        /// <summary>
        /// Keyed by the numeric address; an address is added only after its name lookup succeeds.
        /// </summary>
        private readonly Dictionary<ulong, JalnerelBluetoothLEDevice> discoveredDevices = [];

        public JalnerelBluetoothLEAdvertisementWatcher()
        {
            watcher = new BluetoothLEAdvertisementWatcher
            {
                ScanningMode = BluetoothLEScanningMode.Active
            };

            // Active scanning plus this filter means only advertisers listing this service UUID
            // reach the Received handler.
            watcher.AdvertisementFilter.Advertisement.ServiceUuids.Add(Guid.Parse("02401523-815e-4188-cb44-701c1e28e56c"));
            watcher.Received += Watcher_ReceivedAsync;
            watcher.Stopped += Watcher_Stopped;
        }

        public bool Listening
        {
            get => watcher.Status == BluetoothLEAdvertisementWatcherStatus.Started;
        }

        public void StartListening()
        {
            if (!Listening)
            {
                watcher.Start();
                StartedListening();
            }
        }

        /// <summary>
        /// StoppedListening is not raised here; it follows when the watcher reports Stopped.
        /// </summary>
        public void StopListening()
        {
            if (Listening)
            {
                watcher.Stop();
            }
        }

        private void Watcher_Stopped(BluetoothLEAdvertisementWatcher sender, BluetoothLEAdvertisementWatcherStoppedEventArgs args)
        {
            StoppedListening();
        }

        private async void Watcher_ReceivedAsync(BluetoothLEAdvertisementWatcher sender, BluetoothLEAdvertisementReceivedEventArgs args)
        {

            string BluettoothAddress = args.BluetoothAddress.ToString();
            ulong BluetoothAddressValue = args.BluetoothAddress;

            JalnerelBluetoothLEDevice? device = null;

            // This first check only skips addresses already recorded; an address whose lookup is
            // still running is not in the dictionary yet, so repeated advertisements may start
            // parallel lookups.
            using (threadLock.EnterScope())
            {
                if (!discoveredDevices.ContainsKey(args.BluetoothAddress))
                {
                    SendMessage($"New device found: {BluetoothAddressValue} {BluettoothAddress}");
                    device = new JalnerelBluetoothLEDevice(BluettoothAddress, BluetoothAddressValue, SendMessage);
                }
                else
                {
                    return;
                }
            }

            using var deviceData = await BluetoothLEDevice.FromBluetoothAddressAsync(BluetoothAddressValue);
            // An advertiser that can no longer be reached is left out; a later advertisement tries again.
            if (deviceData is null)
                return;
            device.Name = deviceData.DeviceInformation.Name;


            using (threadLock.EnterScope())
            {
                // Checked again because a parallel lookup for the same address may have finished
                // first; this keeps one entry and one DeviceDiscovered per address.
                if (!discoveredDevices.ContainsKey(args.BluetoothAddress))
                {
                    discoveredDevices.Add(BluetoothAddressValue, device);
                    DeviceDiscovered?.Invoke(device);
                }
            }
        }
    }
}
