/*
 * Wraps an external provider as a selectable item with an enabled flag that raises change
 * notification. A provider passed in as disabled is also marked linked when the item is created.
 */
using Infrastructure.DataContract.USS;
using Infrastructure.WPF;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Context;
using System.Linq.Expressions;

namespace Pharmacy.Presentation.ViewModel
{
    public class ExternalProviderRxSelectItemViewModel : ExternalProviderItemViewModel
    {
        private bool _isEnabled;

        public ExternalProviderRxSelectItemViewModel(
            ExternalProviderDataContract provider,
            bool isEnabled,
            PatientPersonalizationType? patientPersonalizationType) : base(provider, patientPersonalizationType)
        {
            IsEnabled = isEnabled;
            // Only disabled items force IsLinked to true. Enabled items keep whatever IsLinked
            // value the base constructor set.
            if (!isEnabled)
            {
                IsLinked = true;
            }
        }

        public virtual bool IsEnabled
        {
            get { return _isEnabled; }
            [NotifyWhenDirty]
            set
            {
                // Assigning the current value returns early, so no change notification is raised.
                if (_isEnabled == value) return;

                _isEnabled = value;
                RaisePropertyChanged(() => IsEnabled);
            }
        }
    }
}
