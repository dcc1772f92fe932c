/*
 * Puts a user-context check in front of the file service client. Each operation returns null, or
 * does nothing, while the context is inactive; otherwise it lets ServiceRepair repair the client,
 * runs the call through ServiceRepair.Execute, and checks the context again before returning.
 * Request<T>/Response<T> operations wrap the argument and unwrap DataContract, while
 * message-contract operations pass the request and return the response unchanged. ResetUserContext
 * replaces an opened client with a newly resolved one.
 */
using Infrastructure.Common.Context;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.TorsaTro;

namespace Infrastructure.Proxy
{
    public class FileServiceSimpleClient : IFileServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Not readonly, because it is passed by reference to ServiceRepair and reassigned by
        /// InitializeClient, so the instance can change between calls.
        /// </summary>
        private Interface.IFileService _client;
        private readonly IUnityContainer _container;
        private readonly IUserContextSensitive _userContextSensitive;

        public FileServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();
            if (_client == null)
                InitializeClient();
        }

        private void InitializeClient()
        {
            // Whether this yields a new instance depends on how the container registers
            // IFileService. That matters when ResetUserContext calls this after closing the old
            // client.
            _client = _container.Resolve<Interface.IFileService>();
        }

        /// <summary>
        /// Forwards to whichever client is current, so the cast throws InvalidCastException if the
        /// resolved client does not implement IEndPointAddress.
        /// </summary>
        public System.ServiceModel.EndpointAddress EndPointAddress { get { return ((IEndPointAddress)_client).EndPointAddress; } set { ((IEndPointAddress)_client).EndPointAddress = value; } }

        public DeleteFileMessageContractResponse DeleteFile(DeleteFileMessageContract request)
        {
            // An inactive context returns null before any service call. The check after Execute
            // discards the response if the context went inactive during the call.
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<Interface.IFileService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<Interface.IFileService>.Execute(ref _client, _container,
                _client.DeleteFile, request, false);
            if (!_userContextSensitive.IsActive)
                return null;
            return response;
        }

        public void DeleteFileAssociation(FileAssociationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;
            ServiceRepair<Interface.IFileService>.AutoRepair(ref _client, _container, false);
            // Nothing is returned, so unlike the other operations there is no context check after
            // the call.
            var response = ServiceRepair<Interface.IFileService>.Execute(ref _client, _container,
                _client.DeleteFileAssociation, new Request<FileAssociationDataContract> { DataContract = request }, false);
        }

        public Pharmacy.DataContract.TorsaTro.TorsaTroGetDocumentFileResponseDataContract TorsaTroGetDocumentFile(Pharmacy.DataContract.TorsaTro.TorsaTroGetDocumentFileRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<Interface.IFileService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<Interface.IFileService>.Execute(ref _client, _container,
                _client.TorsaTroGetDocumentFile, new Request<TorsaTroGetDocumentFileRequestDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }

        public ReadFileDataMessageContractResponse ReadFileData(ReadFileDataMessageContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<Interface.IFileService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<Interface.IFileService>.Execute(ref _client, _container,
                _client.ReadFileData, request, false);
            if (!_userContextSensitive.IsActive)
                return null;
            return response;
        }

        public FileSearchDataContractResponse Search(FileSearchParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<Interface.IFileService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<Interface.IFileService>.Execute(ref _client, _container,
                _client.Search, new Request<FileSearchParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            // Returns the unwrapped search result. If the context went inactive while the search
            // ran, the check above returns null instead.
            return response.DataContract;
        }

        public FileUpdateMessageContractResponse UpdateFile(FileUpdateMessageContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<Interface.IFileService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<Interface.IFileService>.Execute(ref _client, _container,
                _client.UpdateFile, request, false);
            if (!_userContextSensitive.IsActive)
                return null;
            return response;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FileUploadMessageContractResponse Upload(FileUploadMessageContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<Interface.IFileService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<Interface.IFileService>.Execute(ref _client, _container,
                _client.Upload, request, false);
            if (!_userContextSensitive.IsActive)
                return null;
            return response;
        }

        #region IUserContextSensitive Methods

        public void ResetUserContext()
        {
            // Only a non-null client whose channel is Opened is closed and re-resolved. A client
            // in Created, Faulted or any other state is kept as it is.
            if (_client != null && ((System.ServiceModel.ICommunicationObject)_client).State == System.ServiceModel.CommunicationState.Opened)
            {
                ((System.ServiceModel.ICommunicationObject)_client).Close();
                InitializeClient();
            }
        }
        #endregion
    }
}
