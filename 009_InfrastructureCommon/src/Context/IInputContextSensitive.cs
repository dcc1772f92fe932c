/*
 * Contract exposing an interval, an enabled flag and a Tick action, with OnActivity receiving
 * input event arguments as an object.
 */
using System;
using Infrastructure.Common.Thread;

namespace Infrastructure.Common.Context
{
    public interface IInputContextSensitive
    {
        TimeSpan Interval { get; set; }
        bool IsEnabled { get; set; }

        Action Tick { get; set; }

        void OnActivity(object inputEventArgs);
    }
}
