/*
 * Declares the TorsaTro operations: physician lists, eRar reads, pending Rx requests, transaction
 * counts, ready-to-pickup sends, pre-authorization cleanup, declining or expiring prescription
 * requests, and document listing, updating and file retrieval. Most calls return nothing and pass
 * a response contract to their callback. Patient existence, file tokens and document files are
 * returned directly.
 */
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TorsaTro.Enum;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Controller
{
    public interface ITorsaTroController
    {
        void ListPhysicians(TorsaTroListPhysiciansRequestDataContract torsaTroListPhysiciansRequestDataContract, Action<TorsaTroListPhysiciansResponseDataContract> callback);

        /// <summary>
        /// Takes the eRar oid as a string, while the list reads below key on Guid values.
        /// </summary>
        void GetERarAsync(string eRarOid, Action<TorsaTroGetERarResponseDataContract> callback);
        /// <summary>
        /// Reads eRar entries for several prescription unique ids at once. retrievePrescriptions is
        /// a separate flag passed along with the ids.
        /// </summary>
        void ListERarByPrescription(IEnumerable<Guid> prescriptionUniqueIds, bool retrievePrescriptions, Action<TorsaTroListERarPrescriptionResponseDataContract> callback);
        /// <summary>
        /// Filters a patient's eRar entries by an array of TorsaTroERarState values rather than by
        /// a single state.
        /// </summary>
        void ListERarByPatient(Guid patientUniqueId, TorsaTroERarState[] states, Action<TorsaTroListERarResponseDataContract> callback);
        /// <summary>
        /// Takes no request, only a callback that receives a TorsaTroAuthorizationDataContract.
        /// </summary>
        void RunWithAuthorization(Action<TorsaTroAuthorizationDataContract> callback);
        void ListPendingRxRequest(Action<TorsaTroListPendingRxRequestResponseDataContract> callback);

        void ListTransactionsCount(TorsaTroListTransactionsCountRequestDataContract request, Action<TorsaTroListTransactionsCountResponseDataContract> callback);

        /// <summary>
        /// Its callback receives the base TorsaTroResponseBase type rather than a response type
        /// specific to this request.
        /// </summary>
        void SendReadyToPickup(TorsaTroNewRequestCommonDataContract request,Action<TorsaTroResponseBase> callback);

        void PublishPendingPreAuthorizedRefillsNotification();

        void DeletePatientPreAuthorization(Guid patientUniqueId);

        /// <summary>
        /// A blocking check that returns a bool for one patient unique id.
        /// </summary>
        bool IsPatientExists(Guid patientUniqueId);

        void DeclineRequestPrescription(TorsaTroDeclineDataContract request);

        void ExpireRequestPrescription(TorsaTroExpireRequestDataContract request);
        void ListDocument(Action<TorsaTroListDocumentResponseDataContract> callback);
        void UpdateDocument(TorsaTroUpdateDocumentRequestDataContract request, Action<TorsaTroUpdateDocumentResponseDataContract> callback);
        TorsaTroGetFileTokenByFileOIDResponseDataContract GetFileTokenByFileOID(TorsaTroGetFileTokenByFileOIDRequestDataContract request);
        TorsaTroGetDocumentFileResponseDataContract GetDocumentFile(TorsaTroGetDocumentFileRequestDataContract request);
    }
}
