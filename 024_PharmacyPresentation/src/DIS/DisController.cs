/*
 * Fetches prescription and patient-profile data from the DIS service client and hands profile
 * results to callers through callbacks. Each query builds a fresh client by invoking the injected
 * factory. Profile reads go through one of three shared search controllers, chosen by the
 * requested profile data type. Client exceptions inside profile reads are turned into failure
 * responses by DoQuery rather than thrown to the caller.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;

namespace Pharmacy.Presentation.DIS
{
    public class DisController : IDisController
    {
        public DisController(IApplicationContext applicationContext, IDisInteractionService disInteractionService, Func<IDisServiceSimpleClient> disClientFactory)
        {
            _applicationContext = applicationContext;
            _disInteractionService = disInteractionService;
            _disClientFactory = disClientFactory;
        }

        /// <summary>
        /// Static, so the three controllers are shared by every DisController instance; each one is
        /// indexed by the integer value of a DisProfileDataType member.
        /// </summary>
        private static readonly List<SearchController> SearchControllers = SearchController.InitList(3);

        private readonly IApplicationContext _applicationContext;
        private readonly IDisInteractionService _disInteractionService;
        /// <summary>
        /// Held only while ReadFullProfile hands a request to one of the shared search controllers.
        /// </summary>
        private readonly object _readFullProfileLock = new object();
        private readonly Func<IDisServiceSimpleClient> _disClientFactory;

        /// <summary>
        /// Returns null unless the client gives a non-null response with a result and Success
        /// status; client exceptions propagate here, since this call does not go through DoQuery.
        /// </summary>
        public PrescriptionServiceDataContract GetOriginalPrescription(PrescriptionServiceDataContract prescription)
        {
            var response = _disClientFactory().GetOriginalPrescription(prescription);            
            if (response != null && response.Result != null && response.Status == DisResponseStatus.Success)
            {
                return response.Result.Prescription;
            }
            return null;
        }

        public void ReadFullProfile(DataContractBase patient, Action<DisQueryResponse<DisProfileDataContract>> callback,
            DisProfileDataType disProfileDataType = DisProfileDataType.All)
        {
            lock (_readFullProfileLock)
            {
                // All three handled types run the same full-profile read and differ only in which
                // search controller receives it; any other value returns without calling the
                // callback.
                switch (disProfileDataType)
                {                  
                    default:
                        return;
                    case DisProfileDataType.All:
                        SearchControllers[(int)DisProfileDataType.All].Search(patient,
                        (DataContractBase p) => DoQuery(() => _disClientFactory().ReadFullProfile(p.UniqueId)), callback, false);
                        return;
                    case DisProfileDataType.ProfileData:
                        SearchControllers[(int)DisProfileDataType.ProfileData].Search(patient,
                            (DataContractBase p) => DoQuery(() => _disClientFactory().ReadFullProfile(p.UniqueId)), callback, false);
                        return;
                    case DisProfileDataType.RxSummaryData:
                        SearchControllers[(int)DisProfileDataType.RxSummaryData].Search(patient,
                        (DataContractBase p) => DoQuery(() => _disClientFactory().ReadFullProfile(p.UniqueId)), callback, false);
                        return;
                }
            }
        }

        /// <summary>
        /// Runs the service call and converts any exception into a Failure response carrying one
        /// visible issue with the exception message, so a failed call yields a response instead of
        /// an exception.
        /// </summary>
        private static DisQueryResponse<TResult> DoQuery<TResult>(Func<DisQueryResponse<TResult>> call)
        {
            try
            {
                return call.Invoke();
            }
            catch (Exception e)
            {
                return new DisQueryResponse<TResult>
                {
                    Status = DisResponseStatus.Failure,
                    Issues = new List<DisIssue> { new DisIssue { Visible = true, Text = e.Message } }
                };
            }
        }
    }
}
