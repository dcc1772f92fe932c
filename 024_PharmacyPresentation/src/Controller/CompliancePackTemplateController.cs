/*
 * Reads, saves and deletes compliance-pack printing templates through the prescription service,
 * and publishes the full template list after each change. Loading the list and reloading it after
 * a save or delete both go through one static queue shared by every instance. Each time they pass
 * a placeholder parameter, because the queued worker takes one argument. Save and Delete call the
 * service directly and then enqueue a reload, whose result is published as a
 * LoadCompliancePackPrintingPreferencesListEvent. The other reads call the service directly and
 * return its answer.
 */
using System;
using Infrastructure.DataContract.Common;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.DataContract.Printing;
using Infrastructure.DataContract.Printing;
using Infrastructure.WPF.PrismEvent;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Controller
{
	public class CompliancePackTemplateController : ICompliancePackTemplateController
	{
		protected readonly Func<IPrescriptionServiceSimpleClient> PrescriptionClient;
		private readonly IEventManager _eventManager;
		/// <summary>
		/// Static, so every controller instance enqueues into this same queue.
		/// </summary>
		private static readonly QueueableController QueueableController = new QueueableController("CompliancePackTemplateController.QueueableController", false, 0);

		public CompliancePackTemplateController(Func<IPrescriptionServiceSimpleClient> prescriptionClient,
			IEventManager eventManager)
		{
			PrescriptionClient = prescriptionClient;
			_eventManager = eventManager;
		}

		/// <summary>
		/// Load all templates
		/// </summary>
		/// <param name="callback"></param>
		public void LoadAllTemplate(
			Action<PrintCompliancePackParamDataContract[]> callback)
		{
			// The empty contract is only a placeholder; InternalReadList ignores it and reads
			// every template.
			QueueableController.Enqueue(new EmptyDataContract(), InternalReadList, callback);
		}

		private PrintCompliancePackParamDataContract[] InternalReadList(
			EmptyDataContract param)
		{
			return PrescriptionClient.Invoke().ReadAllCompliancePackPrintingPreferences();
		}

		/// <summary>
		/// Save Template
		/// </summary>
		/// <param name="data">Template to save</param>
		/// <returns>Saved template unique ID</returns>
		public Guid Save(PrintCompliancePackParamDataContract data)
		{
			Guid saveResult = PrescriptionClient.Invoke().SaveCompliancePackPrintingPreference(data);
			// The reload is started after the save call returns, so the list it reads can include
			// the saved template.
			ReloadCompliancePackPrintingPreferences();
			return saveResult;
		}

		/// <summary>
		/// Delete Template
		/// </summary>
		/// <param name="data">Template data datacontract</param>
		public void Delete(PrintCompliancePackParamDataContract data)
		{
			// The template must carry a PrintingPreferenceUniqueId, since Value on an empty
			// nullable throws InvalidOperationException before the service is called.
			PrescriptionClient.Invoke().DeletePrintingPreference(data.PrintingPreferenceUniqueId.Value);
			ReloadCompliancePackPrintingPreferences();
		}

		/// <summary>
		/// Read modules how use the printer preferences
		/// </summary>
		/// <param name="uniqueId">Printing preference unique ID</param>
		/// <returns>List of printingPreferenceReferenceDataContracts</returns>
		public List<PrintingPreferenceReferenceDataContract> ReadPrintingPreferencereReferences(Guid uniqueId)
		{
			return PrescriptionClient.Invoke().ReadPrintingPreferencereReferences(uniqueId);
		}

		/// <summary>
		/// Read specific template
		/// </summary>
		/// <param name="templateUniqueId"></param>
		/// <returns></returns>
		public PrintCompliancePackParamDataContract ReadTemplate(Guid templateUniqueId)
		{
			return PrescriptionClient.Invoke().ReadCompliancePackPrintingPreference(templateUniqueId);
		}

		/// <summary>
		/// Read list of templates
		/// </summary>
		/// <param name="templateUniqueIds"></param>
		/// <returns></returns>
		public PrintCompliancePackParamDataContract[] ReadListTemplate(GuidListDataContract templateUniqueIds)
		{
			return PrescriptionClient.Invoke().ReadListCompliancePackPrintingPreference(templateUniqueIds);
		}

		private void ReloadCompliancePackPrintingPreferences()
		{
			// The empty string is a dummy argument for the string overload below. Each result is
			// published with a fresh UniqueId and a null EventUniqueId.
			QueueableController.Enqueue("", ReloadCompliancePackPrintingPreferences, (result) =>
			{
				_eventManager.Publish(new LoadCompliancePackPrintingPreferencesListEvent()
				{
					EventUniqueId = null,
					UniqueId = Guid.NewGuid(),
					PrintingPreferences = result
				});
			});
		}

		private PrintCompliancePackParamDataContract[] ReloadCompliancePackPrintingPreferences(string empty)
		{
		    return PrescriptionClient.Invoke().ReadAllCompliancePackPrintingPreferences();
		}
	}
}
