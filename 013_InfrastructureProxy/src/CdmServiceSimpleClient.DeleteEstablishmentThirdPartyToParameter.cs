using System;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Environment;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region DeleteCrudOperations

        public Guid DeleteEstablishmentThirdParty(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteEstablishmentThirdParty, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteEstablishmentType(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteEstablishmentType, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteFeeCode(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteFeeCode, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteFeeSession(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteFeeSession, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteForm(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteForm, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteHealthProfessional(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteHealthProfessional, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteHealthProfessionalConfiguration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteHealthProfessionalConfiguration, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteHealthProfessionalEstablishment(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteHealthProfessionalEstablishment, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteHealthProfessionalLicense(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteHealthProfessionalLicense, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteHealthProfessionalRestriction(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteHealthProfessionalRestriction, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteHealthProfessionalSpecialty(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteHealthProfessionalSpecialty, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteIngredient(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteIngredient, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteInventory(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteInventory, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteInventoryDevice(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteInventoryDevice, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteListItem(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteListItem, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteManufacturer(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteManufacturer, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteMapping(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteMapping, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteMappingTarget(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteMappingTarget, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteMedicalCondition(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteMedicalCondition, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeletePack(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeletePack, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeletePackConfiguration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeletePackConfiguration, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeletePackSize(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeletePackSize, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeletePackThirdPartyCoverage(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeletePackThirdPartyCoverage, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeletePackUnit(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeletePackUnit, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteParameter(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteParameter, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }

        #endregion
    }
}
