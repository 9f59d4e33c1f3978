/*
 * Supplies the current DateTime through a read-only Now property.
 */
using System;

namespace TelmeZo.Services
{
    public interface IDateTimeProvider
    {
        DateTime Now { get; }
    }
}
