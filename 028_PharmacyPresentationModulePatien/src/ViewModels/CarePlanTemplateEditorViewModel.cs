/*
 * A view model for editing one care plan template's name and rich text, which hands saving and
 * cancelling to a parent manager view model. SetCarePlanTemplateEditorData loads a template or
 * null and records whether it is new. Editing TemplateName or Text re-evaluates whether
 * SaveCommand is enabled. Save writes the name and the lean-HTML form of the text into the bound
 * contract, creating one when none is bound, then passes it to the parent's DoSave. Cancel,
 * including when an ApplicationInactiveEvent arrives, calls the parent's DoCancel.
 */
using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<CarePlanTemplateEditorViewModel, ICarePlanTemplateEditorViewModel>))]
    public class CarePlanTemplateEditorViewModel : ContainerViewModel<CarePlanTemplateDataContract>, ICarePlanTemplateEditorViewModel
    {
        private string _templateName;

        private string _text;

        private bool _isNewOne;

        private bool _isNameAlreadyExistsWarningVisible;

        private bool _isTextTooLongWarningVisible;

        public CarePlanTemplateEditorViewModel()
            : base(typeof(CarePlanTemplateEditorViewModel).Name)
        {
            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);

            CancelCommand = new DelegateCommand(CancelCommandExecute);

            // When the application goes inactive, the open edit is abandoned the same way as
            // pressing Cancel.
            EventManager.Subscribe<ApplicationInactiveEvent>(_ =>
            {
                CancelCommandExecute();
            });
        }

        public bool IsNameAlreadyExistsWarningVisible
        {
            get
            {
                return _isNameAlreadyExistsWarningVisible;
            }
            set
            {
                _isNameAlreadyExistsWarningVisible = value;

                RaisePropertyChanged(() => IsNameAlreadyExistsWarningVisible);
            }
        }

        public bool IsTextTooLongWarningVisible
        {
            get
            {
                return _isTextTooLongWarningVisible;
            }
            set
            {
                _isTextTooLongWarningVisible = value;

                RaisePropertyChanged(() => IsTextTooLongWarningVisible);
            }
        }

        public string TemplateName
        {
            get
            {
                return _templateName;
            }
            set
            {
                _templateName = value;

                RaisePropertyChanged(() => TemplateName);

                // Save's enabled state depends on TemplateName, so the command is told to re-query
                // it on every change.
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;

                RaisePropertyChanged(() => Text);

                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand SaveCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        public ICarePlanTemplateManagerViewModel ParentViewModel { get; set; }

        /// <summary>
        /// The edits are written into the bound contract object itself, not into a copy, before the
        /// parent is called. With no ParentViewModel, the contract is updated but nothing is saved.
        /// </summary>
        private void SaveCommandExecute()
        {
            if (Binding == null)
            {
                Binding = new CarePlanTemplateDataContract();
            }

            Binding.Name = TemplateName;
            // Text is reduced with ToLeanHtml before storage; the raw editor text is not kept.
            Binding.Text = Pharmacy.Presentation.Common.FileDataConverter.ToLeanHtml(Text);

            // _isNewOne is passed along unchanged from the last SetCarePlanTemplateEditorData
            // call.
            ParentViewModel?.DoSave(Binding, _isNewOne);
        }

        private bool SaveCommandCanExecute()
        {
            // The check uses the ToPlainText form of Text, not the raw Text. This keeps Save
            // disabled when ToPlainText leaves only whitespace.
            var plainText = Pharmacy.Presentation.Common.FileDataConverter.ToPlainText(Text);

            return !string.IsNullOrWhiteSpace(TemplateName) && !string.IsNullOrWhiteSpace(plainText);
        }

        private void CancelCommandExecute()
        {
            ParentViewModel?.DoCancel();
        }

        /// <summary>
        /// A null carePlanTemplate clears both fields to empty strings, which leaves Save disabled.
        /// A later save then creates a new contract.
        /// </summary>
        public void SetCarePlanTemplateEditorData(CarePlanTemplateDataContract carePlanTemplate, bool isNewOne)
        {
            // Loading is set around the updates below, with Active false, and is cleared only
            // after both fields are assigned.
            Active = false;
            Loading = true;

            // Dirty flags are cleared before the new values are assigned.
            ClearDirtyFlags();

            _isNewOne = isNewOne;

            Binding = carePlanTemplate;

            TemplateName = Binding != null ? Binding.Name : string.Empty;
            Text = Binding != null ? Binding.Text : string.Empty;

            Active = true;
            Loading = false;
        }
    }
}
