/*
 * A TextBlock that shows its nullable Date as text using DateFormat. It re-renders with the
 * current thread culture whenever Date or DateFormat changes. It also re-renders with the event's
 * culture when a LanguageChangedEvent is published through the Prism event aggregator, which it
 * resolves from the service locator.
 */
namespace Infrastructure.WPF.LanguageAwareTextBlock
{
    using Infrastructure.WPF.PrismEvent;
    using Microsoft.Practices.Prism.Events;
    using CommonServiceLocator;
    using System;
    using System.Globalization;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;

    public class LanguageAwareDateTextBlock : TextBlock
    {
        public static readonly DependencyProperty DateProperty =
            DependencyProperty.Register(
                nameof(Date),
                typeof(DateTime?),
                typeof(LanguageAwareDateTextBlock),
                new PropertyMetadata(null, DateChanged));

        public static readonly DependencyProperty DateFormatProperty =
            DependencyProperty.Register(
                nameof(DateFormat),
                typeof(string),
                typeof(LanguageAwareDateTextBlock),
                new PropertyMetadata(string.Empty, DateChanged));

        public DateTime? Date
        {
            get => (DateTime?)this.GetValue(DateProperty);
            set => this.SetValue(DateProperty, value);
        }

        public string DateFormat
        {
            get => (string)this.GetValue(DateFormatProperty);
            set => this.SetValue(DateFormatProperty, value);
        }

        public LanguageAwareDateTextBlock()
        {
            // Requires the service locator to be configured before any instance is created,
            // otherwise resolution fails here.
            var eventAgregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            _ = eventAgregator.GetEvent<LanguageChangedEvent>().Subscribe(this.LanguangeChanged);

            this.SetTextFromDate(Thread.CurrentThread.CurrentCulture);
        }

        void LanguangeChanged(LanguageChangedEvent languageChangedEvent)
        {
            this.SetTextFromDate(languageChangedEvent.CultureInfo);
        }

        /// <summary>
        /// Shared by both dependency properties, so changing either the date or the format triggers
        /// a re-render.
        /// </summary>
        static void DateChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (dependencyObject is LanguageAwareDateTextBlock textblock)
            {
                textblock.SetTextFromDate(Thread.CurrentThread.CurrentCulture);
            }
        }

        private void SetTextFromDate(CultureInfo cultureInfo)
        {
            // When Date is null, Text keeps its previous value instead of being cleared.
            if (this.Date.HasValue)
            {
                // With the default empty DateFormat, DateTime.ToString uses the culture's general
                // "G" pattern, so the output follows the supplied culture.
                this.Text = this.Date.Value.ToString(this.DateFormat, cultureInfo);
            }
        }
    }
}
