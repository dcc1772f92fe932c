/*
 * Abstract view-model base that exposes one events-history record as display strings, localizing
 * the activity name and date, and re-announcing those two when the language changes.
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.EventsHistory.Enum;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public abstract class PatientCarePlanNoteHistoryItemViewModel: ContainerViewModel
    {
        public PatientCarePlanNoteHistoryItemViewModel(string viewModelName, EventsHistoryDataContract eventsHistory)
            : base(viewModelName)
        {
            this.EventsHistory = eventsHistory;
        }

        public EventsHistoryDataContract EventsHistory { get; private set; }
        public string HistoryActivity
        {
            // Yields an empty string when no history record was supplied; otherwise the event
            // type's localized text.
            get { return EventsHistory == null ? string.Empty : EnumHelper<EventType>.GetLocalizedText(EventsHistory.EventType, null); }
        }

        public string HistoryActivityDate
        {
            // Formatted on every read using the application's active culture and the local time
            // zone, so a culture change alters the result.
            get { return EventsHistory == null ? string.Empty : DateTimeFormatter.GetLocalizedDate(EventsHistory.EventDate, new System.Globalization.CultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local); }
        }

        public string CreationUserFullName
        {
            // Unlike the two localized properties, this returns null rather than an empty string
            // when there is no record.
            get { return EventsHistory?.UserName; }
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Only the culture-dependent properties are re-raised, so bindings re-read them in the
            // new language.
            RaisePropertyChanged<string>(() => this.HistoryActivity);
            RaisePropertyChanged<string>(() => this.HistoryActivityDate);
        }
    }
}
