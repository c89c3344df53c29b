using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ComPort.Tests
{
    /// <summary>
    /// Transfers through COM to the stand-in device, plugged into COM7 by each test.
    /// </summary>
    public class ComTests : IDisposable
    {
        /// <summary>
        /// Implements both listener interfaces and locks itself on every add and read, because
        /// callbacks arrive from transfer threads while the test thread reads.
        /// </summary>
        private class Recorder : ChangeStateListener, UpdateStateListener
        {
            public readonly List<PortState> states = new List<PortState>();
            public readonly List<string> messages = new List<string>();

            public void OnChangeState(PortState state) { lock (this) states.Add(state); }
            public void OnUpdateStateListener(string message) { lock (this) messages.Add(message); }

            public int Count { get { lock (this) return states.Count + messages.Count; } }

            /// <summary>
            /// Checks the condition under the same lock every 50 ms, 400 times, so it gives up
            /// after about 20 seconds and returns false.
            /// </summary>
            public bool WaitFor(Func<Recorder, bool> condition) {
                for (int i = 0; i < 400; i++) {
                    lock (this)
                        if (condition(this)) return true;
                    Thread.Sleep(50);
                }
                return false;
            }
        }

        private readonly COM com = new COM();
        private readonly Recorder recorder = new Recorder();
        private readonly StringWriter console = new StringWriter();
        private readonly TextWriter previousConsole = Console.Out;

        public ComTests() {
            Environment.SetEnvironmentVariable("DEVICE_PORT", "COM7");
            Console.SetOut(console);
            com.setChangeStateListener(recorder);
            com.setUpdateStateListener(recorder);
        }

        public void Dispose() {
            com.Close();
            Console.SetOut(previousConsole);
        }

        private void Start(int count) {
            com.Create(7);
            // Index 0 becomes +79000000000 and index 1 becomes +79000000001: the index is padded
            // to seven digits after +7900.
            com.setPhones(Enumerable.Range(0, count).Select(i => "+7900" + i.ToString("0000000")).ToList());
            com.Open();
        }

        [Fact]
        public void TransferEndsInComplete() {
            Start(3);

            Assert.True(recorder.WaitFor(r => r.states.Contains(PortState.Complete)));
            Assert.Equal(new[] { "COM7: 1 +79000000000", "COM7: 2 +79000000001", "COM7: 3 +79000000002" },
                console.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            Assert.Equal(new[] { "Передаю 1/3 номер", "Передаю 2/3 номер", "Передаю 3/3 номер" },
                recorder.messages.Where(m => m.StartsWith("Передаю")));
            Assert.Equal(100, com.getProgress());
            Assert.True(com.isReady());
        }

        [Fact]
        public void MoreNumbersThanMemoryEndsInOutMemory() {
            // The device holds 100 numbers, so it answers the 101st with E instead of D.
            Start(101);

            Assert.True(recorder.WaitFor(r => r.states.Contains(PortState.OutMemory)));
            Assert.True(com.isReady());
        }

        [Fact]
        public void PortThatCannotOpenEndsInRet() {
            // Closes the error MessageBox from inside its own modal loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, a) => { foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close(); };
            timer.Start();
            com.Create(8);
            com.Open();
            timer.Stop();

            Assert.Equal(PortState.Ret, recorder.states.Last());
            Assert.True(com.isReady());
        }

        [Fact]
        public void CloseDuringTransferEndsInRet() {
            Start(50);
            // Waiting for the fifth number makes Close land in the middle of a transfer.
            Assert.True(recorder.WaitFor(r => r.messages.Contains("Передаю 5/50 номер")));

            com.Close();
            // Counts events after Close; the 300 ms wait then shows that no late state or message
            // arrives.
            int count = recorder.Count;
            Thread.Sleep(300);

            Assert.Equal(PortState.Ret, recorder.states.Last());
            Assert.True(com.isReady());
            Assert.Equal(count, recorder.Count);
        }
    }
}
