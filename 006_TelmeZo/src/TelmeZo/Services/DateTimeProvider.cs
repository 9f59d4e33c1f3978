/*
 * Supplies the current local time through IDateTimeProvider.
 */
using System;

namespace TelmeZo.Services
{
    public class DateTimeProvider : IDateTimeProvider
    {
        public DateTime Now => DateTime.Now;
    }
}
