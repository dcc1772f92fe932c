/*
 * Audit fields: creation date and user are required, while modification date and user are nullable
 * for entities never modified.
 */
using System;

namespace Infrastructure.Common.Interfaces
{
    public interface ICreationModificationFieldsEntity
    {
        DateTime CreationDate { get; set; }
        Guid CreationUserUniqueId { get; set; }
        DateTime? ModificationDate { get; set; }
        Guid? ModificationUserUniqueId { get; set; }
    }
}
