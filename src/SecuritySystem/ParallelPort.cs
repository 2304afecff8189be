using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;




namespace SecuritySystem
{
    /// <summary>
    /// Encapsulates a parallel port.
    /// </summary>
    public class ParallelPort
    {
        /// <summary>
        /// Possible potentials for each parallel port pin.
        /// </summary>
        public enum Potentials
        {
            Hi                 /* not low ot lo */,
            Lo
        }

        /// <summary>
        /// Possible modes (Read; Write) of each parallel port.
        /// </summary>
        public enum Modes
        {
            Read,
            Write
        }

        /// <summary>
        /// Possible readable parallel port pins.
        /// </summary>
        public enum ReadablePins
        {
            Pin02,
            Pin03,
            Pin04,
            Pin05,
            Pin06,
            Pin07,
            Pin08,
            Pin09,
            Pin10,
            Pin11,
            Pin12,            
            Pin13,
            Pin15,
        }

        /// <summary>
        /// Physical addresses of each possible port in hex.
        /// </summary>
        public enum Ports
        {
            /// <summary>
            /// The status register is at the base address plus 1 and the control register at the
            /// base address plus 2.
            /// </summary>
            LPT1 = 888, /* decimal value of 0x378 */
            LPT2 = 632  /* decimal value of 0x278 */
        }

        /// <summary>
        /// The I/O routines are resolved from scio.dll at the first call. The constructor writes
        /// that file into the system directory beforehand when it is absent.
        /// </summary>
        [DllImport("scio.dll")]
        private static extern short Inp32(short portAddress); /* portAddress - 2 bytes unsigned integer */

        [DllImport("scio.dll")]
        private static extern void Out32(short portAddress, short value);   /* portAddress - 2 bytes unsigned integer */
                                                                             /* value - 2 bytes unsigned integer */


        /// <summary>
        /// A simulation of Win32 Boolean, except being system wide.
        /// </summary>
        class SystemWideBoolean
        {
            /// <summary>
            /// The semaphore count is the stored value: initialCount means true, initialCount - 1
            /// means false. Any other count reads as false.
            /// </summary>
            private const int initialCount = 5;     /* <4 or >5 is interpreted as false */
            private const int maximumCount = initialCount + 5;
            System.Threading.Mutex mutex;
            System.Threading.Semaphore semaphore;

            public bool Value
            {
                get
                {
                    bool ret = false;

                    // The named mutex keeps other processes from moving the semaphore count
                    // between this WaitOne and the matching Release.
                    mutex.WaitOne();          /* thread is suspended until mutex object becomes available */

                    // The count is only observable through Release, which returns the count before
                    // releasing. Taking one slot first and then releasing it leaves the count
                    // unchanged and yields the current value.
                    semaphore.WaitOne();      /* proceed with changing semphore count, as described above */
                    switch (semaphore.Release())
                    {
                        case initialCount - 1: ret = false; break;
                        case initialCount: ret = true; break;
                    }
                    
                    mutex.ReleaseMutex();

                    return ret;
                }

                set
                {
                    mutex.WaitOne();

                    semaphore.WaitOne();        /* proceed with changing semphore count, as described above */
                    // Each branch uses the same take-then-release probe and then moves the count
                    // by at most one. Repeated sets of the same value therefore leave the count
                    // where it is.
                    if (value == true)
                    {
                        // Release returned initialCount - 1, so the stored value was false. One
                        // more Release raises the count to initialCount, which reads as true.
                        if (semaphore.Release() == initialCount - 1)    /* semphore count may be incremented */
                        {
                            semaphore.Release();
                        }
                    }
                    else
                    {
                        // Release returned initialCount, so the stored value was true. One WaitOne
                        // lowers the count to initialCount - 1, which reads as false.
                        if (semaphore.Release() == initialCount)    /* semaphore count may be decremented */
                        {
                            semaphore.WaitOne();
                        }
                    }

                    mutex.ReleaseMutex();
                }
            }

