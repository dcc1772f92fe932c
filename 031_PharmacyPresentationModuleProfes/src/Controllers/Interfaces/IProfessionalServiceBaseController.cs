/*
 * Declares what a professional-service view model needs from a controller: loading input, reading
 * and saving services, reference lookups, image attachment and health-professional data. Most
 * methods deliver results later through an Action callback, so callers must continue their work
 * inside that callback. The CDM reads, the vigilance check and GetHealthProfessional return their
 * value directly instead.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.ProfessionalService;
using System;

namespace Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces
{
    public interface IProfessionalServiceBaseController
    {
        #region ProfessionalService

        void GetProfessionalServiceInput(ProfessionalServiceInputParamDataContract dataContract, Action<ProfessionalServiceInputDataContract> callback);
        void ReadProfessionalService(Guid uniqueId, Action<ProfessionalServiceDataContract> callback);
        /// <summary>
        /// The callback receives a Guid rather than the updated contract, so callers needing the
        /// saved data must read it again.
        /// </summary>
        void UpdateProfessionalService(ProfessionalServiceDataContract dataContract, Action<Guid> callback);
        #endregion

        #region CDM calls
        DeviceDataContract ReadDevice(Guid deviceUniqueId);
        ProductDataContract ReadProduct(Guid productUniqueId);
        ListDataContract ReadList(ReadListArgumentDataContract readListParam);
        #endregion

        #region File calls

        /// <summary>
        /// A single bool reports on the whole batch, not on each service.
        /// </summary>
        void AttachImageToMultipleProfessionalServices(ProfessionalServiceAttachedImagesDataContractList dataContract, Action<bool> callback);

        void AttachImages(ProfessionalServiceAttachedImagesDataContract dataContract, Action<bool> callback);
        void ReadAttachedImages(ReadAttachedImageParameterDataContract dataContract, Action<FileInfoDataContract[]> callback);
        /// <summary>
        /// Has neither a callback nor a return value, so the caller gets no result back.
        /// </summary>
        void DetachImage(ProfessionalServiceAttachedImagesDataContract dataContract);
        #endregion

        #region Ellefen

        bool CheckIsVigilanceOffline();
        Infrastructure.DataContract.CDM.HealthProfessionalDataContract GetHealthProfessional(Guid uniqueId);

        void ReadClinicalServiceSubType(Guid clinicalServiceSubTypeUniqueId, Action<ClinicalServiceSubTypeDataContract> callback);

        void ReadProductPack(ReadProductPackDataContract dataContract, Action<ProductPackDataContract> callback);
        #endregion

    }
}
