/*
 * Lists compliance-pack templates as grid rows and ties them to one shared editor view model and
 * to a controller that loads, saves and deletes templates. LoadTemplates fills the rows from the
 * controller. The editor, reached through the explicit EditorViewModel property, raises a
 * modal-result event that DoSave handles. DoSave stores the template, navigates the editor, puts
 * the row at its place in name order and raises the result again. Save errors go back to the
 * editor as a Refresh request. DeleteTemplate refuses to delete a template that patients still
 * reference and returns their names instead.
 */
using System;
using System.ComponentModel;
using System.Windows.Data;
using Infrastructure.Common;
using Infrastructure.Common.Collection;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Controller.Interfaces;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.Common.Extension;
using Pharmacy.Presentation.ViewModelService.Navigation;
using System.Collections.ObjectModel;
using System.Linq;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.ViewModelService.Converter;


namespace Pharmacy.Presentation.ViewModel
{
    [TypeConverter(typeof(ViewModelConverter<CompliancePackTemplateManagerGridViewModel,
        ICompliancePackTemplateManagerGridViewModel>))]
    public class CompliancePackTemplateManagerGridViewModel : GridViewModel<
        ICompliancePackTemplateManagerGridItemViewModel, ICompliancePackTemplateEditorViewModel,
        PrintCompliancePackParamDataContract>, ICompliancePackTemplateManagerGridViewModel
    {
        #region Members

        /// <summary>
        /// The controller factory is not called until CompliancePackTemplateManagerController is
        /// first read, and Lazy caches the instance it creates.
        /// </summary>
        private readonly Lazy<ICompliancePackTemplateController> _compliancePackTemplateManagerController;
        /// <summary>
        /// Cached on first access to the explicit EditorViewModel property, so the save handler is
        /// subscribed only once.
        /// </summary>
        private ICompliancePackTemplateEditorViewModel _editorViewModel;

        #endregion

        #region Contructor

        public CompliancePackTemplateManagerGridViewModel(
            Func<ICompliancePackTemplateController> compliancePackTemplateManagerControllerFunc) :
            base(typeof(CompliancePackTemplateManagerGridViewModel).Name)
        {
            _compliancePackTemplateManagerController = new Lazy<ICompliancePackTemplateController>(compliancePackTemplateManagerControllerFunc);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Builds a new array on each read by mapping every row back to its contract.
        /// </summary>
        public PrintCompliancePackParamDataContract[] TemplateBinding
        {
            get { return BindingItems.Select(GetDataContract).ToArray(); }
        }

        public ObservableConcurrentCollection<ICompliancePackTemplateManagerGridItemViewModel> BindingItems
        {
            get { return Binding; }
            set
            {
                Binding = value;
                RaisePropertyChanged(() => BindingItems);
            }
        }

        private ICompliancePackTemplateController CompliancePackTemplateManagerController => _compliancePackTemplateManagerController.Value;


        public ObservableCollection<ICompliancePackTemplateManagerGridItemViewModel> CompliancePackTemplateList => Binding;

        /// <summary>
        /// The first read takes the base EditorViewModel and subscribes DoSave to its modal-result
        /// event. Later reads return the cached instance.
        /// </summary>
        ICompliancePackTemplateEditorViewModel ICompliancePackTemplateManagerGridViewModel.EditorViewModel
        {
            get
            {
                if (_editorViewModel == null)
                {
                    _editorViewModel = EditorViewModel;
                    Subscribe<CompliancePackTemplateEditorViewModelEvent.ModalResult<PrintCompliancePackParamDataContract>>(_editorViewModel, DoSave);
                }
                return _editorViewModel;
            }
        }

        #endregion

        #region Methods


        /// <summary>
        /// Every row is a new item view model registered with its contract through the base class.
        /// </summary>
        protected override ICompliancePackTemplateManagerGridItemViewModel CreateDataModel(PrintCompliancePackParamDataContract dataContract)
        {
            var viewModel = new CompliancePackTemplateManagerGridItemViewModel();
            RegisterDataModel(viewModel, dataContract);

            return viewModel;
        }


        /// <summary>
        /// Passes the cancel on with isNewOne set to false and the same contract data, raised from
        /// this grid as sender.
        /// </summary>
        protected override void DoCancel(GridViewItemEditorEvent.ModalResult<PrintCompliancePackParamDataContract> resultEvent)
        {
            Raise(new GridViewItemEditorEvent.ModalResult<PrintCompliancePackParamDataContract>(this, ModalResult<PrintCompliancePackParamDataContract>.Button.Cancel, false,
                resultEvent.Argument.Data));
        }


        private void DoSave(CompliancePackTemplateEditorViewModelEvent.ModalResult<PrintCompliancePackParamDataContract> resultEvent)
        {
            DoSave(resultEvent.Argument.Data, resultEvent.Argument.IsNewOne);
        }

        /// <summary>
        /// Handles both new and edited templates. Only the new-template branch adds a row; the edit
        /// branch finds the existing row by PrintingPreferenceUniqueId.
        /// </summary>
        protected virtual void DoSave(PrintCompliancePackParamDataContract contract, bool isNewOne)
        {
            try
            {
                if (contract != null)
                {
                    var id = CompliancePackTemplateManagerController.Save(contract);
                    // The id returned by the controller is written back only for new templates and
                    // only when it is not Guid.Empty.
                    if (isNewOne && id != Guid.Empty)
                    {
                        contract.PrintingPreferenceUniqueId = id;
                    }
                }


                // The editor is navigated with a null contract parameter before the grid rows
                // change.
                RequestNavigate(EditorViewModel, NavigationRequestType.Navigate, new ViewParameterCollection { { typeof(PrintCompliancePackParamDataContract).Name, null } });

                if (isNewOne)
                {
                    if (Binding != null && Binding.Any())
                    {
                        // The insert position comes from merging the new contract into the
                        // existing contracts and sorting by name. With rows "A","C" and a new "B",
                        // the sorted list is A,B,C and the row goes to index 1. This assumes the
                        // rows are already in name order.
                        var insertAt = Binding.Select(i => GetDataContract(i)).Union(new[] { contract }).OrderBy(i => i.PrintingPreferenceName).ToList().IndexOf(contract);
                        InsertItem(insertAt, contract, true);
                    }
                    else
                    {
                        // An empty or null row list takes the plain append path, since there is no
                        // order to respect.
                        AddRange(new[] { contract });
                    }
                    
                }
                else
                {
                    // Sauvegarde de l'index de l'élément pour le remettre au même endroit dans la liste une fois les traitement effectués.                    
                    var oldIndex = Binding.IndexOf(Binding.First(i => Equals(GetDataContract(i).PrintingPreferenceUniqueId, contract.PrintingPreferenceUniqueId)));

                    // Met a jour le texte de l'item
                    UpdateItem(contract);

                    // Determination du nouvelle Index en fonction du nom du template.
                    var newindex = Binding.Select(i => GetDataContract(i)).OrderBy(i => i.PrintingPreferenceName).ToList().IndexOf(contract);


                    // Moves the row only when both indexes were found and they differ. For
                    // example, renaming the first of three rows to sort last gives oldIndex 0 and
                    // newindex 2.
                    if (oldIndex != -1 && newindex != -1 && oldIndex != newindex)
                    {
                        MoveItem(oldIndex, newindex);
                    }
                }

                // Listeners get the saved contract and whether it was new, raised from this grid
                // as sender.
                Raise(new CompliancePackTemplateEditorViewModelEvent.ModalResult<PrintCompliancePackParamDataContract>(this, ModalResult<PrintCompliancePackParamDataContract>.Button.Save, isNewOne,
                    contract));
            }
            catch (Exception ex)
            {
                String message;
                MessageType severity;
                // Any failure is turned into a message and severity and sent to the editor as
                // named Refresh parameters instead of being rethrown.
                ExceptionHelper.ConvertException(ex, out message, out severity);
                RequestNavigate(EditorViewModel, NavigationRequestType.Refresh, new ViewParameterCollection { { "ParameterErrorMessage", message }, { "ParameterErrorSeverity", severity } });
            }
        }



        public void AssignDataContext(ref PrintCompliancePackParamDataContract[] dataContract)
        {
        }

        /// <summary>
        /// Returns null both when nothing is deleted because the item lacks a stored id and when
        /// the delete succeeds. A non-null string means patients still reference the template and
        /// nothing was deleted.
        /// </summary>
        public String DeleteTemplate(ICompliancePackTemplateManagerGridItemViewModel item)
        {
            var dataModel = item as CompliancePackTemplateManagerGridItemViewModel;

            if (dataModel == null || dataModel.Binding == null || !dataModel.Binding.PrintingPreferenceUniqueId.HasValue ||
                dataModel.Binding.PrintingPreferenceUniqueId.Value == Guid.Empty)
            {
                return null;
            }

            var reference =
                CompliancePackTemplateManagerController.ReadPrintingPreferencereReferences(
                    dataModel.Binding.PrintingPreferenceUniqueId.Value);

            if (reference != null && reference.Any())
            {
                var patients = string.Empty;
                var j = 0;

                foreach (var patientReference in reference)
                {
                    patients += patientReference.PatientFullName;

                    // Each name may be followed by its birth date in parentheses, in the current
                    // culture's short format. With two references the result reads "Name1 (date),
                    // Name2", using the counter j to skip the trailing comma.
                    patients += patientReference.PatientBirth.HasValue ? " (" + patientReference.PatientBirth.Value.ToShortDateString() + ")" : string.Empty;

                    j++;
                    if (j < reference.Count)
                    {
                        patients += ", ";
                    }
                }

                return patients;
            }


            // The template is deleted through the controller first, and its row is then removed
            // from the grid.
            CompliancePackTemplateManagerController.Delete(dataModel.Binding);
            DeleteItem(item);
            return null;
        }

        public void LoadTemplates(Action<PrintCompliancePackParamDataContract[]> callback)
        {
            // The grid rows are replaced by the loaded templates before the optional callback
            // receives the same array.
            CompliancePackTemplateManagerController.LoadAllTemplate(templates =>
            {
                AssignCollection(templates, false);

                callback?.Invoke(templates);
            });
        }

        #endregion
    }
}
