/*
 * Base for every care-plan metadata item. It holds the data contract, declares the texts each item
 * type supplies for display, search and dropping onto the care plan, and tracks selection.
 * InsertMetadataCommand wraps the item alone in a drag-drop info and publishes it through
 * EventManager as an InsertCarePlanMetadataItemsEvent. A language change raises change
 * notification for every property, so bindings re-read the localized texts.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    ///     Abstract base class for Patient carePlan metadata item, that can be dragged and dropped in the carePlan section of
    ///     encounter summary workspace.
    /// </summary>
    /// <typeparam name="TValue"> The type of object containing the metadata specific values </typeparam>
    public abstract class PatientCarePlanMetadataItemViewModel<TValue> : ContainerViewModel, IPatientCarePlanMetadataItemViewModel
    {
        /// <summary> Contains the data-contract object being mapped by this instance of the Viewmodel. </summary>
        public readonly TValue _value;
        private bool _isSelected;

        /// <summary> Gets the category to be dropped onto the carePlan. </summary>
        public abstract string DroppedCategory { get; }

        /// <summary>
        /// Gets the sub category to be dropped. Most item types return an empty string here, while
        /// the template item returns null.
        /// </summary>
        public abstract string DroppedSubCategory { get; } 

        /// <summary> Gets the text to be dropped onto the carePlan. </summary>
        public abstract string DroppedText { get; }

        /// <summary>
        ///  Gets the text to be displayed for the item, that will be hyperlinked to the drag-dropped metadata object
        /// </summary>
        public virtual string DroppedHyperlink { get; }

        /// <summary> Gets the text to be displayed in the DroppedHyperlink </summary>
        public virtual string DroppedHyperlinkText { get; }

        /// <summary> Gets the html to be dropped onto the carePlan. </summary>
        public virtual string DroppedHtml { get; }

        /// <summary> Gets the category of the metadata item, e.g.,Allergies, Intolerances, ... </summary>
        public abstract string Category { get; }

        /// <summary> Gets the searchable text of the metadata item. </summary>
        public abstract string SearchableText { get; }

        /// <summary> Gets or sets whether the item is selected. </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // The change notification is raised on every set, even when the value is
                // unchanged.
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        /// <summary> Gets the insert metadata command. </summary>
        public DelegateCommand InsertMetadataCommand { get; private set; }

        /// <summary> Initialize a new PatientCarePlanMetadataItemViewModel for the given data model instance</summary>
        protected PatientCarePlanMetadataItemViewModel(string name, TValue value)
            : base(name)
        {
            _value = value;
            // Created with only an execute delegate, so the command is always enabled.
            InsertMetadataCommand = new DelegateCommand(InsertMetadataCommandExecute);
        }

        /// <summary> Executes insert of the dragDrop  metadata object into the carePlan </summary>
        private void InsertMetadataCommandExecute()
        {
            // The list holds just this item, so the command always inserts a single item.
            var dragDropInfo = new PatientCarePlanMetadataItemDragDropInfo(new List<IPatientCarePlanMetadataItemViewModel> { this });
            var @event = new InsertCarePlanMetadataItemsEvent { DragDropInfo = dragDropInfo };
            // The insert itself is done by subscribers of the event; this class never touches the
            // care plan directly.
            EventManager.Publish(@event);
        }

        /// <summary> Called when this viewmodel propagates the 'OnLanguageChange' event </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            // Derived texts come from localized resources and formatting helpers, so the refresh
            // below runs after the base has handled the new culture.
            base.OnLanguageChange(culture);
            RaisePropertyChanged(string.Empty); // indicates that all properties on this viewmodel should be re-evaluated
        }
    }
}
