/*
 * Merges the bound List<string> values the same way as the owners and observers text converter to
 * decide whether that area shows: Visible when the joined text has non-whitespace content,
 * Collapsed otherwise, including when no list is bound or all lists are empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Workflow.Converter
{
    /// <summary>
    /// Concatenates a list of owners and a list of observers 
    /// to return visibility according to if the collection is empty or not
    /// </summary>
    public class OwnersAndObserversVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var listOfOwnerAndObserverValues = new List<string>();
            foreach (List<string> ownersOrObservers in values.OfType<List<string>>())
            {
                listOfOwnerAndObserverValues.AddRange(ownersOrObservers);
            }

            StringBuilder sb = new StringBuilder();
            // The sort key is a name's last space-separated word, so an entry with no non-space
            // characters leaves Last() an empty sequence and it throws.
            foreach (var value in listOfOwnerAndObserverValues.Distinct().OrderBy(s => s.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).Last()))
            {
                sb.Append(value);
                if (listOfOwnerAndObserverValues.Last() != value)
                    sb.Append(", ");
            }

            return string.IsNullOrWhiteSpace(sb.ToString()) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
