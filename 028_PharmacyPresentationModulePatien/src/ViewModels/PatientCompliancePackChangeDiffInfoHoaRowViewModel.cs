/*
 * Holds one row of a compliance pack change comparison: an optional description and an observable
 * list of cell strings, with each property change raising a notification for bound views.
 */
using System.Collections.ObjectModel;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientCompliancePackChangeDiffInfoHoaRowViewModel : ContainerViewModel
    {
        #region Fields

        string _rowDescription;
        ObservableCollection<string> _cells;

        #endregion Fields

        #region Constructors

        public PatientCompliancePackChangeDiffInfoHoaRowViewModel(string rowDescription) : base(typeof(PatientCompliancePackChangeDiffInfoHoaRowViewModel).Name)
        {
            RowDescription = rowDescription;
            // Cells starts as an empty collection, so callers can add cells without first
            // assigning one.
            Cells = new ObservableCollection<string>();
        }

        #endregion Constructors

        #region Properties
        public string RowDescription
        {
            get
            {
                return _rowDescription;
            }
            set
            {
                _rowDescription = value;
                RaisePropertyChanged(() => RowDescription);
                // HasRowDescription is derived from RowDescription, so this setter re-announces
                // it; a null description makes it false, while an empty string still counts as
                // present.
                RaisePropertyChanged(() => HasRowDescription);
            }
        }

        public bool HasRowDescription => RowDescription != null;

        public ObservableCollection<string> Cells
        {
            get
            {
                return _cells;
            }
            set
            {
                _cells = value;
                RaisePropertyChanged(() => Cells);
            }
        }

        #endregion Properties
    }
}
