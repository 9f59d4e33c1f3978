/*
 * An exception that holds only a message and the wrapped inner exception.
 */
using System;

namespace TelmeZo.Exceptions
{
    public class AddCookieToContainerException : Exception
    {
        public AddCookieToContainerException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
