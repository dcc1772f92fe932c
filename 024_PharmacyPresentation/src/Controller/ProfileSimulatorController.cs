/*
 * Supports a profile simulator by fetching monograph counts for a product and a patient's latest
 * prescription summaries. Both public calls are queued through static QueueableController entries,
 * which run the private worker and hand its result to the callback. Loading prescriptions also
 * replaces each coded sig with text in the current UI language. This takes one CDM service call
 * for each prescription that has a sig.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance;
using Pharmacy.DataContract.Vigilance.Enum;

namespace Pharmacy.Presentation.Controller
{
    public partial class ProfileSimulatorController : IProfileSimulatorController
    {
        private readonly Func<IProfessionalServiceSimpleClient> _professionalServiceClientFactory;
        private readonly Func<IPrescriptionServiceSimpleClient> _prescriptionClientFactory;
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;

        /// <summary>
        /// The list is shared by all instances. Index 0 serves monograph counts and index 1 serves
        /// prescription loads, matching the name order here.
        /// </summary>
        readonly static List<QueueableController> QueueableControllers =
            QueueableController.InitList("ProfileSimulatorController.GetMonographCount",
                "ProfileSimulatorController.LoadPrescriptions");

        public ProfileSimulatorController(Func<IProfessionalServiceSimpleClient> professionalServiceClientFactory,
            Func<IPrescriptionServiceSimpleClient> prescriptionClientFactory,
            Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory)
        {
            _professionalServiceClientFactory = professionalServiceClientFactory;
            _prescriptionClientFactory = prescriptionClientFactory;
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
        }

        public void GetMonographCount(string productIdentifier, Action<Dictionary<MonographType, int>> callback)
        {
            QueueableControllers[0].Enqueue(productIdentifier, GetMonographCount, callback);
        }

        public void LoadPrescriptions(Guid patientUniqueId,
            Action<List<PrescriptionServiceSummaryDataContract>> callback)
        {
            QueueableControllers[1].Enqueue(patientUniqueId, LoadListAsync, callback);
        }

        /// <summary>
        /// Wraps the identifier in a MonographDIN request and returns the service's count map as
        /// received, keyed by monograph type.
        /// </summary>
        private Dictionary<MonographType, int> GetMonographCount(string productIdentifier)
        {
            var monographRequest = new MonographDIN { ProductIdentifier = productIdentifier };
            var response = _professionalServiceClientFactory().GetMonographCount(monographRequest);
            return response.MonographCount;
        }

        private List<PrescriptionServiceSummaryDataContract> LoadListAsync(Guid patientUniqueId)
        {
            var lstPrescriptions = new List<PrescriptionServiceSummaryDataContract>();

            // An empty patient id returns an empty list without contacting the prescription
            // service.
            if (patientUniqueId != Guid.Empty)
            {
                var proxy = _prescriptionClientFactory();
                var param = new GetLastPrescriptionServiceBasicSummaryListDataContract
                {
                    PatientUniqueId = patientUniqueId
                };
                // Summaries are added in the order the service returns them. Each one is the
                // object from the service, with SigDecoded set on it directly.
                foreach (var bestPrescription in proxy.GetLastPrescriptionServiceSummaryList(param))
                {
                    // Prescriptions with a null or empty Sig skip decoding and keep whatever
                    // SigDecoded the service returned.
                    if (!string.IsNullOrEmpty(bestPrescription.Sig))
                    {
                        bestPrescription.SigDecoded = GetDecodedSig(bestPrescription.Sig);
                    }
                    lstPrescriptions.Add(bestPrescription);
                }
            }
            return lstPrescriptions;
        }

        /// <summary>
        /// Decodes the sig in the language of the user interface; the coded sig is kept when the
        /// service has no text in that language.
        /// </summary>
        private string GetDecodedSig(string codedSig)
        {
            // The language comes from CurrentUICulture on the thread that runs this method.
            var language = LanguageHelper.ConvertToSoftwareLanguage(CultureInfo.CurrentUICulture).ConvertToEnumLanguage();
            var decodedSigs = _pharmacyCdmClientFactory().ReadDecodedSig(new ReadDecodedSigDataContract { CodedSig = codedSig, Languages = new[] { language } });
            // Only that one language is requested, yet the match is still checked. A null
            // response, or no entry in that language, returns the coded sig unchanged.
            var decodedSig = decodedSigs?.FirstOrDefault(i => i.Language == language);
            return decodedSig != null ? decodedSig.DecodedSig : codedSig;
        }
    }
}
