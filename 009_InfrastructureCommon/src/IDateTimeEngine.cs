/*
 * Contract that supplies the current local time and the current UTC time.
 */
using System;

namespace Infrastructure.Common
{
    public interface IDateTimeEngine
    {
        DateTime GetTime();
        DateTime GetUtcTime();
    }
}
