/*
 * Loads dispensing options for autocomplete. It combines the CDM options with hardcoded compliance
 * packs, and adds the patient-service options that have no item code. Every read goes through one
 * static queue entry whose useLastAction mode depends on which public method was called. That
 * entry is created on the first call and replaced whenever a call asks for the other mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.Presentation.Controller.Params;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Controller
{
    public class DispensingOptionSearchAutoCompleteProviderController : IDispensingOptionSearchAutoCompleteProviderController
    {
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;
        /// <summary>
        /// Starts empty. SetQueueableControllWithProperUseLastActionParameter fills index 0 before
        /// any enqueue.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = new List<QueueableController>();
        /// <summary>
        /// Static like the queue entry, and set whenever the entry is created or rebuilt, so it
        /// always matches the mode of the shared entry.
        /// </summary>
        private static bool _lastUseLactActionValue;

        public DispensingOptionSearchAutoCompleteProviderController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory, Func<IPatientServiceSimpleClient> patientClientFactory)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
            _patientClientFactory = patientClientFactory;
        }

        /// <summary>
        /// Enqueues with useLastAction set to true.
        /// </summary>
        public void ReadAllDispensingOption(ReadAllDispensingOptionParam param, Action<ReadAllDispensingOptionResult> callback)
        {
            ReadDispensingOption(param, callback, true);
        }

        /// <summary>
        /// Same read as ReadAllDispensingOption, but enqueued with useLastAction set to false.
        /// </summary>
        public void ReadAllDispensingOptionForEach(ReadAllDispensingOptionParam param, Action<ReadAllDispensingOptionResult> callback)
        {
            ReadDispensingOption(param, callback, false);
        }

        private void ReadDispensingOption(ReadAllDispensingOptionParam param, Action<ReadAllDispensingOptionResult> callback, bool useLastAction=true)
        {
            // Must run before Enqueue, because index 0 does not exist until the first call creates
            // it.
            SetQueueableControllWithProperUseLastActionParameter(useLastAction);
            QueueableControllers[0].Enqueue(param, ReadAllDispensingOption, callback);
        }

        private void SetQueueableControllWithProperUseLastActionParameter(bool useLastAction)
        {
            if (QueueableControllers.Count == 0)
            {
                QueueableControllers.Add(new QueueableController("DispensingOptionSearchAutoCompleteProviderController.ReadDispensingOption", useLastAction, 0));    
                _lastUseLactActionValue = useLastAction;
            }
            else if (_lastUseLactActionValue != useLastAction)
            {
                // Replaces the shared entry with a new one in the requested mode. Alternating
                // calls to the two public methods therefore build a new entry each time.
                QueueableControllers[0] = new QueueableController("DispensingOptionSearchAutoCompleteProviderController.ReadDispensingOption", useLastAction, 0);
                _lastUseLactActionValue = useLastAction;
            }     
        }

        public ReadAllDispensingOptionResult ReadAllDispensingOption(ReadAllDispensingOptionParam param)
        {
            // ToList gives a list that can be changed, so the compliance packs can be appended
            // after the CDM options.
            var cdmDispensingOptions = _pharmacyCdmClientFactory().ReadAllDispensingOption().ToList();
            cdmDispensingOptions.AddRange(HardcodedCollections.GetCompliancePacks().ToList());

            var result = new ReadAllDispensingOptionResult
                            {
                                Param = param,
                                AllDispensingOption = cdmDispensingOptions,
                                AllNoneCdmDispensingOption = ReadAllNoneCdmDispensingOption().ToList()                                
                            };
            return result;
        }

        /// <summary>
        /// Returns an empty set when the patient service returns null.
        /// </summary>
        private IEnumerable<PharmacyDispensingOptionDataContract> ReadAllNoneCdmDispensingOption()
        {
            var dispensingOptnioPatientCollection = _patientClientFactory().ReadAllDispensingOptions();
            // Keeps only options whose ItemCode is null or has an empty UniqueId, and ToArray runs
            // the filter at once.
            return dispensingOptnioPatientCollection == null ? Enumerable.Empty<PharmacyDispensingOptionDataContract>() : dispensingOptnioPatientCollection.Where(d => d.ItemCode == null || d.ItemCode.UniqueId.Equals(Guid.Empty)).ToArray();
        }
    }
}
