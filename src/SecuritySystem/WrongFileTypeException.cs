using System;

namespace SecuritySystem
{
    /// <summary>
    /// Thrown by PlanSerialization.GetData when the file read is not a plan file.
    /// </summary>
    public class WrongFileTypeException : Exception
    {
        public WrongFileTypeException() : base() { }

        public WrongFileTypeException(string e) : base(e) { }

        public WrongFileTypeException(string e, Exception inner) : base(e, inner) { }
    }
}
