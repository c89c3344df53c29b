/*
 * Sends a phone list to a device over a serial port, using a protocol of single-character
 * commands. Create builds a 9600-baud, 8N1 port and records a start time. Open then pings with 'C'
 * until the DataReceived handler sees 'A' and switches State to Wait, or until the time limit
 * closes the port. In Wait, each 'D' from the device gets the next number, 'R' repeats the last
 * one, and 'O' or 'E' ends the transfer. Every State change and status message goes out through
 * the two registered listeners, and position drives the reported progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;

namespace ComPort
{
    public class COM
    {
        /// <summary>
        /// Ten seconds. This is both the read timeout and the limit on how long Open keeps pinging,
        /// counted from Create.
        /// </summary>
        private const int MAX_TIMEOUT_WAIT = 10000;
        private const int TIMEOUT = 500;

        /// <summary>
        /// The gap between pings. With the ten-second limit, Open writes about ten pings before it
        /// gives up.
        /// </summary>
        private const int PING_SLEEP = 1100;
        private const int SLEEP = 500;

        /// <summary>
        /// PING_BYTE and END_BYTE are written to the device. The other characters are only compared
        /// against what the device sends.
        /// </summary>
        private const char PING_BYTE = 'C';
        private const char ANSWER_BYTE = 'A';
        private const char DATA_BYTE = 'D';
        private const char END_BYTE = 'F';
        private const char END_PROTOCOL = 'O';
        private const char OUT_MEMORY = 'E';
        private const char REPEAT = 'R';

        /// <summary>
        /// Set by Create, so the ping limit in Open also counts any time spent between Create and
        /// Open.
        /// </summary>
        private int startTimeStamp;

        SerialPort port = null;
        PortState state = PortState.Ping;

        private ChangeStateListener changeStateListener = null;
        private UpdateStateListener updateStateListener = null;

        private bool ready = true;

        private List<string> phones = null;
        /// <summary>
        /// Index of the last number sent, kept so a repeat request can resend it.
        /// </summary>
        private int prevPosition = -1;
        /// <summary>
        /// It is -1 until the device answers the ping. After that it is the index of the next
        /// number to send, and it reaches phones.Count after the last one.
        /// </summary>
        private int position = -1;

        public COM() { }

        public int getPosition() { return position; }

        /// <summary>
        /// Percentage of numbers sent. For example, 4 phones with position 3 give 100/4*3 = 75.
        /// Before the device is recognised it returns 0.
        /// </summary>
        public int getProgress() {
            if (position != -1) {
                return (int)(100.0f / phones.Count * position);
            }
            return 0;
        }

        public bool isReady() { return ready; }

        /// <summary>
        /// Any earlier port is closed and replaced, and errors from that close are ignored. Calling
        /// Create twice before Open therefore keeps only the newest port.
        /// </summary>
        public void Create(int portNumber) {
            ready = true;

            try { if (port != null) port.Close(); } catch(Exception e){}

            port = new SerialPort("COM" + portNumber, 9600, Parity.None, 8, StopBits.One);
            port.DataReceived += new SerialDataReceivedEventHandler(DataReceived);
            port.ReadTimeout = MAX_TIMEOUT_WAIT;
            port.WriteTimeout = TIMEOUT;

            startTimeStamp = Environment.TickCount;
        }

        /// <summary>
        /// Resetting position to -1 keeps the progress at 0 for the new list until the device
        /// answers again.
        /// </summary>
        public void setPhones(List<string> phones) { this.phones = phones; position = -1; }

        public List<string> getPhones() { return phones; }

        public PortState State {
            get { return state; }
            // Every assignment is forwarded to the change listener, even one to the same value and
            // those made inside DataReceived.
            set {
                state = value;

                if (changeStateListener != null)
                    changeStateListener.OnChangeState(value);
            }
        }

        public void setChangeStateListener(ChangeStateListener changeStateListener) {
            this.changeStateListener = changeStateListener;
        }

        public void setUpdateStateListener(UpdateStateListener updateStateListener) {
            this.updateStateListener = updateStateListener;
        }

        private void setUpdateState(string message) {
            if(updateStateListener != null)
                updateStateListener.OnUpdateStateListener(message);
        }

        /// <summary>
        /// Does not return until pinging ends, either because DataReceived moves State away from
        /// Ping or because the time limit passes. Each open failure shows a message and calls
        /// Close, which resets ready and State.
        /// </summary>
        public void Open() {
            if (port == null) return;

            // Stays false until the transfer ends, and while false validate keeps the start button
            // disabled.
            ready = false;
            try {
                port.Open();
            } catch (InvalidOperationException e) {
                MessageBox.Show("Указанный порт уже открыт", "Исключение", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            } catch (ArgumentOutOfRangeException e) {
                MessageBox.Show("Одно или несколько свойств экземпляра недопустимы", "Исключение", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            } catch (System.IO.IOException e) {
                MessageBox.Show("Порт находится в недействительном состоянии\n – или – \nПопытка задать состояние базового порта завершилась неудачей", "Исключение", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            } catch (UnauthorizedAccessException e) {
                MessageBox.Show("Отказ в доступе к порту", "Исключение", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            port.WriteTimeout = 366;
            setUpdateState("Ожидание устройства...");

            State = PortState.Ping;
            // Only DataReceived changes State here, when the answer byte arrives, and that is what
            // ends this loop.
            while (State.Equals(PortState.Ping)) {
                // TickCount is in milliseconds, so the port is closed once 10000 ms have passed
                // since Create; State then becomes Ret.
                if (Environment.TickCount - startTimeStamp >= MAX_TIMEOUT_WAIT) {
                    Close();
                    return;
                }
                port.Write("" + PING_BYTE);
                Thread.Sleep(PING_SLEEP);
            }
        }
        
        /// <summary>
        /// Nulling port makes Open return at once until Create runs again. Setting ready back to
        /// true and State to Ret lets the listener show the idle text.
        /// </summary>
        public void Close() {
            if (port != null)
                port.Close();
            port = null;

            ready = true;
            State = PortState.Ret;
        }

        /// <summary>
        /// Reads one command character per event and acts on it according to the current State. Any
        /// state other than Ping or Wait only produces a status message.
        /// </summary>
        public void DataReceived(object sender, SerialDataReceivedEventArgs e) {
            switch (State) {
                case PortState.Ping:
                    char received = (char)port.ReadChar();

                    // Any other character during Ping is consumed and ignored, so pinging
                    // continues.
                    if (received == ANSWER_BYTE) {
                        State = PortState.Wait;
                        setUpdateState("Устройство опознано");
                        // Starting at 0 makes the first 'D' send phones[0].
                        position = 0;
                    }
                    break;
                case PortState.Wait: {
                        int command = port.ReadChar();

                        switch ((char)command) {
                            case DATA_BYTE:
                                // For example, with three phones the first three 'D' requests send
                                // indexes 0, 1 and 2. The fourth finds position at 3 and sends
                                // END_BYTE instead.
                                if (position >= phones.Count) {
                                    setUpdateState("Закрываю процесс передачи...");
                                    port.Write("" + END_BYTE);
                                } else {
                                    setUpdateState("Передаю " + (position + 1) + "/" + phones.Count + " номер");
                                    prevPosition = position;

                                    // WriteLine adds the port's line terminator after each number.
                                    port.WriteLine(phones[position]);
                                    position++;
                                }
                                break;
                            case REPEAT:
                                setUpdateState("Повторная передача " + (prevPosition + 1) + "/" + phones.Count + " номера...");
                                // Resends the previous number without moving position.
                                port.WriteLine(phones[prevPosition]);
                                break;
                            case END_PROTOCOL:
                                setUpdateState("Завершаю протокол передачи");
                                // Closes the port but leaves the field set, so the next transfer
                                // needs Create before Open.
                                port.Close();
                                ready = true;
                                State = PortState.Complete;
                                break;
                            case OUT_MEMORY:
                                setUpdateState("Память устройства переполнена");
                                // The port stays open here; only ready and State change.
                                ready = true;
                                State = PortState.OutMemory;
                                break;
                                
                            default:
                                setUpdateState("Устройство шлёт неопознанную команду или данные");
                                break;
                        }
                    }
                    break;
                default:
                    setUpdateState("Пришёл незапланированный ответ от устройства");
                    break;
            }
        }
    }
}
