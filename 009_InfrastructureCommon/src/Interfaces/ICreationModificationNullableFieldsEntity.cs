/*
 * Same audit fields as ICreationModificationFieldsEntity, except that creation date and user are
 * nullable too.
 */
using System;

namespace Infrastructure.Common.Interfaces
{
    public interface ICreationModificationNullableFieldsEntity
    {
        DateTime? CreationDate { get; set; }
        Guid? CreationUserUniqueId { get; set; }
        DateTime? ModificationDate { get; set; }
        Guid? ModificationUserUniqueId { get; set; }
    }
}
