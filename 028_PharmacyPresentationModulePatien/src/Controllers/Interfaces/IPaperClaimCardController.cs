/*
 * Contract for custom paper claim cards. It covers create-or-update returning a DataContractBase,
 * deletion and a usage check by card Guid, and reading all cards through a callback.
 */
using System;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces
{
    public interface IPaperClaimCardController
    {
        DataContractBase CreateOrUpdateCompleteCard(CardDataContract card);
        void DeleteCard(Guid cardUniqueId);
        bool IsCardUsed(Guid cardUniqueId);

        void ReadAllCustomPaperClaimCards(
            Action<CardDataContract[]> callback);
    }
}
