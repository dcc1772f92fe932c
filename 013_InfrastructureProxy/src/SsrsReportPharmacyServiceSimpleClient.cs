/*
 * Wraps a service client for producing reports and loading report parameters behind one proxy
 * class, and gates every call on a shared user-context flag. The constructor resolves the
 * user-context object and the service client from a Unity container. Each public operation then
 * runs the same steps: check IsActive, let ServiceRepair.AutoRepair act on the client field, wrap
 * the argument in a Request and pass it with the client's method to ServiceRepair.Execute, check
 * IsActive again, and unwrap DataContract. The client field is passed by reference to both
 * helpers, so they can swap the instance this class holds. ResetUserContext closes an opened
 * client and resolves a replacement, and EndPointAddress reads or writes the address on whichever
 * client is current.
 */
using System.ServiceModel;
using System.ServiceModel.Configuration;
using Infrastructure.DataContract.Ssrs;
using Infrastructure.Interface;
using Infrastructure.Common;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Unity;
using Infrastructure.Common.Context;

namespace Infrastructure.Proxy
{
	/// <summary>
	/// Represents a SsrsReportPharmacyService proxy that is used for simple service calls with repair ability. This type implements <see cref="ISsrsReportPharmacyServiceSimpleClient" />.
	/// </summary>
	public class SsrsReportPharmacyServiceSimpleClient : ISsrsReportPharmacyServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
	{
		#region Fields

		/// <summary>
		/// The client used for service calls.
		/// </summary>
		private ISsrsReportPharmacyService _client;

		/// <summary>
		/// The container that will be used to build the client.
		/// </summary>
		private readonly IUnityContainer _container;

		/// <summary>
		/// Supports updating the proxy user context
		/// </summary>
		private readonly IUserContextSensitive _userContextSensitive;

		#endregion

		#region .ctor

		/// <summary>
		/// Requires a container that can resolve both IUserContextSensitive and
		/// ISsrsReportPharmacyService. The user-context object is resolved once and kept for the
		/// life of this proxy, while the client can be replaced later by ResetUserContext or
		/// through the ref parameters of the ServiceRepair helpers.
		/// </summary>
		public SsrsReportPharmacyServiceSimpleClient(IUnityContainer container)
		{
			// Kept because the ServiceRepair helpers and InitializeClient need the same container
			// again after construction, to work with replacement clients.
			_container = container;
			// Resolved before the client so that every operation's IsActive checks have an object
			// to read; the field is readonly and is never reassigned.
			_userContextSensitive = container.Resolve<IUserContextSensitive>();
			// At this point _client still holds its default null, so the condition is true and a
			// client is resolved on every construction.
			if (_client == null) InitializeClient();
		}

		#endregion

		#region Helpers

		/// <summary>
		/// The place where this class assigns _client itself. The constructor and ResetUserContext
		/// use it, and the ServiceRepair helpers can also assign the field through their ref
		/// parameter.
		/// </summary>
		private void InitializeClient()
		{
			// Whatever instance the container hands back replaces the previous reference; the old
			// one is not closed here, so ResetUserContext closes it before calling this method.
			_client = _container.Resolve<ISsrsReportPharmacyService>();
		}

        /// <summary>
        /// Forwards to the current client instead of storing a value, so an address applies to the
        /// instance held at that moment; after _client is swapped, the getter reports the
        /// replacement's address.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
			// The cast requires the resolved client to also implement IEndPointAddress; any other
			// client type makes this cast throw InvalidCastException.
			get { return ((IEndPointAddress)_client).EndPointAddress; }
			// Writes go to the current instance only, so a client resolved later does not receive
			// this value through this setter.
			set { ((IEndPointAddress)_client).EndPointAddress = value; }
        }

        #endregion

		#region Methods

