/*
 * Represents one weekday choice in the batch forms: the System.DayOfWeek value, its localized
 * label and a checked flag, with Text and IsChecked raising change notifications that
 * BatchTimeSlotViewModelBase uses to refresh warnings.
 */
using System;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    public class DayOfWeekViewModel : ContainerViewModel
    {
        public DayOfWeekViewModel()
            : base(typeof(DayOfWeekViewModel).Name)
        { }

        public DayOfWeek DayOfWeek { get; set; }

        private string _text;
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }
    }
}
