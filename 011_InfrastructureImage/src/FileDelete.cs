/*
 * Deletes a stored file on the remote file service by its id, and runs the caller's action only
 * when the service reports success. The service client is built from the supplied factory on first
 * use and reused after that.
 */
using System;
using Infrastructure.Proxy;
using Pharmacy.DataContract.File;

namespace Infrastructure.Image
{
    public class FileDelete : IFileDelete
    {
        private readonly Lazy<IFileServiceSimpleClient> _fileService;
        protected IFileServiceSimpleClient FileService { get { return _fileService.Value; } }

        public FileDelete(Func<IFileServiceSimpleClient> fileServiceFactory)
        {
            _fileService = new Lazy<IFileServiceSimpleClient>(fileServiceFactory);
        }

        public void Delete(Guid uniqueId, Action act)
        {
            // {FileService} get la referencia externa
            // DeleteFile "Remote Method invocation"
            // recibe en "delete"
            var delete = FileService.DeleteFile(new DeleteFileMessageContract { UniqueId = uniqueId });
            
            if (delete.Success) 
                act();
        }
    }
}
