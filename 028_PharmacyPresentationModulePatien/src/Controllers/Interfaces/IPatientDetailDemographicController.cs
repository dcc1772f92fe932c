/*
 * Reads an establishment and the tags available for a source. Both calls take a general
 * DataContractBase parameter and answer through a callback.
 */
using System;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Tag;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces
{
    public interface IPatientDetailDemographicController
    {
        void ReadEstablishment(DataContractBase param, Action<EstablishmentDataContract> callback);

        void ReadAllAvailableTagsForSourceId(DataContractBase param, Action<TagDataContract[]> callback);
    }
}
