/*
 * Carries the data for ParallelPort's pin-change and data-byte events; each field is readonly and
 * set once in the constructor.
 */
using System;

namespace SecuritySystem
{
    public class PinStateChangedEventArgs : System.EventArgs
    {
        public readonly ParallelPort.Ports port;

        public readonly ParallelPort.ReadablePins readablePin;

        /// <summary>
        /// The pin's new reading on the polling tick that found the change.
        /// </summary>
        public readonly ParallelPort.Potentials potential;

        public PinStateChangedEventArgs(ParallelPort.Ports port, ParallelPort.ReadablePins readablePin, ParallelPort.Potentials potential)
        {
            this.port = port;

            this.readablePin = readablePin;

            this.potential = potential;
        }
    }

    public class DataByteStateChangedEventArgs : System.EventArgs
    {
        public readonly ParallelPort.Ports port;

        /// <summary>
        /// Holds the data byte from the last Read-mode tick, or 0 if none has run yet, because
        /// status-pin changes reuse it.
        /// </summary>
        public readonly byte value;

        public DataByteStateChangedEventArgs(ParallelPort.Ports port, byte value)
        {
            this.port = port;

            this.value = value;
        }
    }
}
