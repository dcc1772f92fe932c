/*
 * Merges every List<string> among the bound values into one comma-separated string of unique
 * names, ordered by each name's last space-separated word, and returns null when nothing is left
 * to show. Values of other types are skipped.
 */
using Infrastructure.Common.Security;
using CommonServiceLocator;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Workflow.Converter
{
    /// <summary>
    /// Concatenates a list of owners and a list of observers in a sorted list.
    /// </summary>
    public class OwnersAndObserversConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var listOfOwnerAndObserverValues = new List<string>();
            foreach (List<string> ownersOrObservers in values.OfType<List<string>>())
            {
                listOfOwnerAndObserverValues.AddRange(ownersOrObservers);
            }

            StringBuilder sb = new StringBuilder();
            // Distinct drops names repeated across lists; e.g. ["Ann Lee", "Bob Ray"] and ["Ann
            // Lee"] become "Ann Lee, Bob Ray".
            var sortedValues = listOfOwnerAndObserverValues.Distinct().OrderBy(s => s.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).Last()).ToList();
            foreach (var value in sortedValues)
            {
                sb.Append(value);
                // Because the names are distinct, only the final entry matches Last() and goes
                // without a trailing separator.
                if (sortedValues.Last() != value)
                    sb.Append(", ");
            }
            var ownersAndObservers = sb.ToString();

            return !string.IsNullOrWhiteSpace(ownersAndObservers) ? ownersAndObservers : null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
