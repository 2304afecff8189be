/*
 * Declares an exception type whose constructors only pass their arguments on to Exception.
 */
using System;

namespace SecuritySystem
{
    public class LPTPortAlreadyInUseException : Exception
    {
        public LPTPortAlreadyInUseException() : base() { }

        /// <summary>
        /// The string e becomes Message.
        /// </summary>
        public LPTPortAlreadyInUseException(string e) : base(e) { }

        public LPTPortAlreadyInUseException(string e, Exception inner) : base(e, inner) { }
    }
}
