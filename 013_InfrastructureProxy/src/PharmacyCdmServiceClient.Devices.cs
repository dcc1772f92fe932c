namespace Infrastructure.Proxy
{
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;

    internal partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IPharmacyCdmService
    {
        /// <summary>
        /// Reads the fax device of the owner named in the request, as ReadDevice reads a device.
        /// </summary>
        public Response<DeviceDataContract> ReadFaxDevice(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<DeviceDataContract>>(
                ((IPharmacyCdmService)Channel).ReadFaxDevice,
                request);
        }

        /// <summary>
        /// Reads the scanner device of the owner named in the request, as ReadDevice reads a device.
        /// </summary>
        public Response<DeviceDataContract> ReadScannerDevice(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<DeviceDataContract>>(
                ((IPharmacyCdmService)Channel).ReadScannerDevice,
                request);
        }
    }
}
