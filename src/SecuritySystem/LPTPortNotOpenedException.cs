/*
 * Declares an exception type that adds nothing to Exception beyond three forwarding constructors.
 */
using System;

namespace SecuritySystem
{
    public class LPTPortNotOpenedException : Exception
    {
        public LPTPortNotOpenedException() : base() { }

        public LPTPortNotOpenedException(string e) : base(e) { }

        /// <summary>
        /// Inner is kept as InnerException.
        /// </summary>
        public LPTPortNotOpenedException(string e, Exception inner) : base(e, inner) { }
    }
}
