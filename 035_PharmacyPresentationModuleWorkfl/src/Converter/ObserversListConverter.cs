using Infrastructure.DataContract.Workflow;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Workflow.Converter
{
    /// <summary>
    /// Turns a list of owners into display names ordered by last name.
    /// </summary>
    public class ObserversListConverter : IValueConverter
    {
        /// <summary>
        /// Converts the Owner to a concatenated string
        /// </summary>
        /// <param name="value">Observers List </param>
        /// <param name="targetType">the type to convert to. This parameter is ignored</param>
        /// <param name="parameter">an additional parameter, not used for this converter</param>
        /// <param name="culture">the culture to use during the conversion</param>
        /// <returns>An concatenated string representing the Owner's name</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a List<WorkflowOwner> is accepted; anything else, or null, yields an empty list
            // rather than null.
            var OwnersList = value as List<WorkflowOwner>;
            if (OwnersList == null)
                return new List<string>();

            // Null entries are skipped; the sort is by LastName but the text is "First Last", so
            // equal last names keep their input order.
            var fullname = OwnersList.Where(s => s != null).OrderBy(s => s.LastName).Select(s => string.Format("{0} {1}", s.FirstName, s.LastName));
            return fullname.ToList<string>();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
