using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.TorsaTro.Proxy.FileStore
{
    #region Proxies
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class FileStoreSvcClient : ClientBase<IFileStoreSvc>, IFileStoreSvc, ITorsaTroFileStoreChannel,
        ITorsaTroChannel
    {
        #region Construct
        public TorsaTroModule Module => TorsaTroModule.FileStore;

        public FileStoreSvcClient()
        {
        }

        public FileStoreSvcClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public FileStoreSvcClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public FileStoreSvcClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public FileStoreSvcClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }
        #endregion Construct

        #region Methods

        #region GetFileStoreRequest - GetFileStoreResponse

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        GetFileStoreResponse IFileStoreSvc.GetFileStore(GetFileStoreRequest request)
        {
           return base.Channel.GetFileStore(request);
        }

        /// <summary>
        /// Get file that is on permanent file store.
        /// Note: shall be implemented as thread safe.
        /// </summary>
        /// <param name="GetToken">GetToken asing out parameters that is successfully got via ISearch.Search methods.</param>
        /// <returns>MIME-Message translated via Stream</returns>
        /// <exception cref="FileStoreServiceException">(ExceptionCode: 0), File not found.</exception>
        /// <exception cref="FileStoreServiceException">(ExceptionCode: 1), Invalid FileStoreToken.</exception>
        /// <exception cref="FileStoreServiceException">(ExceptionCode: 2), Insufficient privileged.</exception>
        /// <exception cref="FileStoreServiceException">(ExceptionCode: 3), File Store operation exception.</exception>
        public Stream GetFileStore(string GetToken)
        {
            var inValue = new GetFileStoreRequest();
            inValue.GetToken = GetToken;
            return ((IFileStoreSvc)this).GetFileStore(inValue).FileData;
        }
        #endregion GetFileStoreRequest - GetFileStoreResponse

        #region UpdateFileStoreRequest - UpdateFileStoreResponse

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        UpdateFileStoreResponse IFileStoreSvc.UpdateFileStore(UpdateFileStoreRequest request)
        {
         return base.Channel.UpdateFileStore(request);
        }

        /// <summary>
        /// Update file that is on permanent file store.
        /// Note: shall be implemented as thread safe.
        /// </summary>
        /// <param name="UpdateToken">GetToken as out parameters that is successfully got via ISearch.Search methods in case of e.g. virus-infected document.</param>
        /// <param name="FileData">MIME-Message where record URI and Attachment file name are described in mail header. But UpdateToken UUID is primal.</param>
        /// <exception cref="FileStoreServiceException">(ExceptionCode: 0), File not found.</exception>
        /// <exception cref="FileStoreServiceException">(ExceptionCode: 1), Invalid FileStoreToken.</exception>
        /// <exception cref="FileStoreServiceException">(ExceptionCode: 2), Insufficient privileged.</exception>
        /// <exception cref="FileStoreServiceException">(ExceptionCode: 3), File Store operation exception.</exception>
        public void UpdateFileStore(string UpdateToken, Stream FileData)
        {
            var inValue = new UpdateFileStoreRequest();
            inValue.UpdateToken = UpdateToken;
            inValue.FileData = FileData;
            ((IFileStoreSvc)this).UpdateFileStore(inValue);
        }
        #endregion UpdateFileStoreRequest - UpdateFileStoreResponse

        #endregion
    }
    #endregion
}
