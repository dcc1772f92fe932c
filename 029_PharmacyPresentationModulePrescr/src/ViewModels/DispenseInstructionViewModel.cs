/*
 * Holds a list of detail dispense instructions and mirrors it as a collection of item view models
 * for display. SetDispenseInstructionViewModel is the entry point: it marks the container inactive
 * and loading, clears dirty flags, rebuilds the items from the list, then reactivates. Language
 * changes are pushed to each item before the base handler runs. Both navigation hooks reject
 * requests with an exception.
 */
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModelService.Converter;
using System.Collections.Generic;
using System.ComponentModel;
using Infrastructure.Common.Exception;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.DataContract.DIS;
using System.Globalization;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<DispenseInstructionViewModel, IDispenseInstructionViewModel>))]
    public class DispenseInstructionViewModel : ContainerViewModel<List<DetailDispenseInstruction>>, IDispenseInstructionViewModel
    {
        #region private fields

        /// <summary>
        /// Created on the first read of DispenseInstructions and null until then; OnLanguageChange
        /// reads the field directly, so a language change never creates an empty collection.
        /// </summary>
        private ObservableConcurrentCollection<DisDispenseInstructionItemViewModel> _dispenseInstructions;

        #endregion

        public DispenseInstructionViewModel()
            : base(typeof(DispenseInstructionViewModel).Name)
        {
        }

        /// <summary>
        /// Gets the dispense instructions.
        /// </summary>
        /// <value>The dispense instructions.</value>
        public ObservableConcurrentCollection<DisDispenseInstructionItemViewModel> DispenseInstructions
        {
            get
            {
                if (_dispenseInstructions == null)
                {
                    _dispenseInstructions = new ObservableConcurrentCollection<DisDispenseInstructionItemViewModel>();
                }

                return _dispenseInstructions;
            }
        }
        /// <summary>
        /// Sets the type of the dispense instruction view model.
        /// </summary>
        /// <param name="dispenseInstructions">The dispense instructions.</param>
        public void SetDispenseInstructionViewModel(List<DetailDispenseInstruction> dispenseInstructions)
        {
            // The container is flagged inactive and loading, with dirty flags cleared, before the
            // reload and restored afterward; a null list skips the reload and leaves the existing
            // items and Binding unchanged.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            if (dispenseInstructions != null)
            {
                Binding = dispenseInstructions;

                LoadDispenseInstructions(dispenseInstructions);
            }

            Active = true;
            Loading = false;
        }

        #region Private Methods
        /// <summary>
        /// Loads the dispense instructions.
        /// </summary>
        /// <param name="dispenseInstructions">The dispense instructions.</param>
        private void LoadDispenseInstructions(List<DetailDispenseInstruction> dispenseInstructions)
        {
            Binding = dispenseInstructions;
            if (Binding != null)
            {
                // Existing items are discarded first, so loading the same list twice gives one
                // item per instruction, not duplicates.
                DispenseInstructions.Clear();

                foreach (var detailDispenseInstruction in dispenseInstructions)
                {
                    // Each instruction gets its own item view model in discharge-medication
                    // display-only mode, and items keep the list's order.
                    var dispenseInstructionVM = new DisDispenseInstructionItemViewModel()
                    {
                        DisplayMode = DisplayModeList.DisplayOnlyDischargeMedication,
                        DisDispensseInstruction = detailDispenseInstruction
                    };
                    DispenseInstructions.Add(dispenseInstructionVM);
                }
            }
            // Tells bindings to re-read the collection property after the rebuild.
            RaisePropertyChanged(() => DispenseInstructions);
        }
        #endregion

        #region Override Methods

        /// <summary>
        /// Called when [language change].
        /// </summary>
        /// <param name="culture">The culture.</param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            if (_dispenseInstructions != null)
            {
                // Items are updated before the base class runs, so their text is already refreshed
                // when the container handles the change.
                foreach (var dispenseInstructionVm in _dispenseInstructions)
                {
                    dispenseInstructionVm.OnLanguageChange(culture);
                }
            }

            base.OnLanguageChange(culture);
        }


		protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
		{
			// Both navigation hooks throw RequestNavigateDeprecatedException, so this view model
			// is filled through SetDispenseInstructionViewModel rather than by a navigation
			// request.
			throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
		}

		protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
		{
			throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
		}

        #endregion
    }
}
