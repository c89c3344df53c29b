// Stand-in for the serial line and the microcontroller on it, built into ComPort only when the
// build is not on Windows (see src/ComPort.csproj): these machines have no such device, and Mono's
// own SerialPort neither opens a pseudo-terminal nor raises DataReceived. It takes the place of
// System.IO.Ports.SerialPort with the members that COM calls, and the device does its real work:
// it answers the first ping 'C' with 'A' and asks for a number with 'D'; each line is one number,
// stored in its memory (a moment's write) and printed with the port name, then it asks for the
// next with 'D', or answers 'E' when its memory is full; on 'F' it answers 'O'.
// The device is plugged into the port named by the environment variable DEVICE_PORT (e.g. COM232).
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    public class SerialPort
    {
        private const int MEMORY_SIZE = 100;
        private const int STORE_TIME = 50;

        private readonly string portName;
        private readonly object sync = new object();
        private readonly Queue<char> toDevice = new Queue<char>();
        private readonly Queue<char> toHost = new Queue<char>();
        private volatile bool open = false;

        public event SerialDataReceivedEventHandler DataReceived;

        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }

        public SerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits) {
            this.portName = portName;
        }

        public void Open() {
            if (portName != Environment.GetEnvironmentVariable("DEVICE_PORT"))
                throw new IOException("Порт " + portName + " не найден");
            open = true;
            new Thread(RunDevice) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Waits for the byte being raised, if any, so that nothing reaches the host after Close.
        /// </summary>
        public void Close() {
            lock (sync) {
                open = false;
                Monitor.PulseAll(sync);
            }
        }

        public void Write(string text) {
            if (!open)
                throw new InvalidOperationException("Specified port is not open");
            lock (toDevice) {
                foreach (char c in text)
                    toDevice.Enqueue(c);
                Monitor.PulseAll(toDevice);
            }
        }

        public void WriteLine(string text) { Write(text + "\n"); }

        public int ReadChar() {
            lock (sync) {
                if (toHost.Count == 0 && !Monitor.Wait(sync, ReadTimeout))
                    throw new TimeoutException();
                return toHost.Dequeue();
            }
        }

        private void RunDevice() {
            List<string> memory = new List<string>();
            StringBuilder line = new StringBuilder();
            bool answered = false;

            while (open) {
                char c;
                lock (toDevice) {
                    if (toDevice.Count == 0) {
                        Monitor.Wait(toDevice, 100);
                        continue;
                    }
                    c = toDevice.Dequeue();
                }

                if (c == 'C') {
                    if (!answered) {
                        answered = true;
                        Send('A');
                        Send('D');
                    }
                } else if (c == 'F') {
                    Send('O');
                } else if (c == '\n') {
                    Thread.Sleep(STORE_TIME);
                    if (memory.Count >= MEMORY_SIZE) {
                        Send('E');
                    } else {
                        memory.Add(line.ToString());
                        Console.WriteLine(portName + ": " + memory.Count + " " + line);
                        Send('D');
                    }
                    line.Clear();
                } else if (c != '\r') {
                    line.Append(c);
                }
            }
        }

        /// <summary>
        /// One byte, one DataReceived, raised while the port is open. SerialDataReceivedEventArgs
        /// has no public constructor, and COM does not read it.
        /// </summary>
        private void Send(char c) {
            lock (sync) {
                if (!open) return;
                toHost.Enqueue(c);
                if (DataReceived != null)
                    DataReceived(this, null);
            }
        }
    }
}
