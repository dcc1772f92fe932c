using System;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// View model for the print care plan item.
    /// </summary>
    public class PrintCarePlanItemViewModel : ContainerViewModel
    {
        /// <summary>
        /// Backing store for the current display text.
        /// </summary>
        private string _displayText;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintCarePlanItemViewModel"/> class.
        /// </summary>
        public PrintCarePlanItemViewModel() : base(typeof(PrintCarePlanItemViewModel).Name) { }

        /// <summary>
        /// Gets or sets the care plan unique identifier.
        /// </summary>
        public Guid CarePlanUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the display test.
        /// </summary>
        public string DisplayText
        {
            // DisplayText raises change notification, but CarePlanUniqueId does not. The id is
            // only set once, when the item is created, and the view is never told if it changes
            // later.
            get { return _displayText; }
            set
            {
                _displayText = value;
                RaisePropertyChanged(() => DisplayText);
            }
        }
    }
}
