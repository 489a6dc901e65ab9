/*
 * Scans serial ports in a background loop, keeps those that send data, and raises events for
 * colorimeter lines and for connects and disconnects. The constructor starts Process without
 * awaiting it. Each pass opens every port and keeps one only if bytes are waiting after two
 * seconds, then polls every half second and drops ports silent for more than five seconds.
 * oPort_DataReceived refreshes a kept port and marks it a colorimeter, and the delay helper raises
 * Connected or Disconnected when that marking changes. Dispose cancels the loop and closes the
 * kept ports.
 */
using D = System.Diagnostics.Debug;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Jalnerel.Colorimeter.Components.ColorimeterSupport;

namespace Jalnerel.Colorimeter.Components.UsbConnector
{
	public class ColorimeterConnector : IDisposable
	{
		private readonly CancellationTokenSource cts;
		private bool connected;

		public ColorimeterReading? Reading { get; set; }

		public event EventHandler<ColorimeterReading>? ReadingReceived;

		public event EventHandler<ColorimeterReading>? Connected;

		public event EventHandler<ColorimeterReading>? Disconnected;

		public event EventHandler<string>? SendMessage;

		private readonly Dictionary<string, ColorimeterPort> _myPorts = new();

		public ColorimeterConnector()
		{
			cts = new CancellationTokenSource();
			_ = Process(cts.Token);
		}

		private async Task Process(CancellationToken ct)
		{
			// Every wait goes through this helper, so connection changes are checked at each
			// pause, and both events pass a null reading. A cancelled token makes Task.Delay
			// throw, which ends Process.
			Func<int, CancellationToken, Task> delay = async (int milliseconds, CancellationToken token) =>
			{
				// check for disconnect
				if (connected)
				{
					// A disconnect is when no kept port is marked as a colorimeter any more.
					if (_myPorts.Count == 0 || !_myPorts.Any(p => p.Value.IsColorimeter))
					{
						connected = false;
						Disconnected?.Invoke(this, null);
					}
				}
				else if (_myPorts.Count > 0 && _myPorts.Any(p => p.Value.IsColorimeter))
				{
					connected = true;
					Connected?.Invoke(this, null);
				}

				await Task.Delay(milliseconds, token);
			};

			while (!ct.IsCancellationRequested)
			{
				string[] myPortNames = SerialPort.GetPortNames();
				SerialPort? oPort = null;
				foreach (string port in myPortNames)
				{
					oPort = new SerialPort(port);
					try
					{
						SendMessage?.Invoke(this, "Connecting to port: " + oPort.PortName);
						// Open it - SerialPort doesn't have a timeout so do the checks in a task
						var opened = await Task.Run(() =>
						{
							try
							{
								oPort.Open();
								return true;
							}
							catch
							{
								return false;
							}
						});

						if (opened)
						{
							D.Write("Opened port: " + oPort.PortName);
							SendMessage?.Invoke(this, "Opened port: " + oPort.PortName);
							await delay(2000, ct);
							// A port with nothing waiting after two seconds is closed and not
							// kept.
							if (oPort.BytesToRead > 0)
							{
								oPort.DataReceived += oPort_DataReceived;
								lock (_myPorts)
									_myPorts.Add(port, new ColorimeterPort(oPort));
							}
							else
								oPort.Close();
						}
					}
					catch
					{
						oPort.Dispose();
					}
				}

				await delay(2000, ct);

				// No rescan happens while any port is kept; scanning resumes only once every port
				// has been dropped.
				while (_myPorts.Count > 0 && !ct.IsCancellationRequested)
				{
					var deleteList = new ArrayList();
					foreach (string port in _myPorts.Keys)
					{
						try
						{
							// A port starts with its creation time, so one that sends no matching
							// line is dropped about five seconds after it was kept.
							if (_myPorts[port].LastReceivedData.AddSeconds(5) < DateTime.Now)
							{
								D.Write("Port " + port + " not responding");
								_myPorts[port].Port.DataReceived -= oPort_DataReceived;
								_myPorts[port].Port.Close();
								deleteList.Add(port);
							}
						}
						catch
						{
							deleteList.Add(port);
						}
					}

					lock (_myPorts)
						foreach (string x in deleteList)
							_myPorts.Remove(x);
					await delay(500, ct);
				}

				Reading = null;
				await delay(2000, ct);
			}
		}

		private void oPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			// Accepts lines such as TR1234 or AB12345: an A or T, a channel letter, then four or
			// five digits.
			Regex matchAnyReading = new Regex("^[AT][RGB][0-9]{4,5}$");
			if (sender is null || sender is not SerialPort sp || !sp.IsOpen)
				return;

			// Runs on the serial port's event thread, so handlers of ReadingReceived and
			// SendMessage are called off the UI thread.
			// A failed read, such as one cut off when the scan loop closes the port, ends the
			// handler.
			string lineIn;
			try
			{
				lineIn = sp.ReadLine().Trim();
			}
			catch
			{
				return;
			}

			D.Write("Line in: " + lineIn);
			SendMessage?.Invoke(this, $"Got some data: {lineIn}");
			// Other lines are reported through SendMessage but neither refresh the port nor raise
			// ReadingReceived.
			if (lineIn == "cal" || matchAnyReading.IsMatch(lineIn))
			{
				// The scan loop adds and removes ports on another thread.
				lock (_myPorts)
				{
					if (_myPorts.TryGetValue(sp.PortName, out ColorimeterPort? kept))
					{
						kept.LastReceivedData = DateTime.Now;
						kept.IsColorimeter = true;
					}
				}

				Reading = new ColorimeterReading(lineIn);
				ReadingReceived?.Invoke(this, Reading);
			}
		}
	
		/// <summary>
		/// Cancelling ends the loop at its next wait or loop check.
		/// </summary>
		public void Dispose()
		{
			cts.Cancel();
			lock (_myPorts)
				foreach (ColorimeterPort kept in _myPorts.Values)
					kept.Port.Close();
			GC.SuppressFinalize(this);
		}
	}

	public class ColorimeterPort
	{
		public SerialPort Port { get; private set; }
		public DateTime LastReceivedData { get; set; }
		public bool IsColorimeter { get; set; }

		/// <summary>
		/// Starting LastReceivedData at the creation time gives a new port five seconds to send a
		/// matching line.
		/// </summary>
		public ColorimeterPort(SerialPort port)
		{
			Port = port;
			LastReceivedData = DateTime.Now;
		}
		
	}
}
