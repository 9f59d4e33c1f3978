/*
 * Exception holding just a message and the inner exception that caused it.
 */
using System;

namespace TelmeZo.Exceptions
{
    public class SecondaryNavFailureException : Exception
    {
        public SecondaryNavFailureException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
