/*
 * Contract exposing one EventHandler event whose argument is a TPayload.
 */
using System;

namespace Infrastructure.Common.Event
{
    public interface IMultiThreadEvent<TPayload>
    {
        event EventHandler<TPayload> Event;
    }
}
