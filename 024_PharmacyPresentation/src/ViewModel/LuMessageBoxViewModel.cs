/*
 * Shows a patient's current authorizations for one product in a message box and lets the user
 * apply one of the offered option buttons. The title, the button list title and the detail rows
 * are built on first read of their properties. Each build calls the controller, which the supplied
 * factory creates on first use. The detail list keeps one row per product and preselects the
 * button whose key matches an authorization code. Pressing an option turns commands off, then
 * passes the button and action id to the caller's delegate and to any post-execution callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Infrastructure.DataContract.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using LuMessageBoxViewModelResources = Pharmacy.Presentation.ViewModel.Resources.LuMessageBoxViewModel;

namespace Pharmacy.Presentation.ViewModel
{
	public class LuMessageBoxViewModel : UIMessageBoxViewModel
	{
		/// <summary>
		/// The base gets empty bilingual dictionaries for its texts; MessageText and
		/// ButtonListTitle fill in the real texts later. The active patient is read only here, so a
		/// later change of patient is not reflected.
		/// </summary>
		public LuMessageBoxViewModel(IApplicationContext applicationContext, Guid productUniqueId, IEnumerable<WorkflowMessageBoxButtonDataContract> buttons, WorkflowMessage workflowMessage, Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, ButtonActionId> actions, Func<ILuMessageBoxViewModelController> controllerFactory)
			: base(workflowMessage.MessageId, buttons, new SoftwareLanguageDictionary(string.Empty, string.Empty), new SoftwareLanguageDictionary(string.Empty, string.Empty), workflowMessage, null, null)
		{
			DetailMessageTitle = SoftwareLanguageDictionary.GetLocalizedMessage(LuMessageBoxViewModelResources.ResourceManager, nameof(LuMessageBoxViewModelResources.DetailMessageTitle));
			ApplyOptionButtonText = SoftwareLanguageDictionary.GetLocalizedMessage(LuMessageBoxViewModelResources.ResourceManager, nameof(LuMessageBoxViewModelResources.ApplyOptionButtonText));
			CloseButtonText = SoftwareLanguageDictionary.GetLocalizedMessage(LuMessageBoxViewModelResources.ResourceManager, nameof(LuMessageBoxViewModelResources.CloseButtonText));
			CloseAllButtonText = SoftwareLanguageDictionary.GetLocalizedMessage(LuMessageBoxViewModelResources.ResourceManager, nameof(LuMessageBoxViewModelResources.CloseAllButtonText));
			ApplyOptionCommand = new DelegateCommand<WorkflowMessageBoxButtonDataContract>(ApplyOptionPressed, ButtonDisable);
			CloseCommand = new DelegateCommand(ClosePressed);

			// Wrapping the factory in Lazy defers creating the controller until
			// UpdateProductDescription or UpdatePatientAuthorizationsProductDescription first
			// reads Controller. Later reads reuse the same instance.
			_controllerFactory = new Lazy<ILuMessageBoxViewModelController>(controllerFactory);
			_actions = actions;
			_productUniqueId = productUniqueId;

			_patient = applicationContext.ActivePatient;

			DetailListVisible = Visibility.Visible;
			IsVerticaleOrientedAndHasApplyOptions = true;
			IsVerticaleOrientedAndHasCancel = true;
			MaxHeight = 50;//To modify the number of rows displayed for detail message list

			HasTooltip = true;
		}

		private readonly Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, ButtonActionId> _actions;
		private readonly Lazy<ILuMessageBoxViewModelController> _controllerFactory;
		protected ILuMessageBoxViewModelController Controller
		{
			get
			{
				return _controllerFactory.Value;
			}
		}
		private readonly Guid _productUniqueId;
		private readonly PatientDataContract _patient;

		private SoftwareLanguageDictionary _messageText;
		/// <summary>
		/// On first read the plain title is stored, and then UpdateProductDescription replaces it
		/// with the title plus the product label. The returned text is therefore the joined one.
		/// </summary>
		public override string MessageText
		{
			get
			{
				if (_messageText == null)
				{
					_messageText = SoftwareLanguageDictionary.GetLocalizedMessage(LuMessageBoxViewModelResources.ResourceManager, nameof(LuMessageBoxViewModelResources.Title));
					UpdateProductDescription();
				}
				return _messageText.LocalisedString;
			}
		}
		/// <summary>
		/// UpdateProductDescription sets both _messageText and ButtonListTitle. Reading either
		/// property first therefore fills in the other one too.
		/// </summary>
		public override SoftwareLanguageDictionary ButtonListTitle
		{
			get
			{
				if (base.ButtonListTitle == null)
				{
					ButtonListTitle = SoftwareLanguageDictionary.GetLocalizedMessage(LuMessageBoxViewModelResources.ResourceManager, nameof(LuMessageBoxViewModelResources.PatientAuthorizationRfuCodesTitle));
					UpdateProductDescription();
				}
				return base.ButtonListTitle;
			}
			set
			{
				base.ButtonListTitle = value;
			}
		}
		private void UpdateProductDescription()
		{
			var product = Controller.ReadProduct(_productUniqueId);
			// The label is "Name Strength (GenericName)" in each language; for example, name X,
			// strength 10 mg and generic Y give "X 10 mg (Y)". An unknown product gets empty
			// strings.
			var luProductTitle = product != null ? new SoftwareLanguageDictionary(string.Format("{0} {1} ({2})", product.Name.French, product.Strength.French, product.GenericName.French), string.Format("{0} {1} ({2})", product.Name.English, product.Strength.English, product.GenericName.English)) : new SoftwareLanguageDictionary(string.Empty, string.Empty);
			_messageText = SoftwareLanguageDictionary.Join(" ",
				SoftwareLanguageDictionary.GetLocalizedMessage(LuMessageBoxViewModelResources.ResourceManager, nameof(LuMessageBoxViewModelResources.Title)),
				luProductTitle);
			ButtonListTitle = SoftwareLanguageDictionary.Join(" ",
				SoftwareLanguageDictionary.GetLocalizedMessage(LuMessageBoxViewModelResources.ResourceManager, nameof(LuMessageBoxViewModelResources.PatientAuthorizationRfuCodesTitle)),
				luProductTitle);
			// Notifies bindings that both texts changed after the lazy build.
			RaisePropertyChanged(() => MessageText);
			RaisePropertyChanged(() => ButtonListTitle);
		}
		public override ObservableConcurrentCollection<object> DetailMessageList
		{
			get
			{
				// On first read this builds a header row followed by one row per authorized
				// product.
				if (base.DetailMessageList == null)
				{

					var patientAuthorizations = new List<PatientAuthorizationInformationViewModel>();
					patientAuthorizations.Add(new PatientAuthorizationInformationHeaderViewModel(SoftwareLanguageDictionary.GetLocalizedMessage(LuMessageBoxViewModelResources.ResourceManager, nameof(LuMessageBoxViewModelResources.PatientAuthorizationLuProductHeader)),
							SoftwareLanguageDictionary.GetLocalizedMessage(LuMessageBoxViewModelResources.ResourceManager, nameof(LuMessageBoxViewModelResources.PatientAuthorizationRfuCodeHeader)),
							SoftwareLanguageDictionary.GetLocalizedMessage(LuMessageBoxViewModelResources.ResourceManager, nameof(LuMessageBoxViewModelResources.PatientAuthorizationExpirationHeader))));
					if (_patient != null)
					{

						// Keeps authorizations with no end date or ending today or later,
						// comparing dates only. It then groups them by product and sorts by
						// expiration, latest first. A null expiration compares lowest, so
						// open-ended rows come last.
						patientAuthorizations.AddRange(_patient.AuthorizationCollection
							.Where(a => a.DateTo == null || a.DateTo.Value.Date >= DateTime.Now.Date)
							.GroupBy(a => a.ProductUniqueId)
							.Select(g =>
							{
								// Each group has at least one item, so First always finds one.
								// When a product has two authorizations, the one modified later
								// supplies the code and expiration. LuProduct stays empty here and
								// is filled after the list is stored.
								var lastAuthorization = g.OrderByDescending(a => a.Modification).First();
								return new PatientAuthorizationInformationViewModel
								{
									LuProduct = new SoftwareLanguageDictionary(string.Empty, string.Empty),
									RfuCode = new SoftwareLanguageDictionary(lastAuthorization.RfuCode, lastAuthorization.RfuCode),
									ExpirationDate = lastAuthorization.DateTo,
									ProductUniqueId = lastAuthorization.ProductUniqueId
								};
							})
							.OrderByDescending(a => a.ExpirationDate));

						// Intersect keeps row order, so the button chosen is the first row's code,
						// by English text, that also exists as a button key. SelectedAction stays
						// unset when no code matches or there are no buttons.
						string defaultAction = (ButtonList != null) ? patientAuthorizations.Select(p => p.RfuCode.EnString).Intersect(ButtonList.Select(b => b.Key)).FirstOrDefault() : null;
						if (defaultAction != null)
						{
							SelectedAction = ButtonList.FirstOrDefault(b => b.Key == defaultAction);
						}
					}
					// The list must be stored before the next call.
					// UpdatePatientAuthorizationsProductDescription reads DetailMessageList, and
					// with the base still null that read would rebuild the list again.
					base.DetailMessageList = new ObservableConcurrentCollection<object>(patientAuthorizations);
					UpdatePatientAuthorizationsProductDescription();
				}
				return base.DetailMessageList;
			}
			set
			{
				base.DetailMessageList = value;
			}
		}
		private void UpdatePatientAuthorizationsProductDescription()
		{
			// The header row is a PatientAuthorizationInformationViewModel too, so the cast holds
			// for every item. All product ids go to the controller in one request. A row whose
			// product is not returned keeps its empty label.
			var patientAuthorizations = DetailMessageList.Cast<PatientAuthorizationInformationViewModel>().ToArray();
			var products = Controller.ReadListOfProducts(new Infrastructure.DataContract.Common.GuidListDataContract { Guids = patientAuthorizations.Select(a => a.ProductUniqueId).ToList() });
			foreach (var authorization in patientAuthorizations)
			{
				var product = products.FirstOrDefault(i => i.UniqueId == authorization.ProductUniqueId);
				if (product != null)
				{
					authorization.LuProduct = new SoftwareLanguageDictionary(string.Format("{0} {1} ({2})", product.Name.French, product.Strength.French, product.GenericName.French), string.Format("{0} {1} ({2})", product.Name.English, product.Strength.English, product.GenericName.English));
				}
			}
			// Only row objects were changed in place and the collection itself was not, hence the
			// explicit refresh.
			ForceWpfToRefreshDetailMessageListCollection();
		}

		/// <summary>
		/// Commands are turned off and their states re-queried before the action runs, so the
		/// option cannot be pressed again while the action is running.
		/// </summary>
		protected void ApplyOptionPressed(WorkflowMessageBoxButtonDataContract button)
		{
			_selectedItem = button;
			CommandIsEnabled = false;
			RefreshButtonState();
			ActionOnButtonPressed(button, ButtonActionId.ApplyOption);
		}
		/// <summary>
		/// Besides the base buttons, re-queries the two commands this class adds.
		/// </summary>
		public override void RefreshButtonState()
		{
			base.RefreshButtonState();
			if (ApplyOptionCommand != null)
			{
				ApplyOptionCommand.RaiseCanExecuteChanged();
			}
			if (CloseCommand != null)
			{
				CloseCommand.RaiseCanExecuteChanged();
			}
		}
		/// <summary>
		/// Option buttons stay disabled until an action is selected, either by the user or by the
		/// default match found while building the detail list.
		/// </summary>
		protected override bool IsMessageBoxButtonEnabled(WorkflowMessageBoxButtonDataContract button)
		{
			return SelectedAction != null;
		}

		/// <summary>
		/// The caller's delegate runs first, and then the post-execution callback runs if one is
		/// set.
		/// </summary>
		protected override void ActionOnButtonPressed(WorkflowMessageBoxButtonDataContract button, ButtonActionId buttonActionId)
		{
			_actions(this, button, buttonActionId);

			// Post busines logic call back action. We should pass it in the Ui Message Box.
			if (PostExecutionCallBack != null)
				PostExecutionCallBack(this);

		}

	}
}
