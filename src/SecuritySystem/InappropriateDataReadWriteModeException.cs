/*
 * Declares an exception type with no members beyond three constructors, each forwarding its
 * arguments to Exception.
 */
using System;

namespace SecuritySystem
{
    public class InappropriateDataReadWriteModeException : Exception
    {
        public InappropriateDataReadWriteModeException() : base() { }

        public InappropriateDataReadWriteModeException(string e) : base(e) { }

        /// <summary>
        /// Inner is kept as InnerException.
        /// </summary>
        public InappropriateDataReadWriteModeException(string e, Exception inner) : base(e, inner) { }
    }
}
