/*
 * Contract exposing the current time through Now.
 */
using System;

namespace Infrastructure.Common.Interfaces
{
    public interface ICommonDateTime
    {
        DateTime Now { get; }
    }
}
