/*
 * Gives local system time, as DateTime.Now, behind IDateTimeProvider.
 */
using System;
using Common.Interfaces;

namespace Common.Services
{
    public class DateTimeProvider : IDateTimeProvider
    {
        public DateTime Now => DateTime.Now;
    }
}
