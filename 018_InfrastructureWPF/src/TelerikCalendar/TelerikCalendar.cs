/*
 * Calendar that follows the application language. Its constructor resolves the event aggregator
 * through the service locator and subscribes to LanguageChangedEvent, so the locator must be
 * configured first. Each published event then sets Culture to the event's CultureInfo.
 */
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using System.Globalization;
using Telerik.Windows.Controls;

namespace Infrastructure.WPF.TelerikCalendar {
        
    public class TelerikCalendar : RadCalendar
    {
        public TelerikCalendar()
        {
            IEventAggregator _EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            _EventAggregator.GetEvent<LanguageChangedEvent>().Subscribe(LanguangeChanged);
        }

        private void LanguangeChanged(LanguageChangedEvent languageChangedEvent)
        {
            this.Culture = languageChangedEvent.CultureInfo;
        }
    }
}
