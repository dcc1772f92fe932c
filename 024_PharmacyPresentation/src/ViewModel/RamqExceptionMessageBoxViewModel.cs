/*
 * Builds a message box view model whose texts come from localized resources and whose button list
 * is titled with a localized heading followed by the product's description. The product is read
 * through a controller that is created only on first use, and that read happens the first time
 * ButtonListTitle is read. Buttons stay disabled until an action is selected. A press is passed to
 * the caller-supplied delegate and then to the optional post-execution callback.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Controller;
using RamqExceptionMessageBoxViewModelResources = Pharmacy.Presentation.ViewModel.Resources.RamqExceptionMessageBoxViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class RamqExceptionMessageBoxViewModel : UIMessageBoxViewModel
    {
        /// <summary>
        /// Caller-supplied handler that receives this view model, the pressed button and its action
        /// id; it decides what a press actually does.
        /// </summary>
        private readonly Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, ButtonActionId> _actions;
        private readonly Lazy<ILuMessageBoxViewModelController> _controllerFactory;
        private readonly Guid _productUniqueId;
        /// <summary>
        /// Cached localized title, loaded on the first read of MessageText and reused after that.
        /// </summary>
        private SoftwareLanguageDictionary _messageText;


        /// <summary>
        /// Invokes the supplied factory on first access only, so constructing the view model does
        /// not create a controller.
        /// </summary>
        protected ILuMessageBoxViewModelController Controller => _controllerFactory.Value;

        public RamqExceptionMessageBoxViewModel(Guid productUniqueId,
            IEnumerable<WorkflowMessageBoxButtonDataContract> buttons,
            WorkflowMessage workflowMessage,
            Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, ButtonActionId> actions,
            Func<ILuMessageBoxViewModelController> controllerFactory)
            : base(workflowMessage?.MessageId ?? Guid.NewGuid(),
                buttons,
                new SoftwareLanguageDictionary(string.Empty, string.Empty),
                new SoftwareLanguageDictionary(string.Empty, string.Empty), workflowMessage, null, null)
        {
            DetailMessageTitle = SoftwareLanguageDictionary.GetLocalizedMessage(RamqExceptionMessageBoxViewModelResources.ResourceManager, "DetailMessageTitle");
            CloseButtonText = SoftwareLanguageDictionary.GetLocalizedMessage(RamqExceptionMessageBoxViewModelResources.ResourceManager, "CloseButtonText");
            CloseAllButtonText = SoftwareLanguageDictionary.GetLocalizedMessage(RamqExceptionMessageBoxViewModelResources.ResourceManager, "CloseAllButtonText");
            CloseCommand = new DelegateCommand(ClosePressed);
            ButtonCommandText = SoftwareLanguageDictionary.GetLocalizedMessage(RamqExceptionMessageBoxViewModelResources.ResourceManager, "ApplyButton_Content");
            _controllerFactory = new Lazy<ILuMessageBoxViewModelController>(controllerFactory);
            _actions = actions;
            _productUniqueId = productUniqueId;
            IsVerticaleOrientedAndHasCancel = true;
            MaxHeight = 50;
            HasTooltip = true;
        }

        public override string MessageText
        {
            get
            {
                if (_messageText == null)
                {
                    _messageText = SoftwareLanguageDictionary.GetLocalizedMessage(RamqExceptionMessageBoxViewModelResources.ResourceManager, "Title");
                }

                return _messageText.LocalisedString;
            }
        }

        public override SoftwareLanguageDictionary ButtonListTitle
        {
            get
            {
                if (base.ButtonListTitle == null)
                {
                    // Setting the plain heading first makes the base value non-null. Any re-read,
                    // such as one prompted by the change notification below, then returns it
                    // without repeating the product lookup.
                    ButtonListTitle = SoftwareLanguageDictionary.GetLocalizedMessage(RamqExceptionMessageBoxViewModelResources.ResourceManager,
                        "PatientAuthorizationRfuCodesTitle");
                    UpdateProductDescription();
                }

                return base.ButtonListTitle;
            }

            set => base.ButtonListTitle = value;
        }

        private void UpdateProductDescription()
        {
            ProductDataContract product = Controller.ReadProduct(_productUniqueId);

            // For a product with Name "A", Strength "5 mg" and GenericName "B", the description is
            // "A 5 mg (B)", used for both language entries. A missing product gives an empty
            // description.
            var productDescription = product != null
                ? new SoftwareLanguageDictionary($"{product.Name} {product.Strength} ({product.GenericName})", $"{product.Name} {product.Strength} ({product.GenericName})")
                : new SoftwareLanguageDictionary(string.Empty, string.Empty);

            // Replaces the plain heading with the heading and the description joined by a space.
            ButtonListTitle = SoftwareLanguageDictionary.Join(@" ", SoftwareLanguageDictionary.GetLocalizedMessage(
                RamqExceptionMessageBoxViewModelResources.ResourceManager,
                "PatientAuthorizationRfuCodesTitle"), productDescription);

            RaisePropertyChanged(() => ButtonListTitle);
        }

        protected override bool ButtonDisable(WorkflowMessageBoxButtonDataContract button)
        {
            // A list that exists but is empty disables every button. A null list defers entirely
            // to the base rule.
            return (ButtonList != null && ButtonList.Count == 0) || base.ButtonDisable(button);
        }

        public override void RefreshButtonState()
        {
            // The apply and close commands are re-queried too so their enabled state follows the
            // same refresh. A null command is skipped.
            base.RefreshButtonState();

            ((DelegateCommandBase)ApplyOptionCommand)?.RaiseCanExecuteChanged();

            ((DelegateCommandBase)CloseCommand)?.RaiseCanExecuteChanged();
        }

        protected override bool IsMessageBoxButtonEnabled(WorkflowMessageBoxButtonDataContract button)
        {
            // Ignores which button it is; every button is enabled exactly when an action is
            // selected.
            return SelectedAction != null;
        }

        protected override void ActionOnButtonPressed(WorkflowMessageBoxButtonDataContract button, ButtonActionId buttonActionId)
        {
            // The delegate runs before the callback, so the callback sees any state the delegate
            // changed.
            _actions(this, button, buttonActionId);

            PostExecutionCallBack?.Invoke(this);
        }
    }
}
