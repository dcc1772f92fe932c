/*
 * Builds one Prism CompositeCommand from a read-only collection of view models. For each
 * RequestDataNotificationViewModel, it reads the PrintPreviewViewModel property by reflection,
 * then reads the command property named by the converter parameter, and registers that command.
 * The result is null whenever there is nothing to combine.
 */
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Pharmacy.Presentation.Converter
{
    public class PrintCompositeCommandConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter is the name of the ICommand property read from each
            // PrintPreviewViewModel; an empty name gives null.
            if (string.IsNullOrEmpty(parameter.ToString())) return null;

            if (!(value is IReadOnlyCollection<object>)) return null;

            var viewModels = (value as IReadOnlyCollection<object>).OfType<RequestDataNotificationViewModel>().ToList();
            if (!viewModels.Any()) return null;

            CompositeCommand compositeCommand = new CompositeCommand();
            foreach (var viewModel in viewModels)
            {
                // Any reflection failure, such as a missing property, is caught so that view model
                // is skipped.
                try
                {
                    var printPreviewViewModel = viewModel.GetType().GetProperty("PrintPreviewViewModel").GetValue(viewModel) as PrintPreviewViewModel;
                    if (printPreviewViewModel != null)
                    {
                        var printCommand = printPreviewViewModel.GetType().GetProperty(parameter.ToString()).GetValue(printPreviewViewModel) as System.Windows.Input.ICommand;
                        compositeCommand.RegisterCommand(printCommand);
                    }
                }
                catch (Exception)
                {
                }
            }

            // Null rather than an empty composite when no command was registered.
            if (!compositeCommand.RegisteredCommands.Any()) return null;

            return compositeCommand;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