            /// <summary>
            /// Two objects built with the same name in any process share one mutex and one
            /// semaphore. The semaphore's initial count of 5 applies only when it is first created,
            /// so a fresh name starts as true.
            /// </summary>
            public SystemWideBoolean(string systemWideBooleanName)
            {
                // The mutex is created unowned, so building the object never blocks.
                mutex = new System.Threading.Mutex(false, systemWideBooleanName + "Mutex");
                semaphore = new System.Threading.Semaphore(initialCount, maximumCount, systemWideBooleanName + "Semaphore");
            }
        }


        /// <summary>
        /// Delegates whenever a pin has been changed.
        /// </summary>
        public delegate void PinStateChangedHandler(object sender, PinStateChangedEventArgs e);

        /// <summary>
        /// Delegates whenever the data byte has been changed.
        /// </summary>
        public delegate void DataByteStateChangedHandler(object sender, DataByteStateChangedEventArgs e);


        private event PinStateChangedHandler pinStateChanged    /* a private variable referencing an event that will be raised later */;
        private event DataByteStateChangedHandler dataByteStateChanged    /* a private variable referencing an event that will be raised later */;



        private Ports port;
        private bool isOpened;
        private SystemWideBoolean lptIsInUse;

        /// <summary>
        /// Polls every 10 ms by default. The timer is started with Enabled false, so no polling
        /// happens until RaiseEvents is set to true.
        /// </summary>
        private System.Timers.Timer raiseEventsTimer = new System.Timers.Timer(10);
        /// <summary>
        /// Both arrays are indexed by the ReadablePins ordinal, 0 for Pin02 to 12 for Pin15. The
        /// length 13 must match the number of ReadablePins members.
        /// </summary>
        private Potentials[] previousPotentials = new Potentials[13];
        private Potentials[] currentPotentials = new Potentials[13];

        /// <summary>
        /// Holds the last data byte read in Read mode. Events for status pins report this value,
        /// which may be stale or zero.
        /// </summary>
        private byte currentDataByte;




        /// <summary>
        /// PinStateChanged event is raised when a parallel poort pin is chanted.
        /// </summary>
        public event PinStateChangedHandler PinStateChanged
        {
            // Synchronized locks on the instance, so subscribing and unsubscribing are serialized
            // with each other and with the timer handler that raises the events.
            [MethodImpl(MethodImplOptions.Synchronized)]  /* make the event "thread safe" */
            add
            {
                pinStateChanged += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                pinStateChanged -= value;
            }
        }

