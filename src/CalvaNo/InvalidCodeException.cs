/*
 * An application exception that carries only a caller-supplied message.
 */
using System;

namespace CalvaNo
{
    public class InvalidCodeException : ApplicationException
    {
        public InvalidCodeException(String exceptionMessage) : base(exceptionMessage) { }
    }
}
