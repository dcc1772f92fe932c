/*
 * Manages claim cards for the patient module using two injected client factories. Creating,
 * listing and deleting cards goes to the CDM service, while the in-use check goes to the patient
 * service. Listing custom paper claim cards runs through a queue entry shared by all instances and
 * returns its array to a callback. Every other operation is a direct call that gets a client from
 * its factory each time.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Controller;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Infrastructure.DataContract;

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
    public class PaperClaimCardController : IPaperClaimCardController
    {
        #region Properties

        /// <summary>
        /// This list is static and shared by all instances. Its single entry, at index 0, serves
        /// only ReadAllCustomPaperClaimCards.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("PaperClaimCardController.ReadAllCustomPaperClaimCards");

        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;
        #endregion

        #region Constructors

        public PaperClaimCardController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory, Func<IPatientServiceSimpleClient> patientClientFactory)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
            _patientClientFactory = patientClientFactory;
        }

        #endregion

        # region FR53 IPaperClaimCardController Members

        /// <summary>
        /// The value the service returns is passed to the constructor of a new DataContractBase
        /// rather than returned as is.
        /// </summary>
        public DataContractBase CreateOrUpdateCompleteCard(CardDataContract card)
        {
            return new DataContractBase(_pharmacyCdmClientFactory().CreateOrUpdateCompleteCard(card));
        }

        public void ReadAllCustomPaperClaimCards(Action<CardDataContract[]> callback)
        {
            // The explicit type arguments are needed because a null argument gives the compiler no
            // type from which to infer the first parameter.
            QueueableControllers[0].Enqueue<object, CardDataContract[]>(null, ReadAllCustomPaperClaimCards, callback);
        }

        /// <summary>
        /// The object argument is ignored. The request asks only for custom paper claim cards, with
        /// beneficiaries and canvas and background data included.
        /// </summary>
        private CardDataContract[] ReadAllCustomPaperClaimCards(object unusedParam)
        {
            return _pharmacyCdmClientFactory().ReadAllCards(new ReadAllCardDataContract { ReturnCustomPaperClaimCardOnly = true, ReturnBeneficiaries = true, ReturnCanvasAndBackground = true });

            
        }

        public void DeleteCard(Guid cardUniqueId)
        {
            _pharmacyCdmClientFactory().DeleteCard(cardUniqueId);
        }

        /// <summary>
        /// This check uses the patient client, not the CDM client that the other card operations
        /// use.
        /// </summary>
        public Boolean IsCardUsed(Guid cardUniqueId)
        {
            return _patientClientFactory().IsCardUsed(cardUniqueId);
        }


        #endregion
    }
}
