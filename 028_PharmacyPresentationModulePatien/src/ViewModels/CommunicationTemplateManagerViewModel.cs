/*
 * Lists communication templates in a popup grid and routes add, duplicate, edit and delete through
 * the controller. Templates load when a show event for the manager popup type arrives, and the
 * read callback fills the grid. Add, duplicate and edit open the editor popup through
 * InitializeEditorView, with a callback that calls DoSave unless the editor was cancelled. DoSave
 * creates or updates through the controller, depending on whether UniqueId is empty, then updates
 * the grid. Delete goes straight to the controller without opening the editor.
 */
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class CommunicationTemplateManagerViewModel : GridViewModelNoEditor<ICommunicationTemplateManagerGridItemViewModel, CommunicationTemplateDataContract>,
                                                         ICommunicationTemplateManagerViewModel
    {
        /// <summary>
        /// The controller is built on the first read of CommunicationTemplateController, not in the
        /// constructor.
        /// </summary>
        private readonly Lazy<ICommunicationTemplateController> _communicationTemplateControllerFactory;

        private ListCollectionView _templates;


        public CommunicationTemplateManagerViewModel(Func<ICommunicationTemplateController> communicationTemplateControllerFactory) : base(typeof(CommunicationTemplateManagerViewModel).Name)
        {
            _communicationTemplateControllerFactory = new Lazy<ICommunicationTemplateController>(communicationTemplateControllerFactory);

            AddTemplateCommand = new DelegateCommand(AddTemplateCommandExecute);
            DeleteTemplateCommand = new DelegateCommand(DeleteTemplateCommandExecute, DeleteTemplateCommandCanExecute);
            DuplicateTemplateCommand = new DelegateCommand(DuplicateTemplateCommandExecute, DuplicateTemplateCommandCanExecute);
            EditTemplateCommand = new DelegateCommand<CommunicationTemplateManagerGridItemViewModel>(EditTemplateCommandExecute);

            CloseCommand = new DelegateCommand(CloseCommandExecute);

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.CommunicationTemplateManager)
                {
                    LoadCommunicationTemplates();
                }
            });

            EventManager.Subscribe<ApplicationInactiveEvent>(e => CloseCommandExecute());
        }

        #region Public Properties

        public ListCollectionView Templates
        {
            get
            {
                if (_templates == null)
                {
                    // The view is built over Binding on the first read and reused afterwards.
                    _templates = new ListCollectionView(Binding);
                }

                // The sort is reset on every read: ascending on the "TemplateName.Current" path of
                // each row.
                _templates.SortDescriptions.Clear();
                _templates.SortDescriptions.Add(new SortDescription("TemplateName.Current", ListSortDirection.Ascending));

                return _templates;
            }
        }

        public bool HasNoTemplates
        {
            // False while Binding is null, before any load, so the empty state appears only after
            // a read returns nothing.
            get { return Binding != null && Binding.Count == 0; }
        }

        /// <summary>
        /// Delete and duplicate need a selected row, so a selection change re-queries both.
        /// </summary>
        public override ICommunicationTemplateManagerGridItemViewModel CurrentItem
        {
            get => base.CurrentItem;
            set
            {
                base.CurrentItem = value;
                DeleteTemplateCommand.RaiseCanExecuteChanged();
                DuplicateTemplateCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion Public Properties

        #region Public Commands

        public DelegateCommand AddTemplateCommand { get; private set; }

        public DelegateCommand DeleteTemplateCommand { get; private set; }

        public DelegateCommand DuplicateTemplateCommand { get; private set; }

        public DelegateCommand<CommunicationTemplateManagerGridItemViewModel> EditTemplateCommand { get; private set; }

        public DelegateCommand CloseCommand { get; private set; }
        #endregion Public Commands

        #region Commands Execution

        private void AddTemplateCommandExecute()
        {
            // DoSave treats the result as a creation when its UniqueId is empty.
            InitializeEditorView(new CommunicationTemplateDataContract(), true);
        }

        private void DeleteTemplateCommandExecute()
        {
            // The controller deletes first; the row leaves the grid only after that call returns.
            CommunicationTemplateController.DeleteCommunicationTemplate(GetDataContract(CurrentItem));
            DeleteItem(CurrentItem);

            RaisePropertyChanged(() => Templates);
            RaisePropertyChanged(() => HasNoTemplates);
        }

        private bool DeleteTemplateCommandCanExecute()
        {
            return CurrentItem != null;
        }

        private void DuplicateTemplateCommandExecute()
        {
            var communicationTemplate = GetDataContract(CurrentItem);

            // Appends the culture-specific "Copy" resource to each name, then shortens the result
            // with Take(250). The suffix makes the copy's names differ from the source, so the
            // editor's uniqueness check can pass.
            string nameEnglish = (communicationTemplate.Name.English + Resources.CommunicationTemplateManagerViewModel.ResourceManager.GetString("Copy", LanguageHelper.CultureConstant.CiEn)).Take(250);
            string nameFrench = (communicationTemplate.Name.French + Resources.CommunicationTemplateManagerViewModel.ResourceManager.GetString("Copy", LanguageHelper.CultureConstant.CiFr)).Take(250);

            // No UniqueId is set, so saving the copy creates a new template. Text comes from
            // Text.Clone() rather than from the source's reference.
            var communicationTemplateClone = new CommunicationTemplateDataContract
            {
                Name = new Infrastructure.DataContract.Common.StringDataContract(nameEnglish, nameFrench),
                Text = (Infrastructure.DataContract.Common.StringDataContract)communicationTemplate.Text.Clone()
            };

            InitializeEditorView(communicationTemplateClone, true);
        }

        private bool DuplicateTemplateCommandCanExecute()
        {
            return CurrentItem != null;
        }

        /// <summary>
        /// Passes the row's own contract, so the editor writes the new names and text into that
        /// instance on save.
        /// </summary>
        private void EditTemplateCommandExecute(CommunicationTemplateManagerGridItemViewModel item)
        {
            InitializeEditorView(GetDataContract(item), false);
        }

        /// <summary>
        /// Only hides the popup; the loaded templates stay in Binding.
        /// </summary>
        private void CloseCommandExecute()
        {
            var e = new ShowShellRibbonMenuSmartPopupEvent()
            {
                Show = false,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.CommunicationTemplateManager
            };

            EventManager.Publish(e);
        }

        #endregion Commands Execution

        #region Communication Methods

        private void LoadCommunicationTemplates()
        {
            CommunicationTemplateController.ReadAllCommunicationTemplates(ReadAllCommunicationTemplatesCallback);
        }

        private void ReadAllCommunicationTemplatesCallback(IEnumerable<CommunicationTemplateDataContract> communicationTemplates)
        {
            // A null result becomes an empty array, so HasNoTemplates turns true instead of
            // staying false.
            AssignCollection((communicationTemplates != null) ? communicationTemplates.ToArray() : new CommunicationTemplateDataContract[0], false);

            RaisePropertyChanged(() => Templates);
            RaisePropertyChanged(() => HasNoTemplates);
        }

        #endregion Communication Methods

        #region Utility Methods

        private void InitializeEditorView(CommunicationTemplateDataContract communicationTemplate, bool isNewOne)
        {
            // AllTemplates is a deferred LINQ Select over Binding. It is enumerated when the
            // editor saves, so it reflects the grid at that moment.
            CommunicationTemplateEditorAdditionalData communicationTemplateEditorData = new CommunicationTemplateEditorAdditionalData()
            {
                CommunicationTemplate = communicationTemplate,
                AllTemplates = Binding.Select(i => ((ICommunicationTemplateManagerGridItemViewModel)i).Binding)
            };

            ShowShellRibbonMenuSmartPopupEvent ribbonMenuEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<CommunicationTemplateEditorAdditionalData, CommunicationTemplateDataContract>()
            {
                Show = true,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.CommunicationTemplateEditor,
                AdditionalData = communicationTemplateEditorData,
                ResponseCallback = (response) =>
                {
                    // A cancelled response or a null value leaves the grid and the store
                    // untouched.
                    if (!response.IsCancelled && response.Value != null)
                    {
                        DoSave(response.Value);
                    }
                }
            };
            EventManager.Publish(ribbonMenuEvent);
        }

        public void DoSave(CommunicationTemplateDataContract communicationTemplate)
        {
            // An empty UniqueId means a new template or a duplicate. The id returned by the
            // controller is stored before the row is added.
            if (communicationTemplate.UniqueId == Guid.Empty)
            {
                communicationTemplate.UniqueId = CommunicationTemplateController.CreateCommunicationTemplate(communicationTemplate);
                AddItem(communicationTemplate, true, false);
            }
            else
            {
                CommunicationTemplateController.UpdateCommunicationTemplate(communicationTemplate);
                UpdateItem(communicationTemplate);
            }

            // After either branch, the grid view is refreshed and Templates and HasNoTemplates are
            // re-notified.
            RefreshViewWithBinding();

            RaisePropertyChanged(() => Templates);
            RaisePropertyChanged(() => HasNoTemplates);
        }

        protected ICommunicationTemplateController CommunicationTemplateController
        {
            get { return _communicationTemplateControllerFactory.Value; }
        }

        #endregion Utility Methods
    }
}
