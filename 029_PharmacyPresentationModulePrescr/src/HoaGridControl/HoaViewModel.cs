using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.HoaGridControl
{
    /// <summary>
    /// One row of the time-of-administration grid: its description, date or cycle, and one
    /// quantity per time column (null where nothing is given).
    /// </summary>
    public class HoaViewModel : NotificationObject
    {
        #region Fields

        private string _description;
        private string _date;
        private int _cycleLength;
        private string _cycleDescription;

        #endregion

        #region Constructor

        /// <summary>
        /// A row with columnCount empty time columns.
        /// </summary>
        public HoaViewModel(int columnCount)
        {
            Columns = new ObservableCollection<double?>();
            for (int i = 0; i < columnCount; i++)
            {
                Columns.Add(null);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Quantities of the row, one per time column, bound as "Columns[n]".
        /// </summary>
        public ObservableCollection<double?> Columns { get; private set; }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                RaisePropertyChanged(() => Description);
            }
        }

        /// <summary>
        /// Date of the row (short date text), for the advanced calendar.
        /// </summary>
        public string Date
        {
            get { return _date; }
            set
            {
                _date = value;
                RaisePropertyChanged(() => Date);
            }
        }

        /// <summary>
        /// Number of days the row lasts, for the advanced calendar.
        /// </summary>
        public int CycleLength
        {
            get { return _cycleLength; }
            set
            {
                _cycleLength = value;
                RaisePropertyChanged(() => CycleLength);
            }
        }

        /// <summary>
        /// Name of the cycle day (e.g. "Day 2"), for the cyclic calendar.
        /// </summary>
        public string CycleDescription
        {
            get { return _cycleDescription; }
            set
            {
                _cycleDescription = value;
                RaisePropertyChanged(() => CycleDescription);
            }
        }

        #endregion
    }
}
