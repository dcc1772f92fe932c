/*
 * Holds one client timing entry (duration value, timestamp, display text and server call name) and
 * exposes the timestamp as year-first, 24-hour text.
 */
using System;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.ViewModel
{
    public class ClientPerformanceItemViewModel : IClientPerformanceItemViewModel
    {
        public long DurationValue { get; set; }
        public DateTime DurationDate { get; set; }

        public string DurationDateString => DurationDate.ToString("yyyy-MM-dd HH:mm:ss");

        public string DisplayValue { get; set; }
        public string ServerCall { get; set; }
    }
}
