/*
 * Loads the patient profile and the prescription service behind an ERAR, and sends or closes ERARs
 * through the TorsaTro client. Send and close both stamp the responsible pharmacist from the
 * application context onto the request, falling back to Guid.Empty when none is set. Both also
 * turn TorsaTro service faults into a returned response rather than an exception. The patient
 * handler is created lazily once and then shared. The prescription and TorsaTro factories are
 * invoked again on each call.
 */
using Infrastructure.DataContract;
using System.Net.Sockets;
using System.ServiceModel;
using Infrastructure.Common.Helpers;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using System;
using System.Linq;
using Infrastructure.DataContract.Error;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.TorsaTro.Controller.Interface;

namespace Pharmacy.Presentation.TorsaTro.Controller
{
    /// <summary>
    /// Loads the patient and prescription data behind an ERAR detail and sends or closes the ERAR
    /// through the TorsaTro service.
    /// </summary>
    public class ErarDetailController :  IErarDetailController
    {
        private readonly IApplicationContext _applicationContext;
        /// <summary>
        /// The patient handler is created on first access through this property, so its factory
        /// runs at most once, and only if LoadPatient is called.
        /// </summary>
        protected IPatientDataHandler PatientDataHandler => _patientDataHandler.Value;

        private readonly Lazy<IPatientDataHandler> _patientDataHandler;
        /// <summary>
        /// The client factories are not cached: every service method calls the factory anew to
        /// obtain its client.
        /// </summary>
        private readonly Func<IPrescriptionServiceSimpleClient> _prescriptionClientFactory;
        private readonly Func<ITorsaTroServiceSimpleClient> _torsaTroClientFactory;

        public ErarDetailController(IApplicationContext applicationContext, Func<IPatientDataHandler> patientDataHandlerFactory, Func<IPrescriptionServiceSimpleClient> prescriptionClientFactory, Func<ITorsaTroServiceSimpleClient> torsaTroClientFactory)
        {
            _applicationContext = applicationContext;
            _patientDataHandler = new Lazy<IPatientDataHandler>(patientDataHandlerFactory);
            _prescriptionClientFactory = prescriptionClientFactory;
            _torsaTroClientFactory = torsaTroClientFactory;
        }

        public PatientDataContract LoadPatient(Guid patientUniqueId)
        {
            // Wraps the id in a DataContractBase, the request shape that GetFullProfile takes.
            return PatientDataHandler.GetFullProfile(new DataContractBase(patientUniqueId));
        }
       
        public PrescriptionServiceDataContract GetPrescriptionService(Guid prescriptionServiceUniqueId)
        {
            // FillInfosSection.All requests every info section of the prescription service.
            var getPrescriptionServiceDataContract = new GetPrescriptionServiceDataContract(prescriptionServiceUniqueId, FillInfosSection.All);

            var prescription = _prescriptionClientFactory().GetPrescriptionService(getPrescriptionServiceDataContract);

            return prescription;
        }

        public TorsaTroResponseBase CloseErar(TorsaTroCloseErarRequestDataContract torsaTroCloseErarRequest)
        {
            try
            {
                // Overwrites any pharmacist id already on the caller's request object. When no
                // responsible pharmacist is set, Guid.Empty is sent instead.
                torsaTroCloseErarRequest.ResponsiblePharmacistId = _applicationContext.PharmacystResponsible == null ? Guid.Empty : _applicationContext.PharmacystResponsible.Pharmacyst;
                return _torsaTroClientFactory().CloseERar(torsaTroCloseErarRequest);
            }
            catch (FaultException<TorsaTroJalsavanError> fe)
            {
                // Only TorsaTro service faults become a response whose Exception holds the
                // converted fault detail. Any other exception, such as a communication failure,
                // propagates to the caller.
                return new TorsaTroResponseBase()
                {
                    Exception = ExceptionHelper.ConvertException(fe.Detail)
                };
            }
        }

        public TorsaTroResponseBase SendErar(string eRarOid)
        {
            try
            {
                var client = _torsaTroClientFactory();
                // Unlike CloseErar, this builds the request itself from the ERAR oid, with the
                // same Guid.Empty fallback for a missing responsible pharmacist.
                var torsaTroSendErarRequest = new TorsaTroSendErarRequestDataContract()
                {
                    ResponsiblePharmacistId = _applicationContext.PharmacystResponsible == null ? Guid.Empty : _applicationContext.PharmacystResponsible.Pharmacyst,
                    ErarOid = eRarOid
                };

                return client.SendERar(torsaTroSendErarRequest);
            }
            catch (FaultException<TorsaTroJalsavanError> fe)
            {
                // Uses the same fault conversion as CloseErar, so callers read failures from
                // Exception instead of catching them.
                return new TorsaTroResponseBase()
                {
                    Exception = ExceptionHelper.ConvertException(fe.Detail)
                };
            }
        }
    }
}
