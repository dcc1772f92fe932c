/*
 * Prepares PharmaNet complementary data for a prescription. It appends special consideration "41"
 * to a prescription service when the patient has a PharmaNetComm card. It reads dispensing
 * licences, pharmacy licences and list items from the CDM client. It imports prescriptions and
 * checks products through PrescriptionPharmacyHelper. The callback-based import, product check and
 * CheckAssignedDorvaFen calls go through one static queue that all instances share. The
 * four-argument GetImportDataFromPrescription overload builds the same helper directly and returns
 * its result without that queue. The insurance handler and third-party helper are wrapped in Lazy,
 * so each factory runs on first use and its result is then reused by the instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Pharmacy.Presentation.Controller;
using Infrastructure.Proxy;
using CommonServiceLocator;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.DataContract.Search;
using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;


namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    public class PrescriptionPharmaNetComplInfoController : IPrescriptionPharmaNetComplInfoController
    {
        /// <summary>
        /// Factory: each CdmClient() call obtains a client, so methods that need several calls
        /// fetch one and keep it in a local.
        /// </summary>
        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;
        private readonly Lazy<IThirdPartyHelper> _thirdPartyHelper;
        private readonly Lazy<IInsuranceDataHandler> _insuranceDataHandler;

        public PrescriptionPharmaNetComplInfoController(Func<IPharmacyCdmServiceSimpleClient> cdmClient, Func<IInsuranceDataHandler> insuranceDataHandler, Func<IThirdPartyHelper> thirdPartyHelper)
        {
            CdmClient = cdmClient;
            // Lazy<T> built from a factory delegate runs that factory once and caches the value
            // for later reads of ThirdPartyHelper.
            _thirdPartyHelper = new Lazy<IThirdPartyHelper>(thirdPartyHelper);
            _insuranceDataHandler = new Lazy<IInsuranceDataHandler>(insuranceDataHandler);
        }

        private IThirdPartyHelper ThirdPartyHelper
        {
            get { return _thirdPartyHelper.Value; }
        }

        private IInsuranceDataHandler InsuranceDataHandler
        {
            get { return _insuranceDataHandler.Value; }
        }

        /// <summary>
        /// Attention !!!!
        /// Assure que la relation des objets soit bien établis
        /// car le prescription service passé en paramètre
        /// n'est pas le même
        /// </summary>
        /// <param name="patient"></param>
        /// <param name="prescriptionService"></param>
        /// <param name="specialProgram"></param>
        public void PreFillSpecialConsiderations(PatientDataContract patient, PrescriptionServiceSpecificDataContract prescriptionService, SpecialProgramDataContract specialProgram)
        {
            // Only the first card with the PharmaNetComm agreement type is used. Without such a
            // card the method returns and the prescription service is left untouched.
            var insuranceCard = patient.PatientCardCollection.FirstOrDefault(c => c.AdjudicatorAgreementType == AdjudicatorAgreementType.PharmaNetComm);

            if (insuranceCard == null) return;

            var client = CdmClient();

            var criteria = new ThirdPartySpecialConsiderationSearchCriteriaDataContract();
            // The search is limited by keyword and by the unique id of the third party returned by
            // ReadRamq. The results are then filtered again below for an exact code of "41".
            criteria.Keywords = "41";
            criteria.FilterByThirdPartyUniqueId = InsuranceDataHandler.ReadRamq().UniqueId;

            var response = client.SearchThirdPartySpecialConsideration(criteria);
            // Each early return from here on leaves prescriptionService.SpecialConsiderations as
            // it was.
            if (response.Results == null) return;

            // String.Equals here is ordinal and case-sensitive, so only a code that is exactly
            // "41" is taken, and only the first such result.
            var thirdPartySpecialConsiderationDataContract = response.Results.FirstOrDefault(p => p.Detail.SpecialConsideration.Code.Equals("41"));
            if (thirdPartySpecialConsiderationDataContract == null) return;

            var specialConsideration = thirdPartySpecialConsiderationDataContract.Detail.SpecialConsideration;
            if (specialConsideration == null) return;

            // The existing entries are copied into a new list and the new entry is appended after
            // them. Nothing checks for an existing "41" entry, so calling this twice on the same
            // service adds two entries.
            var specialConsiderations = prescriptionService.SpecialConsiderations != null ? prescriptionService.SpecialConsiderations.ToList() : new List<ThirdPartySpecialConsiderationDataContract>();
            // The new entry points back to the card and the prescription service through
            // DataContractBase wrappers and starts today. SpecialConsiderationCode stays null when
            // SpecialConsiderationHelper classes the consideration as an "other" kind, and
            // ExceptionDrugCode stays null when no special program is given.
            specialConsiderations.Add(new ThirdPartySpecialConsiderationDataContract
            {
                PatientInsuranceCard = new DataContractBase(insuranceCard),
                PrescriptionService = new DataContractBase(prescriptionService),
                SpecialConsiderationCode = SpecialConsiderationHelper.IsOtherSpecialConsideration(specialConsideration)
                    ? null
                    : specialConsideration.Code,
                SpecialConsiderationId = new DataContractBase(specialConsideration),
                StartDate = new DateTime?(DateTime.Today),
                SpecialConsideration = specialConsideration,
                ThirdPartyUniqueId = insuranceCard.ThirdPartyUniqueId,
                AdjudicatorAgreementType = insuranceCard.AdjudicatorAgreementType,
                AutomaticSelection = SpecialConsiderationAutomaticSelection.ProgramConfiguration,
                AutoReevaluateOnUpdate = true,
                ExceptionDrugCode = specialProgram != null ? specialProgram.Code : null
            });
            // The list is a copy, so the array must be assigned back or the added entry would be
            // lost.
            prescriptionService.SpecialConsiderations = specialConsiderations.ToArray();

        }

        /// <summary>
        /// Requests the professional's licence of type Dispensing specifically; whatever the client
        /// returns, including null, is passed through unchanged.
        /// </summary>
        public HealthProfessionalLicenseDataContract GetHealthProfessionalDisLicense(Guid professionalUniqueId)
        {
            HealthProfessionalLicenseDataContract prescriber = CdmClient().ReadHealthProfessionalLicenseByType(new HealthProfessionalReadILicenseByTypeInfoDataContract
            {
                ProfessionalUniqueId = professionalUniqueId,
                LicenseType = LicenseType.Dispensing
            });
            return prescriber;
        }

        public string GetPharmacyLicense(Guid disThirdPartyUniqueId)
        {
            //Get Dispencer/facility id from ThirdPartyConfig
            TenantThirdPartyConfigurationDataContract tenantThirdPartyConfigDataContract = CdmClient().ReadTenantThirdPartyConfigurationByThirdParty(disThirdPartyUniqueId);
            // Null when no tenant configuration exists for that third party; otherwise its
            // PharmacyLicense.
            return tenantThirdPartyConfigDataContract == null ? null : tenantThirdPartyConfigDataContract.PharmacyLicense;
        }

        public ListItemDataContract GetListItem(Guid treatmentTypeUniqueId)
        {
            return CdmClient().ReadListItem(treatmentTypeUniqueId);
        }


        #region Import

        /// <summary>
        /// Worker run by the shared queue. Every call builds a fresh helper from the four values in
        /// importData and a newly obtained CDM client.
        /// </summary>
        public PrescriptionServiceDataContract GetImportDataFromPrescriptionAsync(ImportPrescriptionData importData)
        {
            PrescriptionPharmacyHelper h = new PrescriptionPharmacyHelper()
            {
                PatientLanguage = importData.PatientLanguage,
                DefaultCostBase = importData.DefaultCostBase,
                ActiveProvince = importData.ActiveProvince,
                CdmClientservice = CdmClient()
            };

            PrescriptionServiceDataContract prescription = h.GetImportDataFromPrescription(importData.Prescription);
            return prescription;
        }

        /// <summary>
        /// One static queue serves import, product check and dorvaFen check, so these requests run
        /// through it together across all instances of this controller.
        /// </summary>
        private static readonly QueueableController QueueableController = new QueueableController("PrescriptionPharmaNetComplInfoController.QueueableController", false, 0);

        /// <summary>
        /// The queue worker takes a single argument, so the four inputs are packed into
        /// ImportPrescriptionData before enqueuing.
        /// </summary>
        public void GetImportDataFromPrescription(PrescriptionServiceDataContract prescription, SoftwareLanguage patientLanguage, PriceType configDefaultCostBase, EnumCanadaProvince activeProvince, Action<PrescriptionServiceDataContract> callback)
        {
            var importData = new ImportPrescriptionData();
            importData.PatientLanguage = patientLanguage;
            importData.DefaultCostBase = configDefaultCostBase;
            importData.ActiveProvince = activeProvince;
            importData.Prescription = prescription;
            QueueableController.Enqueue(importData, GetImportDataFromPrescriptionAsync, callback);
        }


        #endregion

        #region CheckValidProduct

        public class CheckValidProductForImportData
        {
            public SoftwareLanguage PatientLanguage { get; set; }
            public PriceType DefaultCostBase { get; set; }
            public EnumCanadaProvince ActiveProvince { get; set; }
            public string ProductIdentifier { get; set; }
        }

        /// <summary>
        /// DefaultCostBase is never set on this path, and CheckValidProductAsync does not pass it
        /// to the helper either.
        /// </summary>
        public void CheckValidProduct(string productIdentifier, EnumCanadaProvince activeProvince, SoftwareLanguage patientLanguage, Action<bool> callback)
        {
            var importData = new CheckValidProductForImportData();
            importData.PatientLanguage = patientLanguage;
            importData.ActiveProvince = activeProvince;
            importData.ProductIdentifier = productIdentifier;
            QueueableController.Enqueue(importData, CheckValidProductAsync, callback);
        }

        /// <summary>
        /// True only when the response, its DataContract and its Results are all non-null and
        /// Results holds at least one item. For example, a response whose Results is empty gives
        /// false.
        /// </summary>
        public bool CheckValidProductAsync(CheckValidProductForImportData productData)
        {
            PrescriptionPharmacyHelper h = new PrescriptionPharmacyHelper()
            {
                PatientLanguage = productData.PatientLanguage,
                ActiveProvince = productData.ActiveProvince,
                CdmClientservice = CdmClient()
            };

            Response<AggregateSearchResultDataContract<ProductSearchResultDataContract>> productResponse = h.ReadProductByIdentifier(productData.ProductIdentifier);
            return (productResponse != null && productResponse.DataContract != null
                    && productResponse.DataContract.Results != null && productResponse.DataContract.Results.Any());
        }

        #endregion

        #region CheckAssignedDorvaFen

        /// <summary>
        /// Only disData reaches the queue; activeProvince and patientLanguage are not used by this
        /// method.
        /// </summary>
        public void CheckAssignedDorvaFen(DisPrescriptionSpecificDataContract disData, EnumCanadaProvince activeProvince, SoftwareLanguage patientLanguage, Action<bool> callback)
        {
            QueueableController.Enqueue(disData, CheckAssignedDorvaFenAsync, callback);
        }

        /// <summary>
        /// The result is simply the IsUnfilledPrescription flag of the given contract.
        /// </summary>
        public bool CheckAssignedDorvaFenAsync(DisPrescriptionSpecificDataContract disData)
        {
           return disData.IsUnfilledPrescription;
        }

        #endregion

        /// <summary>
        /// Does the same work as the queued import but runs at once in the caller and returns the
        /// prescription, so it is not ordered with requests waiting in the shared queue.
        /// </summary>
        public PrescriptionServiceDataContract GetImportDataFromPrescription(PrescriptionServiceDataContract prescription, SoftwareLanguage patientLanguage,
            PriceType configDefaultCostBase, EnumCanadaProvince activeProvince)
        {
            var importData = new ImportPrescriptionData();
            importData.PatientLanguage = patientLanguage;
            importData.DefaultCostBase = configDefaultCostBase;
            importData.ActiveProvince = activeProvince;
            importData.Prescription = prescription;

            PrescriptionPharmacyHelper h = new PrescriptionPharmacyHelper()
            {
                PatientLanguage = importData.PatientLanguage,
                DefaultCostBase = importData.DefaultCostBase,
                ActiveProvince = importData.ActiveProvince,
                CdmClientservice = CdmClient()
            };

            PrescriptionServiceDataContract p = h.GetImportDataFromPrescription(importData.Prescription);
            return p;
        }

        /// <summary>
        /// Carrier that lets the queued import receive its language, cost base, province and
        /// prescription as one object.
        /// </summary>
        public class ImportPrescriptionData
        {
            public SoftwareLanguage PatientLanguage { get; set; }
            public PriceType DefaultCostBase { get; set; }
            public EnumCanadaProvince ActiveProvince { get; set; }
            public PrescriptionServiceDataContract Prescription { get; set; }

        }
    }
}
