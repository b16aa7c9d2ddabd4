/*
 * Reads weights from a serial scale and raises ValueChanged when the parsed weight changes; it can
 * also scan COM ports for the scale. Callers set WeightingScaleName, PortName and BaudRate, then
 * call Start. Start opens the port, and incoming text reaches SerialPort_DataReceived either from
 * the port's own event or from a polling thread. AutodetectAsync shares the sp field and blocks
 * Start through the autodetecting flag until it reports a result. Every event can be raised on a
 * background thread.
 */
using System;
using System.Linq;
using System.IO.Ports;
using System.ComponentModel;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.Services
{
    public class WeightingScaleService
    {
        public string WeightingScaleName;
        public string PortName;
        public int BaudRate;

        public const int MaxSerialPorts = 12;

        private SerialPort sp;

        /// <summary>
        /// Text received but not yet parsed; it is cleared on start, after each parsed line, and
        /// when it grows past the read buffer size.
        /// </summary>
        private string data;
        /// <summary>
        /// The last reported weight. It starts at 0, so the first reading above 1 raises
        /// ValueChanged.
        /// </summary>
        private decimal previousValue;

        private bool autodetecting = false;

        private bool starting = false;

        public bool IsStarted
        {
            get
            {
                return sp != null && sp.IsOpen;
            }
        }

        public event AutodetectCompletedEventHandler AutodetectCompleted;
        public event ValueChangedEventHandler ValueChanged;
        public event EventHandler Started;
        public event EventHandler Stopped;

        /// <summary>
        /// Like OnValueChanged, this passes the service itself as sender and ignores the sender
        /// argument.
        /// </summary>
        protected void OnAutodetectCompleted(object sender, WeightingScaleAutodetectArgs e)
        {
            AutodetectCompleted?.Invoke(this, e);
        }

        protected void OnStarted(object sender, EventArgs e)
        {
            Started?.Invoke(sender, e);
        }

        protected void OnStopped(object sender, EventArgs e)
        {
            Stopped?.Invoke(sender, e);
        }

        protected void OnValueChanged(object sender, WeightingScaleArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        public bool Start()
        {
            // Returns false while autodetection holds the port or another Start is in progress.
            if (autodetecting || starting)
                return false;

            starting = true;

            // Closes any port that is already open, which raises Stopped.
            Stop();

            data = "";
            previousValue = 0;

            try
            {
                sp = new SerialPort(PortName, BaudRate, Parity.None, 8, StopBits.One);
                sp.Handshake = Handshake.None;
                sp.DataReceived += SerialPort_DataReceived;
                sp.Open();
                // Mono never raises DataReceived, so there the port is polled instead.
                if (Type.GetType("Mono.Runtime") != null)
                    new System.Threading.Thread(PollSerialPort) { IsBackground = true }.Start(sp);
            }
            catch
            {
                starting = false;
                return false;
            }

            starting = false;

            OnStarted(this, EventArgs.Empty);

            return true;
        }

        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            data += ((SerialPort)sender).ReadExisting();

            // parsovat měření

            if (WeightingScaleName == "TScale QHW")
            {
                // Uses the second-to-last element, which is the last complete line, because the
                // text after the final newline may be partial. Data of A, B and a partial C yields
                // B, and at least two newlines are needed.
                var lines = data.Split(new char[] { '\n' });
                if (lines.Length > 2)
                {
                    var line = lines[lines.Length - 2].Trim();
                    // The weight field ends at index 13, so shorter lines are discarded together
                    // with the buffer.
                    if (line.Length < 14) { data = ""; return; }
                    decimal value;
                    // Characters 6 to 13 hold the number, and a trailing kg multiplies it by 1000,
                    // so 1.25 kg becomes 1250.
                    line.Substring(6, 8).TryParseDecimal(out value);
                    if (line.Substring(line.Length - 2) == "kg")
                        value *= 1000;
                    if (value <= 1)
                        value = 0;
                    if (value != previousValue)
                    {
                        OnValueChanged(this, new WeightingScaleArgs(value, previousValue));
                        previousValue = value;
                    }
                    data = "";
                }
            }

            // For any other scale name nothing is parsed, so this size check is the only thing
            // that empties the buffer.
            if (data.Length > sp.ReadBufferSize) // prevence zahlcení
                data = "";
        }

        private void PollSerialPort(object port)
        {
            var serialPort = (SerialPort)port;
            // The thread keeps its own port reference and exits once that port closes, even after
            // Start has replaced sp. Read errors are ignored and retried after 50 ms.
            while (serialPort.IsOpen)
            {
                try
                {
                    if (serialPort.BytesToRead > 0)
                        SerialPort_DataReceived(serialPort, null);
                }
                catch (Exception) { }
                System.Threading.Thread.Sleep(50);
            }
        }

        public void Stop()
        {
            // Stopped is raised only if a port was open, and sp still holds the closed port.
            if (sp != null && sp.IsOpen)
            {
                sp.Close();
                OnStopped(this, EventArgs.Empty);
            }
        }

        public void Restart()
        {
            Start();
        }

        public void AutodetectAsync(string weightingScaleName)
        {
            // The flag is set before Stop, so Start is refused for the whole scan.
            autodetecting = true;

            Stop();

            Logger.Log("Autodetekce váhy " + weightingScaleName + " zahájena ...");

            var worker = new BackgroundWorker();

            worker.DoWork += (s, e) => {

                if (weightingScaleName == "TScale QHW")
                {
                    // The scan covers up to 12 ports at six rates (600 to 19200, doubling),
                    // waiting 500 ms per try, so a full scan takes at least 36 seconds.
                    for (int port = 1; port <= MaxSerialPorts; port++)
                    {
                        for (int baudrate = 600; baudrate <= 19200; baudrate *= 2)
                        {
                            try
                            {
                                sp = new SerialPort("COM" + port.ToString(), baudrate, Parity.None, 8, StopBits.One);
                                sp.Handshake = Handshake.None;
                                // If a port fails to open, its remaining baud rates are skipped.
                                sp.Open();
                            }
                            catch { break; }

                            Logger.Log(string.Format("\tzkouším COM{0} {1} 8N1 None", port, baudrate));
                        
                            System.Threading.Thread.Sleep(500);

                            var data = sp.ReadExisting();
                            sp.Close();

                            if (data.Contains("ST,") || data.Contains("US,"))
                            {
                                autodetecting = false;

                                Logger.Log("\t-> váha nalezena!");

                                // The result is only reported through the event; PortName and
                                // BaudRate stay unchanged until the handler sets them.
                                OnAutodetectCompleted(this, new WeightingScaleAutodetectArgs(sp.PortName, baudrate));

                                return;
                            }
                        }
                    }
                }

                autodetecting = false;

                Logger.Log("Autodetekce váhy skončila bez úspěchu :-(");

                // Any other scale name skips the scan and reports failure at once.
                OnAutodetectCompleted(this, new WeightingScaleAutodetectArgs());
            };

            worker.RunWorkerAsync();
        }
        
        public delegate void AutodetectCompletedEventHandler(object sender, WeightingScaleAutodetectArgs e);
        public delegate void ValueChangedEventHandler(object sender, WeightingScaleArgs e);
    }
}
