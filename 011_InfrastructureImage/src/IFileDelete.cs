/*
 * Contract for deleting a stored file by id, with an action run on success.
 */
using System;

namespace Infrastructure.Image
{
    public interface IFileDelete
    {
        void Delete(Guid uniqueId, Action act);
    }
}
