/*
 * Holds one totals row of a compliance pack layout: a label and a list of per-posology totals,
 * with null totals shown as empty strings. The label is visible only when at least one total
 * contains non-whitespace text.
 */
using Pharmacy.Presentation.Container;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class CompliancePackLayoutTotalViewModel : ContainerViewModel
    {
        private string _displayText;
        private ObservableCollection<string> _posologyTotals;

        public CompliancePackLayoutTotalViewModel(string displayText, List<string> posologyTotals)
            : base(typeof(CompliancePackLayoutTotalViewModel).Name)
        {
            this.DisplayText = displayText;
            // posologyTotals must not be null, or Select throws. Example: null, a blank string and
            // "2" become an empty string, the blank string and "2", and IsDisplayTextVisible is
            // true because of "2".
            this.PosologyTotals = new ObservableCollection<string>(posologyTotals.Select(p => p ?? string.Empty));
        }

        public string DisplayText
        {
            get
            {
                return this._displayText;
            }
            set
            {
                this._displayText = value;
                this.RaisePropertyChanged(() => this.DisplayText);
            }
        }
        public ObservableCollection<string> PosologyTotals
        {
            get
            {
                return this._posologyTotals;
            }
            set
            {
                this._posologyTotals = value;
                this.RaisePropertyChanged(() => this.PosologyTotals);
                // The label's visibility depends on the totals, so it is raised whenever the list
                // is replaced.
                this.RaisePropertyChanged(() => this.IsDisplayTextVisible);
            }
        }
        public bool IsDisplayTextVisible
        {
            get
            {
                return this.PosologyTotals == null ? false : this.PosologyTotals.Any(s => !string.IsNullOrWhiteSpace(s));
            }
        }
    }
}