        /// <summary>
        /// Returns the report the service produces for the given parameters, or null when the user
        /// context is inactive before the call or after it returns. For example, if IsActive is
        /// true on entry and false once Execute finishes, the service is still called but its
        /// result is dropped and null comes back. Callers must therefore treat null as "no report"
        /// rather than as an error.
        /// </summary>
        public SsrsReportDataContract GenerateAmbulatoryExpensivePrescriptionListReport(
			AmbulatoryExpensivePrescriptionListReportParametersDataContract request)
        {
            // Checked first so that no repair attempt and no remote call happen while the context
            // is inactive.
            if (!_userContextSensitive.IsActive) return null;
            
            // Runs before the argument list of Execute is evaluated. This matters because the
            // delegate on the next line is bound to whatever instance _client holds at that
            // moment.
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            // C# evaluates arguments left to right, so
            // _client.GenerateAmbulatoryExpensivePrescriptionListReport captures the instance left
            // by AutoRepair. The caller's argument goes into DataContract with no null check at
            // this level.
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateAmbulatoryExpensivePrescriptionListReport,
               new Request<AmbulatoryExpensivePrescriptionListReportParametersDataContract> { DataContract = request }, true);
            // The second check covers a context that turned inactive while the call was in flight,
            // so a result obtained for it is not handed back.
            if (!_userContextSensitive.IsActive) return null;
            // response is read without a null check, so this line relies on Execute always
            // returning a response object.
            return response.DataContract;
        }

        /// <summary>
        /// Same guard, repair, execute and guard sequence as the other Generate methods. Only the
        /// service operation and the AuditSalesReportParametersDataContract request type differ,
        /// and the result is an SsrsReportDataContract or null.
        /// </summary>
        public SsrsReportDataContract GenerateAuditSalesReport(
			AuditSalesReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            // Passing the field by reference lets AutoRepair store a different client in _client,
            // which the Execute call below then uses.
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateAuditSalesReport,
               new Request<AuditSalesReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Wraps the auto-refill program parameters in a Request and returns the service's
        /// SsrsReportDataContract; an inactive context at either check yields null instead.
        /// </summary>
        public SsrsReportDataContract GenerateAutoRefillProgramReport(
			AutoRefillProgramReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateAutoRefillProgramReport,
               new Request<AutoRefillProgramReportParametersDataContract> { DataContract = request }, true);
            // Without this check, a report obtained for a context that has since gone inactive
            // would be returned to the caller.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the balance-owing list report. Like its siblings it returns null rather than
        /// throwing when the user context is inactive, so a null result does not by itself show
        /// that the service call failed.
        /// </summary>
        public SsrsReportDataContract GenerateBalanceOwingListReport(
			BalanceOwingListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            // Execute receives the client field by reference as well, so it can also leave a
            // different client in _client for the next operation.
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateBalanceOwingListReport,
               new Request<BalanceOwingListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Unlike most Generate methods, its name lacks the Report suffix. It follows the same
        /// pattern with a CompoundPreparationSheetReportParametersDataContract request.
        /// </summary>
        public SsrsReportDataContract GenerateCompoundPreparationSheet(
			CompoundPreparationSheetReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            // The type wrapped in Request<> here is the same parameter type this method accepts,
            // and the caller's object is passed through unchanged.
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateCompoundPreparationSheet,
               new Request<CompoundPreparationSheetReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sends the detailed-sales parameters inside a new Request and returns only the
        /// DataContract of the response.
        /// </summary>
        public SsrsReportDataContract GenerateDetailedSalesReport(
			DetailedSalesReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            // The delegate is created from the current _client after AutoRepair, so any client
            // that AutoRepair installs is the one whose operation runs.
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateDetailedSalesReport,
               new Request<DetailedSalesReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Differs from GenerateAmbulatoryExpensivePrescriptionListReport only in the service
        /// operation called and the request type; the guards and helpers are the same.
        /// </summary>
        public SsrsReportDataContract GenerateExpensivePrescriptionListReport(
			ExpensivePrescriptionListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateExpensivePrescriptionListReport,
               new Request<ExpensivePrescriptionListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Every call builds a new Request object, so nothing from an earlier request carries over.
        /// The state shared across calls is limited to the three fields.
        /// </summary>
        public SsrsReportDataContract GenerateFollowUpsReport(
			FollowUpsReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateFollowUpsReport,
               new Request<FollowUpsReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Trace: with IsActive false on entry, the method returns null at the first check, and
        /// neither AutoRepair nor the service is called.
        /// </summary>
        public SsrsReportDataContract GenerateGenericProductSubstitutionReport(
			GenericProductSubstitutionReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateGenericProductSubstitutionReport,
               new Request<GenericProductSubstitutionReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Trace: with IsActive true at both checks, the result is the SsrsReportDataContract held
        /// by Execute's response, which can itself be null if the response carries none.
        /// </summary>
        public SsrsReportDataContract GenerateIncidentsReport(
			IncidentsReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            // The incidents parameters are wrapped as
            // Request<IncidentsReportParametersDataContract>; changing the request type here would
            // also require a matching service operation signature.
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateIncidentsReport,
               new Request<IncidentsReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the inventory-history report. AutoRepair runs on every invocation, before each
        /// service call, rather than only after a failure.
        /// </summary>
        public SsrsReportDataContract GenerateInventoryHistoryReport(
			InventoryHistoryReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateInventoryHistoryReport,
               new Request<InventoryHistoryReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Same pattern for the general inventory report, which is a separate service operation
        /// from the inventory-history report above.
        /// </summary>
        public SsrsReportDataContract GenerateInventoryReport(
			InventoryReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateInventoryReport,
               new Request<InventoryReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Producing the notes report takes a NotesReportParametersDataContract, whereas
        /// LoadNotesReportParameters further down takes no argument and sends an EmptyDataContract.
        /// </summary>
        public SsrsReportDataContract GenerateNotesReport(
			NotesReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateNotesReport,
               new Request<NotesReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Both the container and the client field go to each helper, which gives the helpers what
        /// they need to resolve a new client from the same container that built the first one.
        /// </summary>
        public SsrsReportDataContract GeneratePatientDistributionReport(
			PatientDistributionReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GeneratePatientDistributionReport,
               new Request<PatientDistributionReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns null in two separate situations: an inactive context before the call, and one
        /// that turns inactive during it. The caller cannot tell them apart from the return value.
        /// </summary>
        public SsrsReportDataContract GeneratePatientJustificationReport(
			PatientJustificationReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GeneratePatientJustificationReport,
               new Request<PatientJustificationReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Pairs with LoadPatientListReportBasedOnDispenseParameters, whose name orders the words
        /// differently; both use PatientListBasedOnDispenseReportParametersDataContract.
        /// </summary>
        public SsrsReportDataContract GeneratePatientListBasedOnDispenseReport(
			PatientListBasedOnDispenseReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GeneratePatientListBasedOnDispenseReport,
               new Request<PatientListBasedOnDispenseReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the plain patient list report, a separate operation from the dispense-based
        /// list above, with its own PatientListReportParametersDataContract.
        /// </summary>
        public SsrsReportDataContract GeneratePatientListReport(
			PatientListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GeneratePatientListReport,
               new Request<PatientListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes a parameters contract, while the matching Load method takes nothing and sends an
        /// EmptyDataContract.
        /// </summary>
        public SsrsReportDataContract GeneratePatientMedsCheckListReport(
			PatientMedsCheckListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GeneratePatientMedsCheckListReport,
               new Request<PatientMedsCheckListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns the payment summary report for the supplied parameters, or null when the shared
        /// context is inactive at either check.
        /// </summary>
        public SsrsReportDataContract GeneratePaymentSummaryReport(
			PaymentSummaryReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            // Any exception raised inside AutoRepair or Execute is not caught here, so it reaches
            // the caller and skips the second IsActive check.
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GeneratePaymentSummaryReport,
               new Request<PaymentSummaryReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the postdated-dispenses report using
        /// PostdatedDispensesReportParametersDataContract, with the same two IsActive gates as
        /// every other operation.
        /// </summary>
        public SsrsReportDataContract GeneratePostdatedDispensesReport(
			PostdatedDispensesReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GeneratePostdatedDispensesReport,
               new Request<PostdatedDispensesReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// The request type name is long, but the flow is identical: one pre-check, a repair step,
        /// one Execute, one post-check, then unwrapping.
        /// </summary>
        public SsrsReportDataContract GeneratePreAuthorizedRefillsProgramsStatusReport(
			PreAuthorizedRefillsProgramsStatusReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GeneratePreAuthorizedRefillsProgramsStatusReport,
               new Request<PreAuthorizedRefillsProgramsStatusReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the prescriber list report; the request object is not copied or altered by this
        /// method before it is wrapped.
        /// </summary>
        public SsrsReportDataContract GeneratePrescriberListReport(
			PrescriberListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GeneratePrescriberListReport,
               new Request<PrescriberListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the prescription list report; the flag passed as the last argument to Execute
        /// is true in every operation of this class, including this one.
        /// </summary>
        public SsrsReportDataContract GeneratePrescriptionListReport(
			PrescriptionListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GeneratePrescriptionListReport,
               new Request<PrescriptionListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the prescription-without-Din list report with its own parameters contract.
        /// </summary>
        public SsrsReportDataContract GeneratePrescriptionWithoutDinListReport(
			PrescriptionWithoutDinListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GeneratePrescriptionWithoutDinListReport,
               new Request<PrescriptionWithoutDinListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes a ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract rather than a
        /// ReportParametersDataContract. The matching Load method returns the same type, so its
        /// result can be passed straight in here.
        /// </summary>
        public SsrsReportDataContract GeneratePrescriptionsWithUnmanagedInventoryPackDetailed(
			ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GeneratePrescriptionsWithUnmanagedInventoryPackDetailed,
               new Request<ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// The summary variant uses ReadPrescriptionsWithUnmanagedInventoryPackDataContract,
        /// without the Detailed suffix, even though the method name ends in Summary.
        /// </summary>
        public SsrsReportDataContract GeneratePrescriptionsWithUnmanagedInventoryPackSummary(
			ReadPrescriptionsWithUnmanagedInventoryPackDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GeneratePrescriptionsWithUnmanagedInventoryPackSummary,
               new Request<ReadPrescriptionsWithUnmanagedInventoryPackDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the pricing-policy verification list report; a null return means the context
        /// was inactive at one of the checks, or the response carried no report.
        /// </summary>
        public SsrsReportDataContract GeneratePricingPolicyVerificationListReport(
			PricingPolicyVerificationListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GeneratePricingPolicyVerificationListReport,
               new Request<PricingPolicyVerificationListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the product file report; the third argument to AutoRepair is false in every
        /// operation here, including this one.
        /// </summary>
        public SsrsReportDataContract GenerateProductFileReport(
			ProductFileReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateProductFileReport,
               new Request<ProductFileReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the product statistical report with
        /// ProductStatisticalReportParametersDataContract.
        /// </summary>
        public SsrsReportDataContract GenerateProductStatisticalReport(
			ProductStatisticalReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateProductStatisticalReport,
               new Request<ProductStatisticalReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the products-velocity report; the client reference used is whatever _client
        /// holds after AutoRepair returns.
        /// </summary>
        public SsrsReportDataContract GenerateProductsVelocityReport(
			ProductsVelocityReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateProductsVelocityReport,
               new Request<ProductsVelocityReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the professional services report using the same guard, repair, execute and
        /// unwrap sequence.
        /// </summary>
        public SsrsReportDataContract GenerateProfessionalServicesReport(
			ProfessionalServicesReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateProfessionalServicesReport,
               new Request<ProfessionalServicesReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the rejected-claims report; both IsActive reads go to the same
        /// IUserContextSensitive instance resolved in the constructor.
        /// </summary>
        public SsrsReportDataContract GenerateRejectedClaimsReport(
			RejectedClaimsReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateRejectedClaimsReport,
               new Request<RejectedClaimsReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Paired with LoadSaleComparativeStatisticsReportParameters, whose name has Sale in the
        /// singular; both share SalesComparativeStatisticsReportParametersDataContract.
        /// </summary>
        public SsrsReportDataContract GenerateSalesComparativeStatisticsReport(
			SalesComparativeStatisticsReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateSalesComparativeStatisticsReport,
               new Request<SalesComparativeStatisticsReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the sales-count-per-hour report; the variant with pricing below is a separate
        /// operation with its own request type.
        /// </summary>
        public SsrsReportDataContract GenerateSalesCountPerHourReport(
			SalesCountPerHourReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateSalesCountPerHourReport,
               new Request<SalesCountPerHourReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Same as the per-hour report above but through a separate service operation and a
        /// SalesCountPerHourWithPricingReportParametersDataContract request.
        /// </summary>
        public SsrsReportDataContract GenerateSalesCountPerHourWithPricingReport(
			SalesCountPerHourWithPricingReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateSalesCountPerHourWithPricingReport,
               new Request<SalesCountPerHourWithPricingReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the base sales report; the grouped variant below uses a different request type,
        /// SalesReportByGroupParametersDataContract.
        /// </summary>
        public SsrsReportDataContract GenerateSalesReport(
			SalesReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateSalesReport,
               new Request<SalesReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the sales report by group; the result type is still SsrsReportDataContract,
        /// like every other Generate method.
        /// </summary>
        public SsrsReportDataContract GenerateSalesReportByGroup(
			SalesReportByGroupParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateSalesReportByGroup,
               new Request<SalesReportByGroupParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the service statistical report with
        /// ServiceStatisticalReportParametersDataContract.
        /// </summary>
        public SsrsReportDataContract GenerateServiceStatisticalReport(
			ServiceStatisticalReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateServiceStatisticalReport,
               new Request<ServiceStatisticalReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the sign-off report; the request wrapper is created inline and not kept after
        /// the call.
        /// </summary>
        public SsrsReportDataContract GenerateSignOffReport(
			SignOffReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateSignOffReport,
               new Request<SignOffReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the transaction history report; a context that becomes inactive between the two
        /// checks discards the result.
        /// </summary>
        public SsrsReportDataContract GenerateTransactionHistoryReport(
			TransactionHistoryReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateTransactionHistoryReport,
               new Request<TransactionHistoryReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the transfer in/out statistical report; the statistical transfers report below
        /// is a separate operation.
        /// </summary>
        public SsrsReportDataContract GenerateTransferInOutStatisticalReport(
			TransferInOutStatisticalReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateTransferInOutStatisticalReport,
               new Request<TransferInOutStatisticalReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Requests the transfers statistical report with
        /// TransfersStatisticalReportParametersDataContract.
        /// </summary>
        public SsrsReportDataContract GenerateTransfersStatisticalReport(
			TransfersStatisticalReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateTransfersStatisticalReport,
               new Request<TransfersStatisticalReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// The last of the report-producing operations. Every Generate method returns
        /// SsrsReportDataContract, so callers can handle their results in the same way.
        /// </summary>
        public SsrsReportDataContract GenerateTreatmentFidelityReport(
			TreatmentFidelityReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.GenerateTreatmentFidelityReport,
               new Request<TreatmentFidelityReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// The first of the Load operations. It sends the caller's parameters contract and returns
        /// a contract of the same type from the response, or null when the user context is inactive
        /// at either check. Because the input and output types match, the returned object can be
        /// passed straight to GenerateAmbulatoryExpensivePrescriptionListReport.
        /// </summary>
        public AmbulatoryExpensivePrescriptionListReportParametersDataContract LoadAmbulatoryExpensivePrescriptionListReportParameters(
			AmbulatoryExpensivePrescriptionListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            // Uses the same Execute helper as the Generate methods; only the delegate and the type
            // inside Request<> change.
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadAmbulatoryExpensivePrescriptionListReportParameters,
               new Request<AmbulatoryExpensivePrescriptionListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns the audit-sales parameters contract from the response; the caller's object goes
        /// out as the request, and a separate object comes back from the response.
        /// </summary>
        public AuditSalesReportParametersDataContract LoadAuditSalesReportParameters(
			AuditSalesReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadAuditSalesReportParameters,
               new Request<AuditSalesReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the auto-refill program parameters; the returned type is the one
        /// GenerateAutoRefillProgramReport accepts.
        /// </summary>
        public AutoRefillProgramReportParametersDataContract LoadAutoRefillProgramReportParameters(
			AutoRefillProgramReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadAutoRefillProgramReportParameters,
               new Request<AutoRefillProgramReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the balance-owing list parameters; null comes back when the context is inactive at
        /// either check.
        /// </summary>
        public BalanceOwingListReportParametersDataContract LoadBalanceOwingListReportParameters(
			BalanceOwingListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadBalanceOwingListReportParameters,
               new Request<BalanceOwingListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes no input. A new EmptyDataContract is sent as the payload, so Execute still
        /// receives a Request object like in every other operation.
        /// </summary>
        public CompoundPreparationSheetReportParametersDataContract LoadCompoundPreparationSheetParameters()
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadCompoundPreparationSheetParameters,
               new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the detailed-sales parameters; the returned object can feed
        /// GenerateDetailedSalesReport, since the types match.
        /// </summary>
        public DetailedSalesReportParametersDataContract LoadDetailedSalesReportParameters(
			DetailedSalesReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadDetailedSalesReportParameters,
               new Request<DetailedSalesReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the expensive-prescription list parameters with the same flow as the ambulatory
        /// variant above.
        /// </summary>
        public ExpensivePrescriptionListReportParametersDataContract LoadExpensivePrescriptionListReportParameters(
			ExpensivePrescriptionListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadExpensivePrescriptionListReportParameters,
               new Request<ExpensivePrescriptionListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the follow-ups parameters; the client is checked by AutoRepair before the call, as
        /// in every operation.
        /// </summary>
        public FollowUpsReportParametersDataContract LoadFollowUpsReportParameters(
			FollowUpsReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadFollowUpsReportParameters,
               new Request<FollowUpsReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the generic product substitution parameters; the response's DataContract is
        /// returned without further checks.
        /// </summary>
        public GenericProductSubstitutionReportParametersDataContract LoadGenericProductSubstitutionReportParameters(
			GenericProductSubstitutionReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadGenericProductSubstitutionReportParameters,
               new Request<GenericProductSubstitutionReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the incidents report parameters; the second IsActive check discards the loaded
        /// result if the context became inactive meanwhile.
        /// </summary>
        public IncidentsReportParametersDataContract LoadIncidentsReportParameters(
			IncidentsReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadIncidentsReportParameters,
               new Request<IncidentsReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the inventory-history parameters, a separate operation from
        /// LoadInventoryReportParameters below.
        /// </summary>
        public InventoryHistoryReportParametersDataContract LoadInventoryHistoryReportParameters(
			InventoryHistoryReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadInventoryHistoryReportParameters,
               new Request<InventoryHistoryReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the inventory report parameters with InventoryReportParametersDataContract as both
        /// input and output.
        /// </summary>
        public InventoryReportParametersDataContract LoadInventoryReportParameters(
			InventoryReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadInventoryReportParameters,
               new Request<InventoryReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes no input and sends an EmptyDataContract, unlike GenerateNotesReport, which needs a
        /// NotesReportParametersDataContract.
        /// </summary>
        public NotesReportParametersDataContract LoadNotesReportParameters()
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            // The delegate here binds to the client's LoadNotesReportParameters, whose request
            // type is Request<EmptyDataContract>.
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadNotesReportParameters,
               new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the patient distribution parameters; null results mean an inactive context or an
        /// empty response payload.
        /// </summary>
        public PatientDistributionReportParametersDataContract LoadPatientDistributionReportParameters(
			PatientDistributionReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadPatientDistributionReportParameters,
               new Request<PatientDistributionReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the patient justification parameters using the same guard and repair steps.
        /// </summary>
        public PatientJustificationReportParametersDataContract LoadPatientJustificationReportParameters(
			PatientJustificationReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadPatientJustificationReportParameters,
               new Request<PatientJustificationReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// The method name orders its words differently from
        /// GeneratePatientListBasedOnDispenseReport, but the contract type is shared, so the two
        /// can be chained.
        /// </summary>
        public PatientListBasedOnDispenseReportParametersDataContract LoadPatientListReportBasedOnDispenseParameters(
			PatientListBasedOnDispenseReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadPatientListReportBasedOnDispenseParameters,
               new Request<PatientListBasedOnDispenseReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the plain patient list parameters, separate from the dispense-based variant above.
        /// </summary>
        public PatientListReportParametersDataContract LoadPatientListReportParameters(
			PatientListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadPatientListReportParameters,
               new Request<PatientListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Takes no input; like the other parameterless Load methods it wraps a new
        /// EmptyDataContract and returns the typed contract from the response.
        /// </summary>
        public PatientMedsCheckListReportParametersDataContract LoadPatientMedsCheckListReportParameters()
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadPatientMedsCheckListReportParameters,
               new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the payment summary parameters; the returned object is the response's DataContract
        /// and is not the caller's request object.
        /// </summary>
        public PaymentSummaryReportParametersDataContract LoadPaymentSummaryReportParameters(
			PaymentSummaryReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadPaymentSummaryReportParameters,
               new Request<PaymentSummaryReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the postdated-dispenses parameters with
        /// PostdatedDispensesReportParametersDataContract in and out.
        /// </summary>
        public PostdatedDispensesReportParametersDataContract LoadPostdatedDispensesReportParameters(
			PostdatedDispensesReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadPostdatedDispensesReportParameters,
               new Request<PostdatedDispensesReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the pre-authorized refills program status parameters through the same wrapper
        /// sequence.
        /// </summary>
        public PreAuthorizedRefillsProgramsStatusReportParametersDataContract LoadPreAuthorizedRefillsProgramsStatusReportParameters(
			PreAuthorizedRefillsProgramsStatusReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadPreAuthorizedRefillsProgramsStatusReportParameters,
               new Request<PreAuthorizedRefillsProgramsStatusReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the prescriber list parameters; exceptions from the helpers are not caught and
        /// reach the caller.
        /// </summary>
        public PrescriberListReportParametersDataContract LoadPrescriberListReportParameters(
			PrescriberListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadPrescriberListReportParameters,
               new Request<PrescriberListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the prescription list parameters; as elsewhere, the first check prevents any
        /// remote call for an inactive context.
        /// </summary>
        public PrescriptionListReportParametersDataContract LoadPrescriptionListReportParameters(
			PrescriptionListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadPrescriptionListReportParameters,
               new Request<PrescriptionListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the prescription-without-Din list parameters using their dedicated contract type.
        /// </summary>
        public PrescriptionWithoutDinListReportParametersDataContract LoadPrescriptionWithoutDinListReportParameters(
			PrescriptionWithoutDinListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadPrescriptionWithoutDinListReportParameters,
               new Request<PrescriptionWithoutDinListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract, the same type
        /// GeneratePrescriptionsWithUnmanagedInventoryPackDetailed accepts.
        /// </summary>
        public ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract LoadPrescriptionsWithUnmanagedInventoryPackDetailedParameters(
			ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadPrescriptionsWithUnmanagedInventoryPackDetailedParameters,
               new Request<ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// The name ends in SummaryParameters, but the contract is
        /// ReadPrescriptionsWithUnmanagedInventoryPackDataContract, matching the summary Generate
        /// method.
        /// </summary>
        public ReadPrescriptionsWithUnmanagedInventoryPackDataContract LoadPrescriptionsWithUnmanagedInventoryPackSummaryParameters(
			ReadPrescriptionsWithUnmanagedInventoryPackDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadPrescriptionsWithUnmanagedInventoryPackSummaryParameters,
               new Request<ReadPrescriptionsWithUnmanagedInventoryPackDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the pricing-policy verification list parameters; input and output share one type.
        /// </summary>
        public PricingPolicyVerificationListReportParametersDataContract LoadPricingPolicyVerificationListReportParameters(
			PricingPolicyVerificationListReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadPricingPolicyVerificationListReportParameters,
               new Request<PricingPolicyVerificationListReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the product file parameters; the delegate captures the client left by AutoRepair.
        /// </summary>
        public ProductFileReportParametersDataContract LoadProductFileReportParameters(
			ProductFileReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadProductFileReportParameters,
               new Request<ProductFileReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the product statistical parameters through the shared guard, repair and execute
        /// steps.
        /// </summary>
        public ProductStatisticalReportParametersDataContract LoadProductStatisticalReportParameters(
			ProductStatisticalReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadProductStatisticalReportParameters,
               new Request<ProductStatisticalReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the products-velocity parameters with
        /// ProductsVelocityReportParametersDataContract.
        /// </summary>
        public ProductsVelocityReportParametersDataContract LoadProductsVelocityReportParameters(
			ProductsVelocityReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadProductsVelocityReportParameters,
               new Request<ProductsVelocityReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the professional services parameters; a null return can come from either IsActive
        /// check.
        /// </summary>
        public ProfessionalServicesReportParametersDataContract LoadProfessionalServicesReportParameters(
			ProfessionalServicesReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadProfessionalServicesReportParameters,
               new Request<ProfessionalServicesReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the profit-errors parameters with ProfitErrorsReportParametersDataContract as both
        /// the request and the returned type.
        /// </summary>
        public ProfitErrorsReportParametersDataContract LoadProfitErrorsReportParameters(
			ProfitErrorsReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadProfitErrorsReportParameters,
               new Request<ProfitErrorsReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the rejected-claims parameters; the returned object matches the type
        /// GenerateRejectedClaimsReport takes.
        /// </summary>
        public RejectedClaimsReportParametersDataContract LoadRejectedClaimsReportParameters(
			RejectedClaimsReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadRejectedClaimsReportParameters,
               new Request<RejectedClaimsReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Sale is singular in this method name, while the contract type and the Generate method
        /// use Sales.
        /// </summary>
        public SalesComparativeStatisticsReportParametersDataContract LoadSaleComparativeStatisticsReportParameters(
			SalesComparativeStatisticsReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadSaleComparativeStatisticsReportParameters,
               new Request<SalesComparativeStatisticsReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the sales-count-per-hour parameters, separate from the with-pricing variant below.
        /// </summary>
        public SalesCountPerHourReportParametersDataContract LoadSalesCountPerHourReportParameters(
			SalesCountPerHourReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadSalesCountPerHourReportParameters,
               new Request<SalesCountPerHourReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the sales-count-per-hour-with-pricing parameters with their own contract type.
        /// </summary>
        public SalesCountPerHourWithPricingReportParametersDataContract LoadSalesCountPerHourWithPricingReportParameters(
			SalesCountPerHourWithPricingReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadSalesCountPerHourWithPricingReportParameters,
               new Request<SalesCountPerHourWithPricingReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the grouped sales parameters with SalesReportByGroupParametersDataContract.
        /// </summary>
        public SalesReportByGroupParametersDataContract LoadSalesReportByGroupParameters(
			SalesReportByGroupParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadSalesReportByGroupParameters,
               new Request<SalesReportByGroupParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the base sales report parameters; the grouped variant above is a separate
        /// operation.
        /// </summary>
        public SalesReportParametersDataContract LoadSalesReportParameters(
			SalesReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadSalesReportParameters,
               new Request<SalesReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the service statistical parameters using the same two IsActive gates.
        /// </summary>
        public ServiceStatisticalReportParametersDataContract LoadServiceStatisticalReportParameters(
			ServiceStatisticalReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadServiceStatisticalReportParameters,
               new Request<ServiceStatisticalReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the sign-off parameters; the request wrapper lives only for this call.
        /// </summary>
        public SignOffReportParametersDataContract LoadSignOffReportParameters(
			SignOffReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadSignOffReportParameters,
               new Request<SignOffReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the transaction history parameters; both checks read the shared user-context
        /// object.
        /// </summary>
        public TransactionHistoryReportParametersDataContract LoadTransactionHistoryReportParameters(
			TransactionHistoryReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadTransactionHistoryReportParameters,
               new Request<TransactionHistoryReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the transfer in/out statistical parameters, separate from the transfers
        /// statistical ones below.
        /// </summary>
        public TransferInOutStatisticalReportParametersDataContract LoadTransferInOutStatisticalReportParameters(
			TransferInOutStatisticalReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadTransferInOutStatisticalReportParameters,
               new Request<TransferInOutStatisticalReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Loads the transfers statistical parameters with
        /// TransfersStatisticalReportParametersDataContract.
        /// </summary>
        public TransfersStatisticalReportParametersDataContract LoadTransfersStatisticalReportParameters(
			TransfersStatisticalReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadTransfersStatisticalReportParameters,
               new Request<TransfersStatisticalReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// The last Load operation; it returns the treatment-fidelity contract that
        /// GenerateTreatmentFidelityReport accepts.
        /// </summary>
        public TreatmentFidelityReportParametersDataContract LoadTreatmentFidelityReportParameters(
			TreatmentFidelityReportParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<ISsrsReportPharmacyService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ISsrsReportPharmacyService>.Execute(ref _client, _container, _client.LoadTreatmentFidelityReportParameters,
               new Request<TreatmentFidelityReportParametersDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            // As in every operation, response is read directly, so Execute must hand back a
            // non-null response here.
            return response.DataContract;
        }

        /// <summary>
        /// Replaces the client only when it is in the Opened state: that client is closed and a new
        /// one is resolved from the container. A null client, or one in Created, Faulted, Closed or
        /// any other state, is left as it is, and the next operation goes on using it through
        /// AutoRepair.
        /// </summary>
        public void ResetUserContext()
        {
            // The && short-circuits, so the cast to ICommunicationObject runs only for a non-null
            // client; the client must implement that interface, or the cast throws.
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();
                // Runs after Close so that the closed instance does not stay in _client when the
                // method returns normally; if Close throws, this line is not reached and the old
                // instance remains.
                InitializeClient();
            }
        }

        #endregion
	}
}
