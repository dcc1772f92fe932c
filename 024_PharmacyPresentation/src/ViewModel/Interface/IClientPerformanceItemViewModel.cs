/*
 * Describes one measured server call: its duration value and date, the date as text, and display
 * text.
 */
using System;

namespace Pharmacy.Presentation.ViewModel.Interface
{
   public interface IClientPerformanceItemViewModel
    {
        long DurationValue { get; set; }

        DateTime DurationDate { get; set;  }

        string DurationDateString { get; }

        string DisplayValue { get; set; }

        string ServerCall { get; set; }
    }
}
