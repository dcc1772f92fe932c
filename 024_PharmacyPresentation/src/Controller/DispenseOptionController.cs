/*
 * Supplies dispensing options by merging options read from the CDM data handler with a fixed set
 * of compliance packs from HardcodedCollections. A single lookup checks the compliance packs first
 * and falls back to the data handler. Full-list reads are queued through static
 * QueueableController entries, which run the private read and hand its result to a callback. The
 * data handler factory is invoked on every call rather than cached.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller.Params;
using Pharmacy.Presentation.DataHandler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Controller
{

    public class DispenseOptionController : IDispenseOptionController
    {
        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;
        protected readonly Func<IPatientServiceSimpleClient> PatientClient;
        protected readonly Func<ICdmDataHandler> CdmDataHandler;

        public DispenseOptionController(Func<IPharmacyCdmServiceSimpleClient> cdmClient,
            Func<IPatientServiceSimpleClient> patientClient,
            Func<ICdmDataHandler> cdmDataHandler)
        {
            CdmClient = cdmClient;
            PatientClient = patientClient;
            CdmDataHandler = cdmDataHandler;
        }

        public DispensingOptionDataContract ReadDispensingOption(DataContractBase dispensingOption)
        {
            // Matching is by UniqueId only, and a hit returns the hard-coded pack without ever
            // calling the data handler.
            var compliancePack = HardcodedCollections.GetCompliancePacks().FirstOrDefault(c => c.UniqueId == dispensingOption.UniqueId);
            if (compliancePack != null)
            {
                return compliancePack;
            }
            else
            {
                return CdmDataHandler().ReadDispensingOption(dispensingOption);
            }
        }

        /// <summary>
        /// This list is static, so every instance shares it. The indexes used below follow this
        /// name order: 0 is the possible-options read and 1 is the full read.
        /// </summary>
        readonly static List<QueueableController> QueueableControllers = QueueableController.InitList("DispenseOptionController.ReadAllPossibleDispensingOptions",
            "DispenseOptionController.ReadAllDispensingOptions");

        public void ReadAllDispensingOptions(Action<IEnumerable<DispensingOptionDataContract>> callback)
        {
            QueueableControllers[1].Enqueue<object, IEnumerable<DispensingOptionDataContract>>(null, ReadAllDispensingOptions, callback);
        }

        /// <summary>
        /// The parameter is ignored and exists only so this method fits the queue's one-argument
        /// work signature. Data handler options come first and compliance packs after, with no
        /// removal of duplicates.
        /// </summary>
        public IEnumerable<DispensingOptionDataContract> ReadAllDispensingOptions(object param)
        {
            var options = CdmDataHandler().ReadAllDispensingOptions().ToList();
            options.AddRange(HardcodedCollections.GetCompliancePacks().ToList());
            return options;
        }

        public void ReadAllPossibleDispensingOptions(StandardDispensingOption option, Action<ReadAllDispensingOptionResult> callback)
        {
            var readAllDispensingOptionParam = new ReadAllDispensingOptionParam { DispensingOption = option };
            QueueableControllers[0].Enqueue(readAllDispensingOptionParam, ReadAllDispensingOption, callback);
        }

        /// <summary>
        /// Does the same merge as the public read, but returns the request parameter inside the
        /// result so the callback can tell which standard option it asked about.
        /// </summary>
        private ReadAllDispensingOptionResult ReadAllDispensingOption(ReadAllDispensingOptionParam param)
        {
            var options = CdmDataHandler().ReadAllDispensingOptions().ToList();
            options.AddRange(HardcodedCollections.GetCompliancePacks().ToList());
            return new ReadAllDispensingOptionResult { Param = param, AllDispensingOption = options };
        }
    }
}
