using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Infrastructure.Common.Exception;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Views;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.QC
{
    /// <summary>
    /// Holds the state of the DisDosageInstructionViewModel.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<DisDosageInstructionViewModel, IDisDosageInstructionViewModel>))]
    public class DisDosageInstructionViewModel : GridViewModelNoEditor<IDisDosageInstructionItemViewModel, DosageInstruction>, IDisDosageInstructionViewModel
    {
        #region Field Attributes
        /// <summary>
        /// Only read when item models are created, so changing it does not update rows that already
        /// exist until the collection is assigned again.
        /// </summary>
        private bool _editionEnabled;
        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DisDosageInstructionViewModel" /> class.
        /// </summary>
        public DisDosageInstructionViewModel()
            : base(typeof(DisDosageInstructionViewModel).Name)
        {
            // Import is the default mode; SetDisDosageInstructionData puts it back on every call
            // unless a mode is passed in.
            this.DisplayMode = DisplayModeList.DosageInstructionsImport;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets the dosage instructions.
        /// </summary>
        /// <value>The dosage instructions.</value>
        public Helpers.ObservableConcurrentCollection<IDisDosageInstructionItemViewModel> DosageInstructions
        {
            get { return Binding; }
        }

        /// <summary>
        /// Occurs when [data model changed func].
        /// </summary>
        public event Func<DosageInstruction[], bool> DataModelChangedFunc;

        /// <summary>
        /// Gets or sets the display mode.
        /// </summary>
        /// <value>The display mode.</value>
        public DisplayModeList DisplayMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [edition enabled].
        /// </summary>
        /// <value><c>true</c> if [edition enabled]; otherwise, <c>false</c>.</value>
        public bool EditionEnabled
        {
            get { return _editionEnabled; }
            set
            {
                _editionEnabled = value;
                RaisePropertyChanged(() => EditionEnabled);
            }
        }
        #endregion

        #region Methods and OnEvents

        /// <summary>
        /// Sets the dis dosage instruction data.
        /// </summary>
        /// <param name="displayModeParam">The display mode param.</param>
        /// <param name="dosageInstructions">The dosage instructions.</param>
        public void SetDisDosageInstructionData(DisplayModeList? displayModeParam, List<DosageInstruction> dosageInstructions)
        {
            // The model is inactive and marked loading while the collection is replaced, and dirty
            // flags are cleared so loading data is not taken as a user edit.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            // The mode is reset before the optional parameter is applied, so a mode from an
            // earlier call never carries over.
            DisplayMode = DisplayModeList.DosageInstructionsImport;

            if (displayModeParam.HasValue)
                DisplayMode = displayModeParam.Value;

            // Check if we have dosageInstructions
            if (dosageInstructions != null)
            {
                // CreateDataModel reads DisplayMode and EditionEnabled, so both have to be set
                // before this line for the new rows to pick them up.
                AssignCollection(dosageInstructions.ToArray(), false);

                RaisePropertyChanged(() => DosageInstructions);
            }

            // With a null list the old rows stay, and the model is still switched back to active.
            Active = true;
            Loading = false;
        }


        /// <summary>
        /// Creates the data model.
        /// </summary>
        /// <param name="dataContract">The data contract.</param>
        /// <returns></returns>
        protected override IDisDosageInstructionItemViewModel CreateDataModel(DosageInstruction dataContract)
        {
            var dataModel = base.CreateDataModel(dataContract);

            // Each row copies the parent's settings at creation; changing them later does not
            // reach rows already created.
            dataModel.IsEditionEnabled = EditionEnabled;
            dataModel.DisplayMode = DisplayMode;
            // Every row change is reported to the parent, which sends the whole list upward again.
            dataModel.DataModelItemChangedFunc += OnDataModelItemChanged;

            return dataModel;
        }

        /// <summary>
        /// Called when [data model item changed].
        /// </summary>
        /// <returns></returns>
        private bool OnDataModelItemChanged()
        {
            // Every current row is turned back into a data contract and handed to the listener as
            // one array. The result of the listener is ignored and the method always returns true.
            if (DataModelChangedFunc != null)
                DataModelChangedFunc(Binding.Select(GetDataContract).ToArray()
                    );

            return true;
        }

        /// <summary>
        /// Assigns the data context.
        /// </summary>
        /// <param name="dataContract">The data contract.</param>
        public void AssignDataContext(ref DosageInstruction dataContract)
        {
        }

        /// <summary>
        /// Determines whether [is navigation target] [the specified request type].
        /// </summary>
        /// <param name="requestType">Type of the request.</param>
        /// <param name="parameterCollection">The parameter collection.</param>
        /// <returns>
        ///   <c>true</c> if [is navigation target] [the specified request type]; otherwise, <c>false</c>.
        /// </returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // This view model is filled by SetDisDosageInstructionData, so any attempt to reach it
            // by region navigation throws.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="requestType">Type of the request.</param>
        /// <param name="parameterCollection">The parameter collection.</param>
        /// <returns></returns>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Navigation is refused here as well; the data must come from
            // SetDisDosageInstructionData.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
        #endregion
    }
}
