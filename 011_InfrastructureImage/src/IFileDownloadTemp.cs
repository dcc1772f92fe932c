/*
 * Contract for fetching a stored file by id into a temp file path.
 */
using System;

namespace Infrastructure.Image
{
    public interface IFileDownloadTemp
    {
        void GetFileById(Guid uniqueId, Action<string> success, string extension = null);
    }
}
