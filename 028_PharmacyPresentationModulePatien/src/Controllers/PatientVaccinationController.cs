/*
 * Bridges the patient vaccination screens to the pharmacy CDM, appointment and patient services.
 * Most public methods take a callback and hand their argument, a private worker overload of the
 * same name and the callback to a queueable controller picked by index; the worker then calls the
 * matching service client. ReadAllPersonalRelationships returns cached relationships directly and
 * otherwise queues a load followed by a callback. The user lookup and the full-profile methods
 * call their services directly and return the result. Clients come from factories invoked on each
 * call, and the CDM data handler is built lazily on first use.
 */
using Infrastructure.Common.Context;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
    public class PatientVaccinationController : IPatientVaccinationController
    {
        #region [ Readonly Fields ]
        /// <summary>
        /// The factory fields are invoked on every service call rather than one client being kept
        /// in a field.
        /// </summary>
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        /// <summary>
        /// Wraps the injected handler factory so that it runs only when CdmDataHandler is first
        /// read; Lazy's default mode lets only one thread run it.
        /// </summary>
        private readonly Lazy<ICdmDataHandler> _cdmDataHandler;
        private readonly Func<IAppointmentServiceSimpleClient> _appointmentClientFactory;
        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;

        #endregion

        #region [ Properties ]
        
        protected ICdmDataHandler CdmDataHandler
        {
            get { return _cdmDataHandler.Value; }
        }
        #endregion
        #region [ Constructor ]

        /// <summary>
        /// The handler factory is only stored here, not called, so building the controller does not
        /// create the CDM data handler.
        /// </summary>
        public PatientVaccinationController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory,
            Func<ICdmDataHandler> cdmDataHandler,
            Func<IAppointmentServiceSimpleClient> appointmentClientFactory,
            Func<IPatientServiceSimpleClient> patientClientFactory
            )
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
            _cdmDataHandler = new Lazy<ICdmDataHandler>(cdmDataHandler);
            _appointmentClientFactory = appointmentClientFactory;
            _patientClientFactory = patientClientFactory;
        }
        #endregion

        #region [ Queueables ]

        /// <summary>
        /// Each entry's position is the index the methods below use, for example 3 for
        /// GetPatientVaccinationsSummary. Inserting or reordering a name shifts every later index
        /// and makes methods enqueue on another entry's controller. Each name is the class name
        /// joined to the method name.
        /// </summary>
        static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
            typeof(PatientVaccinationController).Name + ("." + nameof(ReadAllProductSigs)),
            typeof(PatientVaccinationController).Name + ("." + nameof(ReadDecodedSig)),
            typeof(PatientVaccinationController).Name + ("." + nameof(ReadAllPersonalRelationships)),
            typeof(PatientVaccinationController).Name + ("." + nameof(GetPatientVaccinationsSummary)),
            typeof(PatientVaccinationController).Name + ("." + nameof(GetPendingVaccinations)),
            typeof(PatientVaccinationController).Name + ("." + nameof(ListVaccinations)),
            typeof(PatientVaccinationController).Name + ("." + nameof(ListVaccinationBoosters))
        );
        #endregion [ Queueables ]

        #region [ ReadAllProductSigs ]
        public void ReadAllProductSigs(Guid productPackUniqueId, Action<ProductSigDataContract[]> callback)
        {
            // Passes the id, the private worker overload below and the callback to the first
            // queueable; the caller receives the result only through the callback.
            QueueableControllers[0].Enqueue(productPackUniqueId, ReadAllProductSigs, callback);
        }

        ProductSigDataContract[] ReadAllProductSigs(Guid productPackUniqueId)
        {
            return _pharmacyCdmClientFactory().ReadAllProductSigs(productPackUniqueId);
        }
        #endregion

        #region [ ReadDecodedSig ]

        public void ReadDecodedSig(ReadDecodedSigDataContract dataContract, Action<DecodedSigDataContract[]> callback)
        {
            QueueableControllers[1].Enqueue(dataContract, ReadDecodedSig, callback);
        }

        DecodedSigDataContract[] ReadDecodedSig(ReadDecodedSigDataContract dataContract)
        {
            return _pharmacyCdmClientFactory().ReadDecodedSig(dataContract);
        }

        #endregion

        #region [ ReadAllPersonalRelationships ]

        public PersonalRelationshipDataContract[] ReadAllPersonalRelationships(Action<PersonalRelationshipDataContract[]> personalRelationshipsAvailableCallback)
        {
            // When relationships are already cached they are returned synchronously and the
            // callback is never invoked, so callers must handle both a non-null return and a later
            // callback.
            if (CdmDataHandler.IsPersonalRelationshipCached)
                return CdmDataHandler.ReadAllPersonalRelationship();

            // The loading action is typed to produce the relationship array that the callback
            // action is typed to accept, and only the callback action is flagged RunOnUI. Both
            // capture SecurityContext.Current as read here on the calling thread.
            var queueActions = new List<QueueableAction>
            {
                new QueueableAction<object, PersonalRelationshipDataContract[]>(o => CdmDataHandler.ReadAllPersonalRelationship(), SecurityContext.Current),
                new QueueableAction<PersonalRelationshipDataContract[]>(personalRelationshipsAvailableCallback, SecurityContext.Current)
                {
                    RunOnUI = true
                }
            };

            QueueableControllers[2].QueueAction(queueActions, false);
            // Null marks the uncached path: the data arrives later through
            // personalRelationshipsAvailableCallback.
            return null;
        }
        #endregion

        #region ReadListOfApplicationUsersIncludingDeleted

        /// <summary>
        /// Not queued: runs the service call on the caller's thread and returns its result
        /// directly.
        /// </summary>
        public ApplicationUserDataContract[] ReadListOfApplicationUsersIncludingDeleted(GuidListDataContract guidListDataContract)
        {
            return _pharmacyCdmClientFactory().ReadListOfApplicationUsersIncludingDeleted(guidListDataContract);
        }
        #endregion [ ReadListOfApplicationUsersIncludingDeleted ]

        #region [ GetPatientVaccinationsSummary ]
        public void GetPatientVaccinationsSummary(DateTime date, Action<PatientAppointmentSummaryDataContract[]> callback)
        {
            QueueableControllers[3].Enqueue(date, GetPatientVaccinationsSummary, callback);
        }

        PatientAppointmentSummaryDataContract[] GetPatientVaccinationsSummary(DateTime date)
        {
            // Queries a window of exactly one day starting at the given time, with both ends
            // converted by ToUniversalTime. A local 09:00 gives 09:00 to 09:00 the next day in
            // UTC, so passing local midnight covers that whole local day.
            return _appointmentClientFactory().GetPatientVaccinationsSummary(new GetPatientVaccinationsSummaryRequestDataContract()
            {
                StartFrom = date.ToUniversalTime(),
                StartTo = date.AddDays(1).ToUniversalTime()
            }).ToArray();
        }
        #endregion [ GetPatientVaccinationsSummary ]

        #region [ Get Pending Vaccinations ]
        
        public void GetPendingVaccinations(GetPendingVaccinationsRequestDataContract request, Action<VaccinationDataContract[]> callback)
        {
            QueueableControllers[4].Enqueue(request, GetPendingVaccinations, callback);
        }

        VaccinationDataContract[] GetPendingVaccinations(GetPendingVaccinationsRequestDataContract request)
        {
            // ToArray copies the service's sequence into the array type the callback expects; the
            // two list methods below do the same.
            return _patientClientFactory().GetPendingVaccinations(request).ToArray();
        }

        #endregion [ Get Pending Vaccinations ]

        #region [ List Vaccinations ]


        public void ListVaccinations(ListVaccinationsRequestDataContract request, Action<VaccinationDataContract[]> callback)
        {
            QueueableControllers[5].Enqueue(request, ListVaccinations, callback);
        }

        VaccinationDataContract[] ListVaccinations(ListVaccinationsRequestDataContract request)
        {
            return _patientClientFactory().ListVaccinations(request).ToArray();
        }

        #endregion [ List Vaccinations ]

        #region [ List Vaccination Boosters ]

        public void ListVaccinationBoosters(ListVaccinationBoostersRequestDataContract request, Action<VaccinationBoosterDataContract[]> callback)
        {
            QueueableControllers[6].Enqueue(request, ListVaccinationBoosters, callback);
        }

        VaccinationBoosterDataContract[] ListVaccinationBoosters(ListVaccinationBoostersRequestDataContract request)
        {
            return _patientClientFactory().ListVaccinationBoosters(request).ToArray();
        }

        #endregion [ List Vaccination Boosters ]

        #region [ Get Patient Full Profile ]

        /// <summary>
        /// Synchronous like the user lookup; requests every profile section through
        /// LoadProfileSection.All.
        /// </summary>
        public PatientDataContract GetPatientFullProfile(Guid patientUniqueId)
        {
            return _patientClientFactory().GetFullProfile(new PatientGetFullProfileRequest
            {
                UniqueId = patientUniqueId,
                SectionToLoad = LoadProfileSection.All
            });
        }
        #endregion [ Get Patient Full Profile ]
    }
}
