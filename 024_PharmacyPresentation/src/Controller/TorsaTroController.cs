/*
 * Gives the presentation layer access to TorsaTro operations plus patient and file service calls.
 * Most operations pair a public method that enqueues work on one of five queueable controllers,
 * chosen by index, with a private worker that calls the service client, in most cases turning a
 * TorsaTroJalsavanError fault into a response whose Exception is set. Requests that carry a
 * responsible pharmacist take it from the application context, or Guid.Empty when none is set.
 * Physician lookups are cached by license number and the last authorization is reused for the same
 * user, while a few methods call their client directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Error;
using Infrastructure.Proxy;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.Presentation.Context;


namespace Pharmacy.Presentation.Controller
{
    public class TorsaTroController : ITorsaTroController
    {
        /// <summary>
        /// Supplies the active user and the responsible pharmacist written into requests.
        /// </summary>
        private readonly IApplicationContext _applicationContext;
        /// <summary>
        /// Each call site invokes the factory to get the client it uses.
        /// </summary>
        private readonly Func<ITorsaTroServiceSimpleClient> _torsaTroClientFactory;
        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;
        private readonly Func<IFileServiceSimpleClient> _fileService;

        public TorsaTroController(IApplicationContext applicationContext,
                                     Func<ITorsaTroServiceSimpleClient> torsaTroClientFactory,
                                    Func<IPatientServiceSimpleClient> patientClientFactory, 
                                    Func<IFileServiceSimpleClient> fileService)
        {
            _applicationContext = applicationContext;
            _torsaTroClientFactory = torsaTroClientFactory;
            _patientClientFactory = patientClientFactory;
            _fileService = fileService;
        }

        /// <summary>
        /// Last authorization fetched by RunWithAuthorization; reused only while its Authorization
        /// is set and its UniqueId matches the active user's id.
        /// </summary>
        private TorsaTroAuthorizationDataContract ActiveAuthorization { get; set; }

        /// <summary>
        /// Per-instance queues addressed by position: 0 for authorization, pending requests,
        /// transaction counts, ready-to-pickup and the refill notification; 1 for physician lists;
        /// 2 for eRar lookups; 3 for listing documents; 4 for updating documents. Reordering these
        /// names shifts every index used below.
        /// </summary>
        private readonly List<QueueableController> _queueableControllers =
            QueueableController.InitList(new[]
                                         {
                                             "TorsaTroController.QueueableController0",
                                             "TorsaTroController.QueueableController1",
                                             "TorsaTroController.QueueableController2",
                                             "TorsaTroController.ListDocument",
                                             "TorsaTroController.UpdateDocument",
                                         });
        

        public void ListPhysicians(TorsaTroListPhysiciansRequestDataContract torsaTroListPhysiciansRequestDataContract,
                                   Action<TorsaTroListPhysiciansResponseDataContract> callback)
        {
            _queueableControllers[1]
                .Enqueue(torsaTroListPhysiciansRequestDataContract, ListPhysicians, callback);
        }

        /// <summary>
        /// Answers from the license cache where it can and asks the service only about licenses not
        /// yet seen. Example: a filter of "A", " ", "B", "B" with A cached drops the blank, puts
        /// A's cached entry in the result, reduces the filter to a single "B", calls the service
        /// for B, caches B with its match or null, then appends the service's physicians after A's.
        /// </summary>
        private TorsaTroListPhysiciansResponseDataContract ListPhysicians(TorsaTroListPhysiciansRequestDataContract torsaTroListPhysiciansRequestDataContract)
        {
            // Writes into the caller's request object, which is the same object later sent to the
            // service.
            torsaTroListPhysiciansRequestDataContract.ResponsiblePharmacistId =
                _applicationContext.PharmacystResponsible == null
                    ? Guid.Empty
                    : _applicationContext.PharmacystResponsible.Pharmacyst;
            var result = new TorsaTroListPhysiciansResponseDataContract
                         {
                             ListPhysicians = new TorsaTroListPhysiciansHeaderResponseDataContract
                                              {
                                                  PhysicianClinics = new List<TorsaTroListPhysiciansHeaderDataContract>()
                                              }
                         };

            // Drops null, empty and whitespace-only license numbers before they are used as cache
            // keys or sent to the service.
            torsaTroListPhysiciansRequestDataContract.FilterPhysiciansLicense.RemoveAll(string.IsNullOrWhiteSpace);
            foreach (var licenseNumber in torsaTroListPhysiciansRequestDataContract.FilterPhysiciansLicense)
            {
                if (_listPhysiciansErarEnableCache.ContainsKey(licenseNumber))
                {
                    var item = _listPhysiciansErarEnableCache[licenseNumber];
                    // A cached null marks a license the service was already asked about and
                    // returned no physician for, so it adds nothing here and is not asked about
                    // again.
                    if (item != null)
                    {
                        result.ListPhysicians.PhysicianClinics.Add(item);
                    }
                }
            }

            if (torsaTroListPhysiciansRequestDataContract.FilterPhysiciansLicense != null)
            {
                // Keeps only licenses with no cache entry, and Distinct leaves one copy of each so
                // it is requested and cached once; a repeated key would make the Add below throw.
                torsaTroListPhysiciansRequestDataContract.FilterPhysiciansLicense.RemoveAll(item => _listPhysiciansErarEnableCache.ContainsKey(item));
                torsaTroListPhysiciansRequestDataContract.FilterPhysiciansLicense = torsaTroListPhysiciansRequestDataContract.FilterPhysiciansLicense.Distinct().ToList();
            }

            TorsaTroListPhysiciansResponseDataContract physicians = null;
            // When every license was cached, no service call is made and the result holds cached
            // entries only.
            if(torsaTroListPhysiciansRequestDataContract.FilterPhysiciansLicense.Any())
            {
                try
                {
                    physicians = _torsaTroClientFactory().ListPhysicians(torsaTroListPhysiciansRequestDataContract);
                }
                catch (FaultException<TorsaTroJalsavanError> e)
                {
                    // On a fault the response carries only the converted exception; cached hits
                    // gathered above are dropped and nothing new is cached.
                    return new TorsaTroListPhysiciansResponseDataContract {Exception = ExceptionHelper.ConvertException(e.Detail)};
                }
            }
            foreach(var licence in torsaTroListPhysiciansRequestDataContract.FilterPhysiciansLicense)
            {
                TorsaTroListPhysiciansHeaderDataContract physician = null;
                if (physicians != null && physicians.ListPhysicians != null && physicians.ListPhysicians.PhysicianClinics != null)
                {
                    // Matches on the physician's professional license; the first match is the one
                    // cached.
                    physician = physicians.ListPhysicians.PhysicianClinics.FirstOrDefault(i=>i.Physician.ProfessionalLicense == licence);
                } 
                // Records every requested license, with null when the service returned no match,
                // so later calls skip it.
                _listPhysiciansErarEnableCache.Add(licence, physician);
            }

            if (physicians != null && physicians.ListPhysicians != null && physicians.ListPhysicians.PhysicianClinics != null)
            {
                // Appends every physician the service returned, not only those matched to a
                // requested license.
                physicians.ListPhysicians.PhysicianClinics.ForEach(item => result.ListPhysicians.PhysicianClinics.Add(item));
            }
            

            return result;
        }

        /// <summary>
        /// Keyed by license number and kept for the life of this controller; no code here removes
        /// entries, so a license cached as null stays without a physician for this instance.
        /// </summary>
        private readonly Dictionary<string, TorsaTroListPhysiciansHeaderDataContract> _listPhysiciansErarEnableCache
            = new Dictionary<string, TorsaTroListPhysiciansHeaderDataContract>();

        public void GetERarAsync(string eRarOid, Action<TorsaTroGetERarResponseDataContract> callback)
        {
            _queueableControllers[2].Enqueue(eRarOid, GetERar, callback);
        }

        /// <summary>
        /// Runs on queue 2 through GetERarAsync and, being internal, can also be called directly
        /// within the assembly; faults come back as the response's Exception.
        /// </summary>
        internal TorsaTroGetERarResponseDataContract GetERar(string eRarOid)
        {
            try
            {
                var client = _torsaTroClientFactory();
                TorsaTroGetErarRequestDataContract request = new TorsaTroGetErarRequestDataContract
                    {
                        ErarOid = eRarOid,
                        ResponsiblePharmacistId =
                            _applicationContext.PharmacystResponsible == null
                                ? Guid.Empty
                                : _applicationContext.PharmacystResponsible.Pharmacyst,
                    };
                return client.GetERar(request);
            }
            catch (FaultException<TorsaTroJalsavanError> e)
            {
                return new TorsaTroGetERarResponseDataContract
                    {
                        Exception = ExceptionHelper.ConvertException(e.Detail)
                    };
            }
        }

        public void ListERarByPrescription(IEnumerable<Guid> prescriptionUniqueIds, bool retrievePrescriptions, Action<TorsaTroListERarPrescriptionResponseDataContract> callback)
        {
            // Passes both the ids and the flag to the queue along with the two-parameter worker.
            _queueableControllers[2].Enqueue(prescriptionUniqueIds, retrievePrescriptions, ListERarByPrescription, callback);
        }

        private TorsaTroListERarPrescriptionResponseDataContract ListERarByPrescription(IEnumerable<Guid> prescriptionUniqueIds, bool retrievePrescriptions)
        {
            try
            {
                var client = _torsaTroClientFactory();
                TorsaTroListERarByPrescriptionRequestDataContract request = new TorsaTroListERarByPrescriptionRequestDataContract
                {
                    PrescriptionUniqueIds = prescriptionUniqueIds,
                    RetrievePrescriptions = retrievePrescriptions,
                    ResponsiblePharmacistId =
                        _applicationContext.PharmacystResponsible == null
                            ? Guid.Empty
                            : _applicationContext.PharmacystResponsible.Pharmacyst,
                };
                return client.ListERarByPrescription(request);
            }
            catch (FaultException<TorsaTroJalsavanError> e)
            {
                return new TorsaTroListERarPrescriptionResponseDataContract
                {
                    Exception = ExceptionHelper.ConvertException(e.Detail)
                };
            }
        }

        public void RunWithAuthorization(Action<TorsaTroAuthorizationDataContract> callback)
        {
            // Refetches when nothing is cached, when the cached Authorization is null (as after a
            // faulted fetch) or when another user has become active; otherwise the callback runs
            // at once on the calling thread with the cached value.
            if (ActiveAuthorization == null || ActiveAuthorization.Authorization == null || _applicationContext.ActiveUser.UserUid != ActiveAuthorization.UniqueId)
            {
                // Queue 0 is given an empty string as the worker's unused argument.
                _queueableControllers[0]
                        .Enqueue(string.Empty, GetAuthorization, auth =>
                            {
                                // The result is stored before the callback runs, so a call made
                                // from inside the callback already sees it.
                                ActiveAuthorization = auth;
                                callback(auth);
                            });
            }
            else
            {
                callback(ActiveAuthorization);
            }
        }

        private TorsaTroAuthorizationDataContract GetAuthorization(string emptyString)
        {
            try
            {
                return _torsaTroClientFactory().GetAuthorization();
            }
            catch(FaultException<TorsaTroJalsavanError>)
            {
                // A fault yields an authorization with a null Authorization instead of an
                // Exception, which RunWithAuthorization treats as absent and refetches next time.
                return new TorsaTroAuthorizationDataContract { Authorization = null };
            }
        }

        public void ListPendingRxRequest(Action<TorsaTroListPendingRxRequestResponseDataContract> callback)
        {
            _queueableControllers[0]
                    .Enqueue<string, TorsaTroListPendingRxRequestResponseDataContract>(string.Empty, ListPendingRxRequest, callback);
        }

        /// <summary>
        /// The string argument is not used; the service call takes no request.
        /// </summary>
        private TorsaTroListPendingRxRequestResponseDataContract ListPendingRxRequest(string emptyString)
        {
            try
            {
                return _torsaTroClientFactory().ListPendingRxRequest();
            }
            catch (FaultException<TorsaTroJalsavanError> e)
            {
                return new TorsaTroListPendingRxRequestResponseDataContract
                {
                    Exception = ExceptionHelper.ConvertException(e.Detail)
                };
            }
        }

        

        public void ListTransactionsCount(TorsaTroListTransactionsCountRequestDataContract request, Action<TorsaTroListTransactionsCountResponseDataContract> callback)
        {
            _queueableControllers[0].Enqueue(request, ListTransactionsCount, callback);
        }

        private TorsaTroListTransactionsCountResponseDataContract ListTransactionsCount(TorsaTroListTransactionsCountRequestDataContract request)
        {
            return _torsaTroClientFactory().ListTransactionsCount(request);
        }

        public void ListERarByPatient(Guid patientUniqueId, TorsaTroERarState[] states, Action<TorsaTroListERarResponseDataContract> callback)
        {
            _queueableControllers[2].Enqueue(patientUniqueId, states, ListERarByPatient, callback);
        }

        private TorsaTroListERarResponseDataContract ListERarByPatient(Guid patientUniqueId, TorsaTroERarState[] states)
        {
            try
            {
                var client = _torsaTroClientFactory();
                TorsaTroListERarRequestDataContract request = new TorsaTroListERarRequestDataContract
                {
                    PatientUniqueId = patientUniqueId,
                    States = states,
                    ResponsiblePharmacistId =
                        _applicationContext.PharmacystResponsible == null
                            ? Guid.Empty
                            : _applicationContext.PharmacystResponsible.Pharmacyst,
                };
                return client.ListERar(request);
            }
            catch (FaultException<TorsaTroJalsavanError> e)
            {
                return new TorsaTroListERarResponseDataContract
                {
                    Exception = ExceptionHelper.ConvertException(e.Detail)
                };
            }
        }

        public void SendReadyToPickup(TorsaTroNewRequestCommonDataContract request,
                                      Action<TorsaTroResponseBase> callback)
        {
            _queueableControllers[0].Enqueue(request, SendReadyToPickup, callback);
        }

        private TorsaTroResponseBase SendReadyToPickup(TorsaTroNewRequestCommonDataContract request)
        {
            return _torsaTroClientFactory().SendReadyToPickup(request);
        }

        public void PublishPendingPreAuthorizedRefillsNotification()
        {
            // Queued on queue 0 with no callback, since the service call returns nothing to hand
            // back.
            _queueableControllers[0].Enqueue(() => _torsaTroClientFactory().PublishPendingPreAuthorizedRefillsNotification(), false);
        }

        /// <summary>
        /// This method and the three after it run synchronously on the calling thread, outside any
        /// queue, so any exception from the client reaches the caller.
        /// </summary>
        public void DeletePatientPreAuthorization(Guid patientUniqueId)
        {
            _torsaTroClientFactory().DeletePatientPreAuthorization(patientUniqueId);
        }

        public bool IsPatientExists(Guid patientUniqueId)
        {
            return _patientClientFactory().IsPatientExists(patientUniqueId);
        }

        public void DeclineRequestPrescription(TorsaTroDeclineDataContract request)
        {
            _torsaTroClientFactory().DeclineRequestPrescription(request);
        }

        public void ExpireRequestPrescription(TorsaTroExpireRequestDataContract request)
        {
            _torsaTroClientFactory().ExpireRequestPrescription(request);
        }
        /// <summary>
        /// Listing and updating documents each have their own queue, 3 and 4.
        /// </summary>
        public void ListDocument(Action<TorsaTroListDocumentResponseDataContract> callback)
        {
            _queueableControllers[3].Enqueue(string.Empty, ListDocument, callback);
        }

        public void UpdateDocument(TorsaTroUpdateDocumentRequestDataContract request, Action<TorsaTroUpdateDocumentResponseDataContract> callback)
        {
            _queueableControllers[4].Enqueue(request, UpdateDocument, callback);
        }

        /// <summary>
        /// The string argument is not used; an empty request is sent.
        /// </summary>
        private TorsaTroListDocumentResponseDataContract ListDocument(string emptyString)
        {
            try
            {
                return _torsaTroClientFactory().ListDocument(new TorsaTroListDocumentRequestDataContract());
            }
            catch (FaultException<TorsaTroJalsavanError> e)
            {
                return new TorsaTroListDocumentResponseDataContract()
                {
                    Exception = ExceptionHelper.ConvertException(e.Detail)
                };
            }
        }

        private TorsaTroUpdateDocumentResponseDataContract UpdateDocument(TorsaTroUpdateDocumentRequestDataContract request)
        {
            try
            {
                return _torsaTroClientFactory().UpdateDocument(request);
            }
            catch (FaultException<TorsaTroJalsavanError> e)
            {
                return new TorsaTroUpdateDocumentResponseDataContract()
                {
                    Exception = ExceptionHelper.ConvertException(e.Detail)
                };
            }
        }

        /// <summary>
        /// Synchronous like the direct calls above, but faults are converted into the response's
        /// Exception as in the queued workers.
        /// </summary>
        public TorsaTroGetFileTokenByFileOIDResponseDataContract GetFileTokenByFileOID(TorsaTroGetFileTokenByFileOIDRequestDataContract request)
        {
            try
            {
                return _torsaTroClientFactory().GetFileTokenByFileOID(request);
            }
            catch (FaultException<TorsaTroJalsavanError> e)
            {
                return new TorsaTroGetFileTokenByFileOIDResponseDataContract()
                {
                    Exception = ExceptionHelper.ConvertException(e.Detail)
                };
            }
        }

        public TorsaTroGetDocumentFileResponseDataContract GetDocumentFile(TorsaTroGetDocumentFileRequestDataContract request)
        {
            try
            {
                // Goes through the file service client rather than the TorsaTro client, while
                // still catching TorsaTro faults.
                return _fileService().TorsaTroGetDocumentFile(request);
            }
            catch (FaultException<TorsaTroJalsavanError> e)
            {
                return new TorsaTroGetDocumentFileResponseDataContract()
                {
                    Exception = ExceptionHelper.ConvertException(e.Detail)
                };
            }
        }
    }
}
