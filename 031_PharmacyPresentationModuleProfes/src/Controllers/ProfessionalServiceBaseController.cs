namespace Pharmacy.Presentation.Module.ProfessionalService.Controllers
{
    using System;
    using System.Collections.Generic;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.Proxy;
    using Pharmacy.DataContract.File;
    using Pharmacy.DataContract.ProfessionalService;
    using Pharmacy.DataContract.ProfessionalService.Enum;
    using Pharmacy.Presentation.Controller;
    using Pharmacy.Presentation.Log;
    using Pharmacy.Presentation.Log.OperationLogger;
    using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;

    public class ProfessionalServiceBaseController : IProfessionalServiceBaseController
    {
        /// <summary>
        /// One named queue per asynchronous operation. The index used in each method must match its
        /// position in this list, so reorder both together.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
            "ProfessionalServiceBaseController.GetProfessionalServiceInput",
            "ProfessionalServiceBaseController.ReadProfessionalService",
            "ProfessionalServiceBaseController.UpdateProfessionalService",
            "ProfessionalServiceBaseController.AttachImageToMultipleProfessionalServices",
            "ProfessionalServiceBaseController.AttachImages",
            "ProfessionalServiceBaseController.ReadAttachedImages",
            "ProfessionalServiceBaseController.ReadClinicalServiceSubType",
            "ProfessionalServiceBaseController.ReadProductPack");
        /// <summary>
        /// Factories rather than instances, so each call invokes the factory and obtains a client
        /// from it.
        /// </summary>
        protected readonly Func<IProfessionalServiceSimpleClient> ProfessionalServiceClient;
        protected readonly Func<IPharmacyCdmServiceSimpleClient> CentralDataComponent;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfessionalServiceBaseController"/> class.
        /// </summary>
        /// <param name="professionalServiceClient">Represent a method to get the professional service client</param>
        /// <param name="centralDataComponent">Represent a method to get the presentation client</param>
        public ProfessionalServiceBaseController(Func<IProfessionalServiceSimpleClient> professionalServiceClient, Func<IPharmacyCdmServiceSimpleClient> centralDataComponent)
        {
            this.ProfessionalServiceClient = professionalServiceClient;
            this.CentralDataComponent = centralDataComponent;
        }

        /// <summary>
        /// Gets the professional service input.
        /// </summary>
        /// <param name="dataContract">Represent the data contract</param>
        /// <param name="callback">Represent the callback</param>
        public void GetProfessionalServiceInput(ProfessionalServiceInputParamDataContract dataContract, Action<ProfessionalServiceInputDataContract> callback)
        {
            // The metrics log is started here and completed only after a successful service call.
            // If the call throws, the log is never completed.
            MetricsLogger.StartMetricsLog(MetricsType.GetProfessionalServiceInput);
            // Queued. The result arrives through the callback, not on return.
            QueueableControllers[0].Enqueue(dataContract, GetProfessionalServiceInput, callback);
        }

        /// <summary>
        /// Gets the professional service input.
        /// </summary>
        /// <param name="dataContract">Represent the data contract</param>
        /// <returns>The <see cref="ProfessionalServiceInputDataContract"/></returns>
        private ProfessionalServiceInputDataContract GetProfessionalServiceInput(ProfessionalServiceInputParamDataContract dataContract)
        {
            var result = this.ProfessionalServiceClient.Invoke().GetProfessionalServiceInput(dataContract);
            MetricsLogger.CompleteMetricsLog(MetricsType.GetProfessionalServiceInput, true);
            return result;
        }

        /// <summary>
        /// Read the professional service.
        /// </summary>
        /// <param name="uniqueId">Represent the unique identifier</param>
        /// <param name="callback">Represent the callback</param>
        public void ReadProfessionalService(System.Guid uniqueId, Action<ProfessionalServiceDataContract> callback)
        {
            QueueableControllers[1].Enqueue(uniqueId, this.ReadProfessionalService, callback);
        }

        /// <summary>
        /// Read the professional service.
        /// </summary>
        /// <param name="uniqueId">Represent the unique identifier</param>
        private ProfessionalServiceDataContract ReadProfessionalService(System.Guid uniqueId)
        {
            return this.ProfessionalServiceClient.Invoke().ReadProfessionalService(uniqueId);
        }

        /// <summary>
        /// Update the professional service.
        /// </summary>
        /// <param name="dataContract">Represent the data contract</param>
        /// <param name="callback">Represent the callback</param>
        public void UpdateProfessionalService(ProfessionalServiceDataContract dataContract, Action<Guid> callback)
        {
            QueueableControllers[2].Enqueue(dataContract, this.UpdateProfessionalService, callback);
        }

        /// <summary>
        /// Update the professional service.
        /// </summary>
        /// <param name="dataContract">Represent the data contract</param>
        /// <returns>The <see cref="Guid"/></returns>
        private Guid UpdateProfessionalService(ProfessionalServiceDataContract dataContract)
        {
            return this.ProfessionalServiceClient.Invoke().UpdateProfessionalService(dataContract);
        }

        /// <summary>
        /// Read the device.
        /// </summary>
        /// <param name="deviceUniqueId">Represent the device unique identifier</param>
        /// <returns>The <see cref="DeviceDataContract"></see></returns>
        public DeviceDataContract ReadDevice(Guid deviceUniqueId)
        {
            return this.CentralDataComponent.Invoke().ReadDevice(deviceUniqueId);
        }

        /// <summary>
        /// Read the product.
        /// </summary>
        /// <param name="productUniqueId">Represent the product unique identifier</param>
        /// <returns>The product with ingredients</returns>
        public ProductDataContract ReadProduct(Guid productUniqueId)
        {
            return this.CentralDataComponent.Invoke().ReadProduct(productUniqueId);
        }

        /// <summary>
        /// Read the lists.
        /// </summary>
        /// <param name="readListParam">Represent the parameter</param>
        /// <returns>The LIst data contract</returns>
        public ListDataContract ReadList(ReadListArgumentDataContract readListParam)
        {
            return this.CentralDataComponent.Invoke().ReadList(readListParam);
        }

        /// <summary>
        /// Attach the image to multiple professional services.
        /// </summary>
        /// <param name="dataContract">Represent the data contract</param>
        /// <param name="callback">Represent the callback</param>
        public void AttachImageToMultipleProfessionalServices(ProfessionalServiceAttachedImagesDataContractList dataContract, Action<bool> callback)
        {
            QueueableControllers[3].Enqueue(dataContract, this.AttachImageToMultipleProfessionalServices, callback);
        }

        /// <summary>
        /// Attach the image to multiple professional services.
        /// </summary>
        /// <param name="dataContract">Represent the data contract</param>
        /// <returns> The <see cref="bool"/></returns>
        private bool AttachImageToMultipleProfessionalServices(ProfessionalServiceAttachedImagesDataContractList dataContract)
        {
            return ProfessionalServiceClient.Invoke().AddAttachedImagesToMultipleProfessionalServices(dataContract);
        }

        /// <summary>
        /// Attach the image.
        /// </summary>
        /// <param name="dataContract">Represent the data contract</param>
        /// <param name="callback">Represent the callback</param>
        public void AttachImages(ProfessionalServiceAttachedImagesDataContract dataContract, Action<bool> callback)
        {
            QueueableControllers[4].Enqueue(dataContract, this.AttachImages, callback);
        }

        /// <summary>
        /// Attach the image.
        /// </summary>
        /// <param name="dataContract">Represent the data contract</param>
        /// <returns>The <see cref="bool"/></returns>
        private bool AttachImages(ProfessionalServiceAttachedImagesDataContract dataContract)
        {
            // The service result is not inspected. The callback receives true whenever the call
            // does not throw.
            this.ProfessionalServiceClient.Invoke().AddAttachedImages(dataContract);
            return true;
        }

        /// <summary>
        /// Read the attached images.
        /// </summary>
        /// <param name="dataContract">Represent the data contract</param>
        /// <param name="callback">Represent the callback</param>
        public void ReadAttachedImages(ReadAttachedImageParameterDataContract dataContract, Action<FileInfoDataContract[]> callback)
        {
            QueueableControllers[5].Enqueue(dataContract, this.ReadAttachedImages, callback);
        }

        /// <summary>
        /// Read the attached images.
        /// </summary>
        /// <param name="dataContract">Represent the data contract</param>
        /// <returns>The <see cref="FileInfoDataContract"/></returns>
        private FileInfoDataContract[] ReadAttachedImages(ReadAttachedImageParameterDataContract dataContract)
        {
            return this.ProfessionalServiceClient.Invoke().ReadAttachedImages(dataContract);
        }

        /// <summary>
        /// Detach the image.
        /// </summary>
        /// <param name="dataContract">Represent the data contract</param>
        public void DetachImage(ProfessionalServiceAttachedImagesDataContract dataContract)
        {
            this.ProfessionalServiceClient.Invoke().DetachImages(dataContract);
        }

        /// <summary>
        /// Check is vigilance offline.
        /// </summary>
        /// <returns>A <see cref="bool"/> value denoting whether the vigilance offline.</returns>
        public bool CheckIsVigilanceOffline()
        {
            return this.ProfessionalServiceClient.Invoke().CheckIsVigilanceOffline();
        }

        /// <summary>
        /// Get the health professional data.
        /// </summary>
        /// <param name="uniqueId">Represent the unique identifier</param>
        /// <returns>The <see cref="HealthProfessionalDataContract"/></returns>
        public HealthProfessionalDataContract GetHealthProfessional(Guid uniqueId)
        {
            return this.CentralDataComponent.Invoke().ReadHealthProfessional(uniqueId);
        }

        public void ReadClinicalServiceSubType(Guid clinicalServiceSubTypeUniqueId, Action<ClinicalServiceSubTypeDataContract> callback)
        {
            QueueableControllers[6].Enqueue(clinicalServiceSubTypeUniqueId, this.ReadClinicalServiceSubType, callback);
        }

        private ClinicalServiceSubTypeDataContract ReadClinicalServiceSubType(Guid clinicalServiceSubTypeUniqueId)
        {
            return this.CentralDataComponent.Invoke().ReadClinicalServiceSubType(new ReadClinicalServiceSubTypeDataContract()
            {
                ClinicalServiceSubTypeUniqueId = clinicalServiceSubTypeUniqueId
            });
        }

        public void ReadProductPack(ReadProductPackDataContract dataContract, Action<ProductPackDataContract> callback)
        {
            QueueableControllers[7].Enqueue(dataContract, this.ReadProductPack, callback);
        }

        /// <summary>
        /// Public synchronous overload. The queued overload above calls it through the method
        /// group.
        /// </summary>
        public ProductPackDataContract ReadProductPack(ReadProductPackDataContract dataContract)
        {
            return this.CentralDataComponent.Invoke().ReadProductPack(dataContract);
        }
    }
}
