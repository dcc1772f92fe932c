/*
 * Entity identity: a read-only long Id and a settable Guid UniqueId.
 */
using System;

namespace Infrastructure.Common.Interfaces
{
    public interface IIdentifierBaseEntity
    {
        long Id { get; }
        Guid UniqueId { get; set; }
    }
}
