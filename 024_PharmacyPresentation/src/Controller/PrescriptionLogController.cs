/*
 * Fetches a prescription log by passing the request to a prescription service client, which the
 * factory creates anew on every call.
 */
using System;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Log;

namespace Pharmacy.Presentation.Controller
{
    public class PrescriptionLogController : IPrescriptionLogController
    {
        private readonly Func<IPrescriptionServiceSimpleClient> _prescriptionClientFactory;

        public PrescriptionLogController(Func<IPrescriptionServiceSimpleClient> prescriptionClientFactory)
        {
            _prescriptionClientFactory = prescriptionClientFactory;
        }

        public PrescriptionLogDataContract GetPrescriptionLog(PrescriptionLogRequestDataContract request)
        {
            // Returns the service's result as received.
            return _prescriptionClientFactory().GetPrescriptionLog(request);
        }
    }
}
