using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Care plan template manager popup: lists the templates, opens the editor to add or change one,
    /// deletes one, and saves what the editor hands back.
    /// </summary>
    public class CarePlanTemplateManagerViewModel : GridViewModelNoEditor<ICarePlanTemplateManagerGridItemViewModel, CarePlanTemplateDataContract>,
                                                    ICarePlanTemplateManagerViewModel
    {
        #region Attributes

        private readonly Lazy<IPatientCarePlanNoteController> _patientCarePlanNoteController;
        private readonly Lazy<ICarePlanTemplateEditorViewModel> _editorViewModel;

        private ListCollectionView _templates;
        private bool _isEditorOpen;

        #endregion

        #region Constructor

        public CarePlanTemplateManagerViewModel(Func<IPatientCarePlanNoteController> patientCarePlanNoteControllerFactory)
            : base(typeof(CarePlanTemplateManagerViewModel).Name)
        {
            _patientCarePlanNoteController = new Lazy<IPatientCarePlanNoteController>(patientCarePlanNoteControllerFactory);
            _editorViewModel = GetViewModelFactory<ICarePlanTemplateEditorViewModel>();

            AddTemplateCommand = new DelegateCommand(AddTemplateCommandExecute);
            EditTemplateCommand = new DelegateCommand<ICarePlanTemplateManagerGridItemViewModel>(EditTemplateCommandExecute);
            DeleteTemplateCommand = new DelegateCommand<ICarePlanTemplateManagerGridItemViewModel>(DeleteTemplateCommandExecute);
            CloseCommand = new DelegateCommand(CloseCommandExecute);

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.CarePlanTemplateManager)
                {
                    // The templates are read again each time the manager opens.
                    LoadCarePlanTemplates();
                }
            });
        }

        #endregion

        #region Properties

        private IPatientCarePlanNoteController PatientCarePlanNoteController => _patientCarePlanNoteController.Value;

        public ICarePlanTemplateEditorViewModel EditorViewModel
        {
            get
            {
                var editorViewModel = _editorViewModel.Value;
                editorViewModel.ParentViewModel = this;
                return editorViewModel;
            }
        }

        /// <summary>
        /// The templates sorted by name.
        /// </summary>
        public ListCollectionView Templates
        {
            get
            {
                if (_templates == null)
                {
                    _templates = new ListCollectionView(Binding);
                    _templates.SortDescriptions.Add(new SortDescription("TemplateName", ListSortDirection.Ascending));
                }

                return _templates;
            }
        }

        public bool IsEditorOpen
        {
            get
            {
                return _isEditorOpen;
            }
            set
            {
                _isEditorOpen = value;
                RaisePropertyChanged(() => IsEditorOpen);
            }
        }

        #endregion

        #region Commands

        public DelegateCommand AddTemplateCommand { get; private set; }

        public DelegateCommand<ICarePlanTemplateManagerGridItemViewModel> EditTemplateCommand { get; private set; }

        public DelegateCommand<ICarePlanTemplateManagerGridItemViewModel> DeleteTemplateCommand { get; private set; }

        public DelegateCommand CloseCommand { get; private set; }

        private void AddTemplateCommandExecute()
        {
            OpenEditor(new CarePlanTemplateDataContract(), true);
        }

        private void EditTemplateCommandExecute(ICarePlanTemplateManagerGridItemViewModel item)
        {
            if (item != null)
            {
                OpenEditor(GetDataContract(item), false);
            }
        }

        private void DeleteTemplateCommandExecute(ICarePlanTemplateManagerGridItemViewModel item)
        {
            if (item == null)
            {
                return;
            }

            PatientCarePlanNoteController.DeleteCarePlanTemplate(GetDataContract(item));
            DeleteItem(item);
            Templates.Refresh();
        }

        private void CloseCommandExecute()
        {
            IsEditorOpen = false;
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.CarePlanTemplateManager
            });
        }

        #endregion

        #region Methods

        private void LoadCarePlanTemplates()
        {
            PatientCarePlanNoteController.ReadAllCarePlanTemplates(ReadAllCarePlanTemplatesCallback);
        }

        private void ReadAllCarePlanTemplatesCallback(IEnumerable<CarePlanTemplateDataContract> carePlanTemplates)
        {
            AssignCollection(carePlanTemplates != null ? carePlanTemplates.ToArray() : new CarePlanTemplateDataContract[0], false);
            Templates.Refresh();
        }

        private void OpenEditor(CarePlanTemplateDataContract carePlanTemplate, bool isNewOne)
        {
            EditorViewModel.IsNameAlreadyExistsWarningVisible = false;
            EditorViewModel.IsTextTooLongWarningVisible = false;
            EditorViewModel.SetCarePlanTemplateEditorData(carePlanTemplate, isNewOne);
            IsEditorOpen = true;
        }

        /// <summary>
        /// Saves the template the editor hands back; a name that another template already has is
        /// refused and the editor shows its warning.
        /// </summary>
        public void DoSave(CarePlanTemplateDataContract carePlanTemplate, bool isNewOne)
        {
            var nameAlreadyExists = Binding.Select(GetDataContract)
                .Any(t => t != null && t.UniqueId != carePlanTemplate.UniqueId && string.Equals(t.Name, carePlanTemplate.Name, StringComparison.CurrentCultureIgnoreCase));
            EditorViewModel.IsNameAlreadyExistsWarningVisible = nameAlreadyExists;
            if (nameAlreadyExists)
            {
                return;
            }

            if (isNewOne)
            {
                carePlanTemplate.UniqueId = PatientCarePlanNoteController.CreateCarePlanTemplate(carePlanTemplate);
                AddItem(carePlanTemplate, true, false);
            }
            else
            {
                PatientCarePlanNoteController.UpdateCarePlanTemplate(carePlanTemplate);
                UpdateItem(carePlanTemplate);
            }

            Templates.Refresh();
            IsEditorOpen = false;
        }

        public void DoCancel()
        {
            IsEditorOpen = false;
        }

        #endregion
    }
}
