/*
 * Exception type for this library, with the three usual constructors handing message and inner
 * exception to Exception.
 */
using System;

namespace Syvotro
{
    public class SyvotroException : Exception
    {
        public SyvotroException()
        {
        }

        public SyvotroException(string message)
            : base(message)
        {
        }

        public SyvotroException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