        /// <summary>
        /// DataByteStateChanged event is raised when the data byte (of pins: Pin02-09) is chanted.
        /// </summary>
        public event DataByteStateChangedHandler DataByteStateChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]  /* make the event "thread safe" */
            add
            {
                dataByteStateChanged += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dataByteStateChanged -= value;
            }
        }

        public Ports Port
        {
            get
            {
                return port;
            }
        }



        /// <summary>
        /// The constructor does not open the port, and polling stays off until RaiseEvents is set.
        /// Every register access throws LPTPortNotOpenedException until Open succeeds.
        /// </summary>
        public ParallelPort(Ports port)
        {
            this.port = port;

            // The name depends only on the port, so every instance and every process using the
            // same LPT shares one in-use flag, which Open and Close both use.
            switch (port)
            {
                case Ports.LPT1: lptIsInUse = new SystemWideBoolean("GaltaRexLPT1"); break;
                case Ports.LPT2: lptIsInUse = new SystemWideBoolean("GaltaRexLPT2"); break;
            }

            CreateTheDriverFileIfTheFileDoesNotExist();

            // Elapsed fires on a thread-pool thread, so handlers run off the UI thread. A tick that
            // outlasts the interval holds up the next one, since ticks lock on the instance.
            raiseEventsTimer.Elapsed += new System.Timers.ElapsedEventHandler(raiseEventsTimer_Elapsed);

            raiseEventsTimer.Start();
            raiseEventsTimer.Enabled = false;
        }

        

        private void CreateTheDriverFileIfTheFileDoesNotExist()
        {
            // The file is written only when it is missing; an existing scio.dll is never replaced.
            // Writing to the system directory needs administrator rights, and failures propagate
            // from the constructor.
            if (File.Exists(Environment.SystemDirectory + "\\scio.dll") == false)
            {
                FileStream fileStream = new FileStream(Environment.SystemDirectory + "\\scio.dll", FileMode.Create);
                BinaryWriter driverFileStream = new BinaryWriter(fileStream);
                byte[] bytes = Properties.Resources.scio;
                driverFileStream.Write(bytes);

                driverFileStream.Close();
                fileStream.Close();
            }
        }
        
        public bool IsOpened
        {
            get
            {
                return isOpened;
            }
        }

        /// <summary>
        /// Opens the communication with a parallel port if it is closed.
        /// </summary>
        public void Open()
        {
            // The flag starts as true when first created, so the first Open of a port succeeds.
            // After that it reads false while the port is held.
            if (lptIsInUse.Value == false)
            {
                // The assignment stores true into the flag, which lowers the semaphore count and
                // marks the port as taken for every process.
                lptIsInUse.Value = isOpened = true;

                if (RaiseEvents == true)
                {
                    InitializeCurrentPotentials();
                }
            }
            else
            {
                // Thrown also when this same instance already has the port open, since the flag
                // does not record which holder set it.
                throw new LPTPortAlreadyInUseException();
            }
        }
        
        /// <summary>
        /// Closes the communication with a parallel port if it is open.
        /// </summary>
        public void Close()
        {
            // Only an instance that opened the port releases it. Closing an unopened instance
            // leaves another holder's claim untouched.
            if (isOpened == true)
            {
                // Storing false releases the flag for other processes. The value stored is the
                // opposite of what Open stored, because of how the flag's initial state is
                // defined.
                lptIsInUse.Value = isOpened = false;
            }
        }



        /// <summary>
        /// Seeds the readings that the next tick compares against when polling starts or the mode
        /// changes. Pins 2 to 9 are read only in Read mode, because in Write mode the data register
        /// reflects the written byte rather than inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void InitializeCurrentPotentials()
        {
            if (Mode == Modes.Read)
            {
                currentPotentials[(int)ReadablePins.Pin02] = Pin02;
                currentPotentials[(int)ReadablePins.Pin03] = Pin03;
                currentPotentials[(int)ReadablePins.Pin04] = Pin04;
                currentPotentials[(int)ReadablePins.Pin05] = Pin05;
                currentPotentials[(int)ReadablePins.Pin06] = Pin06;
                currentPotentials[(int)ReadablePins.Pin07] = Pin07;
                currentPotentials[(int)ReadablePins.Pin08] = Pin08;
                currentPotentials[(int)ReadablePins.Pin09] = Pin09;
            }

            currentPotentials[(int)ReadablePins.Pin10] = Pin10;
            currentPotentials[(int)ReadablePins.Pin11] = Pin11;
            currentPotentials[(int)ReadablePins.Pin12] = Pin12;
            currentPotentials[(int)ReadablePins.Pin13] = Pin13;
            currentPotentials[(int)ReadablePins.Pin15] = Pin15;
            currentPotentials.CopyTo(previousPotentials, 0);
        }
        
        /// <summary>
        /// Gets/sets the potentials associated with the data pins (2-9)
        /// Data pins defined by the Intergraf parallel port specifications (unit defined as decimal
        /// value of the byte being held by the data register).
        /// </summary>
        public byte DataRegister
        {
            get
            {
                if (isOpened == true)
                {
                    /* prepare data register to be cleared on only pins associated with it. For details on why special writing of previously read data register is needed,
                     * 
                     * refer to page 305 of http://books.google.co.kr/books?id=ZsmF3VQB_JwC&pg=PA301&lpg=PA301&dq=can+read+the+data+bits+back+without+altering+the+values&source=bl&ots=SySeaGItFO&sig=RjUUCgKFZ2JL20210c8EwPveDuU&hl=ko&ei=gsJATIGlKo3RcOD-uaQI&sa=X&oi=book_result&ct=result&resnum=1&sqi=2&ved=0CBkQ6AEwAA#v=onepage&q=can%20read%20the%20data%20bits%20back%20without%20altering%20the%20values&f=false
                     */
                    // Only in Read mode: in Write mode the register holds the written pins.
                    if (Mode == Modes.Read)
                        Out32((short)port, 255);
                    // Reading requires the port to be open; a closed port throws instead of
                    // returning a stale byte.
                    return (byte)Inp32((short)port);
                }
                else
                {
                    throw new LPTPortNotOpenedException();
                }
            }

            set
            {
                if (isOpened)
                {   
                    if (Mode == Modes.Write)
                    {
                        // In Write mode each Pin02 to Pin09 setter does read, modify and write
                        // through this property. The getter reads the byte last written, so the
                        // other data bits keep their values when the masked value is written back.
                        Out32((short)port, value);
                    }
                    else
                    {
                        throw new InappropriateDataReadWriteModeException();
                    }

                }
                else
                {
                    throw new LPTPortNotOpenedException();
                }
            }
        }
        
        private byte StatusRegister
        {
            get
            {
                if (isOpened)
                {
                    // Bit 7 of the status register is inverted by hardware. XOR with 128 makes
                    // every bit read 1 for a high pin. For example, a raw 0x78 becomes 0xF8.
                    return (byte)(Inp32((short)(port + 1)) ^ 128);
                }
                else
                {
                    throw new LPTPortNotOpenedException();
                }
            }
        }
        
        private byte ControlRegister
        {
            get
            {
                if (isOpened)
                {
                    // Bits 0, 1 and 3 of the control register are inverted by hardware. XOR with
                    // 0b1011 undoes this on read and reapplies it on write, so callers always see
                    // 1 for high. For example, a raw 0x0B reads back as 0x00.
                    return (byte)(Inp32((short)(port + 2)) ^ 0b1011);
                }
                else
                {
                    throw new LPTPortNotOpenedException();
                }
            }

            set
            {
                if (isOpened)
                {
                    Out32((short)(port + 2), (byte)(value ^ 0b1011));
                }
                else
                {
                    throw new LPTPortNotOpenedException();
                }
            }
        }


        /// <summary>
        /// Gets/sets the potential associated with the Pin01 of a parallel port.
        /// </summary>
        public Potentials Pin01
        {
            get
            {
                // The Pin01, Pin14, Pin16 and Pin17 setters read the control register, change one
                // bit, and write back. Bit 5 (the data direction) is carried along unchanged.
                if ((ControlRegister & 0b00000001) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }

            set
            {
                if (value == Potentials.Lo)
                {
                    ControlRegister &= 0b11111110;
                }
                else
                {
                    ControlRegister |= 0b00000001;
                }
            }
        }

        /// <summary>
        /// Gets/sets the potential associated with the Pin02 of a parallel port.
        /// </summary>
        public Potentials Pin02
        {
            get
            {
                if ((DataRegister & 0b00000001) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }

            set
            {
                if (value == Potentials.Lo)
                {
                    DataRegister &= 0b11111110;
                }
                else
                {
                    DataRegister |= 0b00000001;
                }
            }
        }

        /// <summary>
        /// Gets/sets the potential associated with the Pin03 of a parallel port.
        /// </summary>
        public Potentials Pin03
        {
            get
            {
                if ((DataRegister & 0b00000010) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }

            set
            {
                if (value == Potentials.Lo)
                {
                    DataRegister &= 0b11111101;
                }
                else
                {
                    DataRegister |= 0b00000010;
                }
            }
        }

        /// <summary>
        /// Gets/sets the potential associated with the Pin04 of a parallel port.
        /// </summary>
        public Potentials Pin04
        {
            get
            {
                if ((DataRegister & 0b00000100) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }

            set
            {
                if (value == Potentials.Lo)
                {
                    DataRegister &= 0b11111011;
                }
                else
                {
                    DataRegister |= 0b00000100;
                }
            }
        }

        /// <summary>
        /// Gets/sets the potential associated with the Pin05 of a parallel port.
        /// </summary>
        public Potentials Pin05
        {
            get
            {
                if ((DataRegister & 0b00001000) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }

            set
            {
                if (value == Potentials.Lo)
                {
                    DataRegister &= 0b11110111;
                }
                else
                {
                    DataRegister |= 0b00001000;
                }
            }
        }

        /// <summary>
        /// Gets/sets the potential associated with the Pin06 of a parallel port.
        /// </summary>
        public Potentials Pin06
        {
            get
            {
                if ((DataRegister & 0b00010000) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }

            set
            {
                if (value == Potentials.Lo)
                {
                    DataRegister &= 0b11101111;
                }
                else
                {
                    DataRegister |= 0b00010000;
                }
            }
        }

        /// <summary>
        /// Gets/sets the potential associated with the Pin07 of a parallel port.
        /// </summary>
        public Potentials Pin07
        {
            get
            {
                if ((DataRegister & 0b00100000) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }

            set
            {
                if (value == Potentials.Lo)
                {
                    DataRegister &= 0b11011111;
                }
                else
                {
                    DataRegister |= 0b00100000;
                }
            }
        }

        /// <summary>
        /// Gets/sets the potential associated with the Pin08 of a parallel port.
        /// </summary>
        public Potentials Pin08
        {
            get
            {
                if ((DataRegister & 0b01000000) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }

            set
            {
                if (value == Potentials.Lo)
                {
                    DataRegister &= 0b10111111;
                }
                else
                {
                    DataRegister |= 0b01000000;
                }
            }
        }

        /// <summary>
        /// Gets/sets the potential associated with the Pin09 of a parallel port.
        /// </summary>
        public Potentials Pin09
        {
            get
            {
                if ((DataRegister & 0b10000000) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }

            set
            {
                if (value == Potentials.Lo)
                {
                    DataRegister &= 0b01111111;
                }
                else
                {
                    DataRegister |= 0b10000000;
                }
            }
        }

        /// <summary>
        /// Gets the potential associated with the Pin10 of a parallel port.
        /// </summary>
        public Potentials Pin10
        {
            get
            {
                if ((StatusRegister & 0b01000000) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }
        }

        /// <summary>
        /// Gets the potential associated with the Pin11 of a parallel port.
        /// </summary>
        public Potentials Pin11
        {
            get
            {
                if ((StatusRegister & 0b10000000) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }
        }

        /// <summary>
        /// Gets the potential associated with the Pin12 of a parallel port.
        /// </summary>
        public Potentials Pin12
        {
            get
            {
                if ((StatusRegister & 0b00100000) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }
        }

        /// <summary>
        /// Gets the potential associated with the Pin13 of a parallel port.
        /// </summary>
        public Potentials Pin13
        {
            get
            {
                if ((StatusRegister & 0b00010000) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }
        }

        /// <summary>
        /// Gets/sets the potential associated with the Pin14 of a parallel port.
        /// </summary>
        public Potentials Pin14
        {
            get
            {
                if ((ControlRegister & 0b00000010) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }

            set
            {
                if (value == Potentials.Lo)
                {
                    ControlRegister &= 0b11111101;
                }
                else
                {
                    ControlRegister |= 0b00000010;
                }
            }
        }

        /// <summary>
        /// Gets the potential associated with the Pin15 of a parallel port.
        /// </summary>
        public Potentials Pin15
        {
            get
            {
                if ((StatusRegister & 0b00001000) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }
        }

        /// <summary>
        /// Gets/sets the potential associated with the Pin16 of a parallel port.
        /// </summary>
        public Potentials Pin16
        {
            get
            {
                if ((ControlRegister & 0b00000100) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }

            set
            {
                if (value == Potentials.Lo)
                {
                    ControlRegister &= 0b11111011;
                }
                else
                {
                    ControlRegister |= 0b00000100;
                }
            }
        }

        /// <summary>
        /// Gets/sets the potential associated with the Pin17 of a parallel port.
        /// </summary>
        public Potentials Pin17
        {
            get
            {
                if ((ControlRegister & 0b00001000) == 0)
                {
                    return Potentials.Lo;
                }
                else
                {
                    return Potentials.Hi;
                }
            }

            set
            {
                if (value == Potentials.Lo)
                {
                    ControlRegister &= 0b11110111;
                }
                else
                {
                    ControlRegister |= 0b00001000;
                }
            }
        }




        /// <summary>
        /// Gets/sets the mode (Write; Read) associated with the data pins (2-9) of a parallel port.
        /// (writing is default)
        ///
        /// Mode Reference
        ///   : http://en.wikipedia.org/wiki/Parallel_port
        /// </summary>
        public Modes Mode
        {
            get
            {
                // Control bit 5 selects direction: 0 drives the data pins and 1 lets them be read.
                // Setting it has no effect on ports that lack bidirectional support.
                if ((ControlRegister & 0b00100000) == 0)
                {
                    return Modes.Write;
                }
                else
                {
                    return Modes.Read;
                }
            }

            set
            {
                if (value == Modes.Write)
                {
                    ControlRegister &= 0b11011111;
                }
                else
                {
                    ControlRegister |= 0b00100000;
                }

                // After a direction change, the readings are reseeded so the new mode starts from
                // fresh values.
                if (RaiseEvents == true)
                {
                    InitializeCurrentPotentials();
                }
            }
        }

        /// <summary>
        /// Gets/sets whether the parallel port throws events whenever a pint state changes.
        /// </summary>
        public bool RaiseEvents
        {
            get
            {
                return raiseEventsTimer.Enabled;
            }

            set
            {
                // Seeding happens before the timer is enabled, so the first tick compares against
                // up-to-date readings. This throws LPTPortNotOpenedException when the port is
                // closed.
                if (value == true)
                {
                    InitializeCurrentPotentials();
                }

                raiseEventsTimer.Enabled = value;
            }
        }

        /// <summary>
        /// Gets/sets the time interval between each event firing when RaiseEvents equals True
        /// (10 milliseconds is default).
        /// </summary>
        public double TimeIntervalBetweenEventsInMilliseconds
        {
            get
            {
                return raiseEventsTimer.Interval;
            }

            set
            {
                // Timer.Interval must be greater than zero and no more than Int32.MaxValue, or it
                // throws.
                raiseEventsTimer.Interval = value;
            }
        }



        /// <summary>
        /// Checks for changed pin states each time the timer elapses.
        /// </summary>
        private void raiseEventsTimer_Elapsed(object sender, System.EventArgs e)
        {
            CheckWhetherPinStateChanged();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void CheckWhetherPinStateChanged()
        {
            // Ticks that arrive while the port is closed are ignored, so the timer may keep
            // running after Close.
            if (isOpened == true)
            {
                if (Mode == Modes.Read)
                {
                    // The data byte is read once per tick, and the Pin02 to Pin09 getters below
                    // each read it again. Each getter read writes 255 before reading.
                    currentDataByte = DataRegister;

                    currentPotentials[(int)ReadablePins.Pin02] = Pin02;
                    currentPotentials[(int)ReadablePins.Pin03] = Pin03;
                    currentPotentials[(int)ReadablePins.Pin04] = Pin04;
                    currentPotentials[(int)ReadablePins.Pin05] = Pin05;
                    currentPotentials[(int)ReadablePins.Pin06] = Pin06;
                    currentPotentials[(int)ReadablePins.Pin07] = Pin07;
                    currentPotentials[(int)ReadablePins.Pin08] = Pin08;
                    currentPotentials[(int)ReadablePins.Pin09] = Pin09;

                    // previousPotentials holds the readings seeded when polling started, so the
                    // first tick raises events only for pins that changed since then.
                    if (previousPotentials[(int)ReadablePins.Pin02] != currentPotentials[(int)ReadablePins.Pin02])
                    {
                        if (pinStateChanged != null)
                        {
                            PinStateChangedEventArgs e = new PinStateChangedEventArgs(port, ReadablePins.Pin02,
                                                                                                  currentPotentials[(int)ReadablePins.Pin02]);
                            pinStateChanged(this, e);
                        }

                        // A data byte event is raised once per changed pin, so a tick that flips
                        // three data bits raises it three times with the same byte.
                        if (dataByteStateChanged != null)
                        {
                            DataByteStateChangedEventArgs e = new DataByteStateChangedEventArgs(port, currentDataByte);
                            dataByteStateChanged(this, e);
                        }
                    }
                    if (previousPotentials[(int)ReadablePins.Pin03] != currentPotentials[(int)ReadablePins.Pin03])
                    {
                        if (pinStateChanged != null)
                        {
                            PinStateChangedEventArgs e = new PinStateChangedEventArgs(port, ReadablePins.Pin03,
                                                                                                  currentPotentials[(int)ReadablePins.Pin03]);
                            pinStateChanged(this, e);
                        }

                        if (dataByteStateChanged != null)
                        {
                            DataByteStateChangedEventArgs e = new DataByteStateChangedEventArgs(port, currentDataByte);
                            dataByteStateChanged(this, e);
                        }
                    }
                    if (previousPotentials[(int)ReadablePins.Pin04] != currentPotentials[(int)ReadablePins.Pin04])
                    {
                        if (pinStateChanged != null)
                        {
                            PinStateChangedEventArgs e = new PinStateChangedEventArgs(port, ReadablePins.Pin04,
                                                                                                  currentPotentials[(int)ReadablePins.Pin04]);
                            pinStateChanged(this, e);
                        }

                        if (dataByteStateChanged != null)
                        {
                            DataByteStateChangedEventArgs e = new DataByteStateChangedEventArgs(port, currentDataByte);
                            dataByteStateChanged(this, e);
                        }
                    }
                    if (previousPotentials[(int)ReadablePins.Pin05] != currentPotentials[(int)ReadablePins.Pin05])
                    {
                        if (pinStateChanged != null)
                        {
                            PinStateChangedEventArgs e = new PinStateChangedEventArgs(port, ReadablePins.Pin05,
                                                                                                  currentPotentials[(int)ReadablePins.Pin05]);
                            pinStateChanged(this, e);
                        }

                        if (dataByteStateChanged != null)
                        {
                            DataByteStateChangedEventArgs e = new DataByteStateChangedEventArgs(port, currentDataByte);
                            dataByteStateChanged(this, e);
                        }
                    }
                    if (previousPotentials[(int)ReadablePins.Pin06] != currentPotentials[(int)ReadablePins.Pin06])
                    {
                        if (pinStateChanged != null)
                        {
                            PinStateChangedEventArgs e = new PinStateChangedEventArgs(port, ReadablePins.Pin06,
                                                                                                  currentPotentials[(int)ReadablePins.Pin06]);
                            pinStateChanged(this, e);
                        }

                        if (dataByteStateChanged != null)
                        {
                            DataByteStateChangedEventArgs e = new DataByteStateChangedEventArgs(port, currentDataByte);
                            dataByteStateChanged(this, e);
                        }
                    }
                    if (previousPotentials[(int)ReadablePins.Pin07] != currentPotentials[(int)ReadablePins.Pin07])
                    {
                        if (pinStateChanged != null)
                        {
                            PinStateChangedEventArgs e = new PinStateChangedEventArgs(port, ReadablePins.Pin07,
                                                                                                  currentPotentials[(int)ReadablePins.Pin07]);
                            pinStateChanged(this, e);
                        }

                        if (dataByteStateChanged != null)
                        {
                            DataByteStateChangedEventArgs e = new DataByteStateChangedEventArgs(port, currentDataByte);
                            dataByteStateChanged(this, e);
                        }
                    }
                    if (previousPotentials[(int)ReadablePins.Pin08] != currentPotentials[(int)ReadablePins.Pin08])
                    {
                        if (pinStateChanged != null)
                        {
                            PinStateChangedEventArgs e = new PinStateChangedEventArgs(port, ReadablePins.Pin08,
                                                                                                  currentPotentials[(int)ReadablePins.Pin08]);
                            pinStateChanged(this, e);
                        }

                        if (dataByteStateChanged != null)
                        {
                            DataByteStateChangedEventArgs e = new DataByteStateChangedEventArgs(port, currentDataByte);
                            dataByteStateChanged(this, e);
                        }
                    }
                    if (previousPotentials[(int)ReadablePins.Pin09] != currentPotentials[(int)ReadablePins.Pin09])
                    {
                        if (pinStateChanged != null)
                        {
                            PinStateChangedEventArgs e = new PinStateChangedEventArgs(port, ReadablePins.Pin09,
                                                                                                  currentPotentials[(int)ReadablePins.Pin09]);
                            pinStateChanged(this, e);
                        }

                        if (dataByteStateChanged != null)
                        {
                            DataByteStateChangedEventArgs e = new DataByteStateChangedEventArgs(port, currentDataByte);
                            dataByteStateChanged(this, e);
                        }
                    }
                    
                    // The previous values are copied only after all comparisons, so every pin in
                    // one tick is compared against the same earlier snapshot.
                    for (int i = (int)ReadablePins.Pin02; i <= (int)ReadablePins.Pin09; i++)
                    {
                        previousPotentials[i] = currentPotentials[i];
                    }
                }

                // Status pins are compared in either mode. Their events still report the last data
                // byte from Read mode.
                currentPotentials[(int)ReadablePins.Pin10] = Pin10;
                currentPotentials[(int)ReadablePins.Pin11] = Pin11;
                currentPotentials[(int)ReadablePins.Pin12] = Pin12;
                currentPotentials[(int)ReadablePins.Pin13] = Pin13;
                currentPotentials[(int)ReadablePins.Pin15] = Pin15;

                    if (previousPotentials[(int)ReadablePins.Pin10] != currentPotentials[(int)ReadablePins.Pin10])
                    {
                        if (pinStateChanged != null)
                        {
                            PinStateChangedEventArgs e = new PinStateChangedEventArgs(port, ReadablePins.Pin10,
                                                                                                  currentPotentials[(int)ReadablePins.Pin10]);
                            pinStateChanged(this, e);
                        }

                        if (dataByteStateChanged != null)
                        {
                            DataByteStateChangedEventArgs e = new DataByteStateChangedEventArgs(port, currentDataByte);
                            dataByteStateChanged(this, e);
                        }
                    }
                    if (previousPotentials[(int)ReadablePins.Pin11] != currentPotentials[(int)ReadablePins.Pin11])
                    {
                        if (pinStateChanged != null)
                        {
                            PinStateChangedEventArgs e = new PinStateChangedEventArgs(port, ReadablePins.Pin11,
                                                                                                  currentPotentials[(int)ReadablePins.Pin11]);
                            pinStateChanged(this, e);
                        }

                        if (dataByteStateChanged != null)
                        {
                            DataByteStateChangedEventArgs e = new DataByteStateChangedEventArgs(port, currentDataByte);
                            dataByteStateChanged(this, e);
                        }
                    }
                    if (previousPotentials[(int)ReadablePins.Pin12] != currentPotentials[(int)ReadablePins.Pin12])
                    {
                        if (pinStateChanged != null)
                        {
                            PinStateChangedEventArgs e = new PinStateChangedEventArgs(port, ReadablePins.Pin12,
                                                                                                  currentPotentials[(int)ReadablePins.Pin12]);
                            pinStateChanged(this, e);
                        }

                        if (dataByteStateChanged != null)
                        {
                            DataByteStateChangedEventArgs e = new DataByteStateChangedEventArgs(port, currentDataByte);
                            dataByteStateChanged(this, e);
                        }
                    }
                    if (previousPotentials[(int)ReadablePins.Pin13] != currentPotentials[(int)ReadablePins.Pin13])
                    {
                        if (pinStateChanged != null)
                        {
                            PinStateChangedEventArgs e = new PinStateChangedEventArgs(port, ReadablePins.Pin13,
                                                                                                  currentPotentials[(int)ReadablePins.Pin13]);
                            pinStateChanged(this, e);
                        }

                        if (dataByteStateChanged != null)
                        {
                            DataByteStateChangedEventArgs e = new DataByteStateChangedEventArgs(port, currentDataByte);
                            dataByteStateChanged(this, e);
                        }
                    }

                    if (previousPotentials[(int)ReadablePins.Pin15] != currentPotentials[(int)ReadablePins.Pin15])
                    {
                        if (pinStateChanged != null)
                        {
                            PinStateChangedEventArgs e = new PinStateChangedEventArgs(port, ReadablePins.Pin15,
                                                                                                  currentPotentials[(int)ReadablePins.Pin15]);
                            pinStateChanged(this, e);
                        }

                        if (dataByteStateChanged != null)
                        {
                            DataByteStateChangedEventArgs e = new DataByteStateChangedEventArgs(port, currentDataByte);
                            dataByteStateChanged(this, e);
                        }
                    }

                // The loop spans indexes 8 to 12, which covers Pin10 to Pin13 and Pin15 only
                // because Pin14 is absent from ReadablePins.
                for (int i = (int)ReadablePins.Pin10; i <= (int)ReadablePins.Pin15; i++)
                {
                    previousPotentials[i] = currentPotentials[i];
                }
            }
        }
    }
}
