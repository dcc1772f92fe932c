/*
 * Reads and updates prescriptions through a prescription service client, and turns coded sigs into
 * decoded text through the CDM client taken from the base class. GetOriginalRx and Update hand
 * their work to two named queue entries created once for the class. GetDecodedSig and Read run
 * their private overloads at once and pass the result straight to the callback. GetOriginalRx
 * reads the prescription first and looks up the prescriber only afterwards, so HealthProfessional
 * is filled only when a prescription came back with a non-empty prescriber id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Infrastructure.Common.CacheManager;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Pharmacy.Presentation.Controller;
using Infrastructure.Proxy;
using CommonServiceLocator;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    public class PrescriptionOriginalRxController : PrescriptionDetailController, IPrescriptionOriginalRxController
    {
        /// <summary>
        /// Held as a factory, so each PrescriptionClient() call asks for a client again; Read and
        /// Update therefore never share a client object stored on this instance.
        /// </summary>
        protected readonly Func<IPrescriptionServiceSimpleClient> PrescriptionClient;

        public PrescriptionOriginalRxController(Func<IPharmacyCdmServiceSimpleClient> cdmClient,
            Func<IProfessionalServiceSimpleClient> professionalServicesClient,
            Func<IPrescriptionServiceSimpleClient> prescriptionClient,
            Func<DictionnaryCacheManager<PackDataContract>> cachePacks) : base(cdmClient, professionalServicesClient, cachePacks)
        {
            PrescriptionClient = prescriptionClient;
        }

        #region QueueableControllers
        /// <summary>
        /// Static list shared by all instances: GetOriginalRx uses index 0 and Update uses index 1,
        /// so the order of these names must stay in step with those indexes.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("PrescriptionOriginalRxController.GetOriginalRx",
          "PrescriptionOriginalRxController.Update");
        #endregion

        public void GetOriginalRx(ReloadOriginalRxParam param, Action<ReloadOriginalRxResult> callback)
        {
            QueueableControllers[0].Enqueue(param, GetOriginalRx, callback);
        }

        /// <summary>
        /// Worker run by the queue entry. Example: a null or Guid.Empty id skips the read,
        /// Prescription stays null, the prescriber lookup is skipped too, and an empty result goes
        /// back to the callback.
        /// </summary>
        private ReloadOriginalRxResult GetOriginalRx(ReloadOriginalRxParam param)
        {
            ReloadOriginalRxResult res = new ReloadOriginalRxResult();

            if (param.PrescriptionSpecificUniqueId != null && param.PrescriptionSpecificUniqueId != Guid.Empty)
            {
                res.Prescription = PrescriptionClient().Read(param.PrescriptionSpecificUniqueId.Value);
            }

            if (res.Prescription != null
       && res.Prescription.Common.PrescriberUniqueId != Guid.Empty)
            {
                // The view model comes from the service locator on every call rather than through
                // the constructor.
                PrescriberSearchViewModel prescriberSearchViewModel = ServiceLocator.Current.GetInstance<PrescriberSearchViewModel>();
                res.HealthProfessional = prescriberSearchViewModel.GetHealthProfessional(res.Prescription.Common.PrescriberUniqueId);
            }
            return res;
        }

        public void GetDecodedSig(GetDecodedSigDataContract param, Action<string> callback)
        {
            callback(GetDecodedSig(param));
        }

        /// <summary>
        /// Falls back to the coded sig in three cases: CodedSig is null or empty, the service
        /// returns null, or no decoded entry matches Languages[0]. Only the first requested
        /// language is accepted; with Languages = [fr, en] and only an en entry returned, the coded
        /// sig comes back. Languages must hold at least one entry whenever CodedSig is set.
        /// </summary>
        private string GetDecodedSig(GetDecodedSigDataContract param)
        {
            if (string.IsNullOrEmpty(param.CodedSig))
            {
                return param.CodedSig;
            }
            DecodedSigDataContract[] decodedSigs = CdmClient().ReadDecodedSig(new ReadDecodedSigDataContract
            {
                CodedSig = param.CodedSig,
                Languages = param.Languages.ToArray()
            });

            if (decodedSigs != null && decodedSigs.Any(i => i.Language == param.Languages[0]))
            {
                return decodedSigs.First(i => i.Language == param.Languages[0]).DecodedSig;
            }

            return param.CodedSig;
        }


        /// <summary>
        /// With a null callback the prescription is not read at all.
        /// </summary>
        public void Read(Guid prescriptionUniqueId, Action<PrescriptionDataContract> callback)
        {
            if (callback != null)
            {
                callback(Read(prescriptionUniqueId));
            }
        }

        private PrescriptionDataContract Read(Guid prescriptionUniqueId)
        {
            return PrescriptionClient().Read(prescriptionUniqueId);
        }

        public void Update(PrescriptionDataContract dataContract, Action<bool> callback)
        {
            QueueableControllers[1].Enqueue(dataContract, Update, callback);
        }

        /// <summary>
        /// Reports true once the client call returns; this method has no path that returns false.
        /// </summary>
        private bool Update(PrescriptionDataContract dataContract)
        {
            PrescriptionClient().Update(dataContract);
            return true;
        }

        /// <summary>
        /// Served from HardcodedCollections with no service call.
        /// </summary>
        public ProvinceDataContract[] ReadAllProvince()
        {
            return HardcodedCollections.Provinces;
        }       
    }
}
