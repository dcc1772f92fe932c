/*
 * Read-only display of one refusal: the reason, the service location in single-line and multi-line
 * forms, who refused, and the date. It also receives culture changes.
 */
using System;
using System.Globalization;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IDisRefusalItemViewModel
    {
        String RefusalReason { get; }

        String ServiceLocation { get; }

        String ServiceLocationMultiLine { get; }

        String RefusedBy { get; }

        String RefusalDate { get; }

        void OnLanguageChangedEvent(
            CultureInfo culture);
    }
}
