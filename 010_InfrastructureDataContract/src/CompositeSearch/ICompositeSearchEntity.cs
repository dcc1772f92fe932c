/*
 * Requires implementers to expose a readable and writable Guid UniqueId.
 */
using System;
namespace Infrastructure.DataContract.CompositeSearch
{
    public interface ICompositeSearchEntity
    {
        Guid UniqueId { get; set; }
    }
}
