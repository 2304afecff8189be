/*
 * Tests ParallelPort on LPT2 with simulated register levels. It covers the guards on opening, read
 * and write modes, pin bits inside the data register, and the polling that raises pin and data
 * byte events when an input level changes. Each test closes the port in finally so that the next
 * test can open it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace SecuritySystem.Tests
{
    public class ParallelPortTests
    {
        [Fact]
        public void PortOpensOnceGuardsItsRegistersAndOpensAgainAfterClose()
        {
            // Levels are set before the port exists; Pin13 and Pin15 below read what address 633
            // holds.
            Ui.Inputs("633 112");
            ParallelPort port = new ParallelPort(ParallelPort.Ports.LPT2);
            ParallelPort other = new ParallelPort(ParallelPort.Ports.LPT2);
            Assert.False(port.RaiseEvents);
            // Any register or pin access before Open throws.
            Assert.Throws<LPTPortNotOpenedException>(() => port.DataRegister);
            Assert.Throws<LPTPortNotOpenedException>(() => port.Pin10);
            port.Open();
            try
            {
                // A second object on the same port cannot open it until the first one closes, as
                // the Open after finally shows.
                Assert.Throws<LPTPortAlreadyInUseException>(() => other.Open());
                port.Mode = ParallelPort.Modes.Read;
                Assert.Equal(ParallelPort.Modes.Read, port.Mode);
                Assert.Throws<InappropriateDataReadWriteModeException>(() => port.DataRegister = 0);

                port.Mode = ParallelPort.Modes.Write;
                port.DataRegister = 255;
                port.Pin03 = ParallelPort.Potentials.Lo;
                port.Pin05 = ParallelPort.Potentials.Lo;
                Assert.Equal(ParallelPort.Potentials.Lo, port.Pin03);
                Assert.Equal(ParallelPort.Potentials.Hi, port.Pin04);
                // 255 is 0b11111111; Pin03 Lo clears bit 1 and Pin05 Lo clears bit 3, which leaves
                // 0b11110101 (245), while Pin04 keeps bit 2 high.
                Assert.Equal(0b11110101, port.DataRegister);
                port.Pin14 = ParallelPort.Potentials.Lo;
                Assert.Equal(ParallelPort.Potentials.Lo, port.Pin14);
                // Writing control pin Pin14 leaves the data direction mode at Write.
                Assert.Equal(ParallelPort.Modes.Write, port.Mode);
                Assert.Equal(ParallelPort.Potentials.Lo, port.Pin15);
                Assert.Equal(ParallelPort.Potentials.Hi, port.Pin13);
            }
            finally
            {
                port.Close();
            }
            other.Open();
            other.Close();
        }

        [Fact]
        public void RaiseEventsReportsAChangedInputPinOfItsOwnPort()
        {
            Ui.Inputs("633 112");
            ParallelPort port = new ParallelPort(ParallelPort.Ports.LPT2);
            port.Open();
            try
            {
                port.Mode = ParallelPort.Modes.Read;
                var changes = new List<PinStateChangedEventArgs>();
                var bytes = new List<byte>();
                // A handler slower than the polling interval: the next ticks wait for it.
                port.PinStateChanged += (s, e) => { lock (changes) changes.Add(e); Thread.Sleep(50); };
                port.DataByteStateChanged += (s, e) => { lock (changes) bytes.Add(e.value); };
                port.RaiseEvents = true;
                // With the levels unchanged, 200 ms of polling must report nothing.
                Thread.Sleep(200);
                lock (changes)
                    Assert.Empty(changes);

                // Only address 632 changes, to 253 (0b11111101), which clears bit 1 (Pin03), so
                // exactly one pin goes Lo; address 633 keeps 112.
                Ui.Inputs("632 253\n633 112");
                Assert.True(SpinWait.SpinUntil(() => { lock (changes) return changes.Count > 0; }, 2000));
                // The pauses let a tick that is in progress finish before events stop and before
                // the lists are read.
                Thread.Sleep(100);
                port.RaiseEvents = false;
                Thread.Sleep(100);
                lock (changes)
                {
                    PinStateChangedEventArgs change = changes.Single();
                    Assert.Equal(ParallelPort.Ports.LPT2, change.port);
                    Assert.Equal(ParallelPort.ReadablePins.Pin03, change.readablePin);
                    Assert.Equal(ParallelPort.Potentials.Lo, change.potential);
                    Assert.Equal(253, bytes.Single());
                }
            }
            finally
            {
                port.Close();
            }
        }
    }
}
