/*
 * One prescription history entry: event text, an optional date and timestamp, and who was
 * responsible. It also receives the culture when the language changes.
 */
using Infrastructure.DataContract.CDM.Enum;
using System;
using System.Globalization;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IDisPrescriptionHistoryItemViewModel
    {
        string Event { get; }

        DateTime? Date { get; }

        DateTime? TimeStamp { get; }

        string Responsible { get; }

        void OnLanguageChangedEvent(
            CultureInfo culture);
    }
}
