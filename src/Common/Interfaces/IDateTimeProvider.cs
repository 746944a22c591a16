/*
 * Gives the current time through an interface, so code that reads it can be given another clock.
 */
using System;

namespace Common.Interfaces
{
    public interface IDateTimeProvider
    {
        DateTime Now { get; }
    }
}
