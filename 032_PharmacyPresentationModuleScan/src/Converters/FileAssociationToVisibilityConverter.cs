/*
 * Turns a FileAssociationTableReference into a Visibility for one-way bindings, with the
 * ConverterParameter naming which association kind shows the element. Each known parameter matches
 * one enum member and gives Visible only for that member. "prescription" is the one broader case,
 * since it also accepts PrescriptionService. Any other parameter gives Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Pharmacy.DataContract.File.Enum;

namespace Pharmacy.Presentation.Module.Scan.Converters
{
    public class FileAssociationToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing cast: the bound value must be a FileAssociationTableReference, otherwise
            // the cast throws.
            var fileAssociationTableReference = (FileAssociationTableReference) value;
            // The parameter must be non-null. It is compared with string.Equals, which is ordinal
            // and case-sensitive, so "Patient" matches nothing and collapses the element.
            var parameterString = parameter.ToString();

            // Example: PrescriptionService is Visible for both "prescription" and
            // "prescriptionservice", while Prescription is Visible only for "prescription".
            if (parameterString.Equals("prescription"))
                return fileAssociationTableReference.Equals(FileAssociationTableReference.Prescription)
                       || fileAssociationTableReference.Equals(FileAssociationTableReference.PrescriptionService)
                           ? Visibility.Visible
                           : Visibility.Collapsed;
            if (parameterString.Equals("patient"))
                return fileAssociationTableReference.Equals(FileAssociationTableReference.Patient)
                           ? Visibility.Visible
                           : Visibility.Collapsed;

            // Scan-image kinds are separate members: "patient" does not match PatientScanImage,
            // and "taskitem" does not match TaskItemScanImage.
            if (parameterString.Equals("patientscanimage"))
                return fileAssociationTableReference.Equals(FileAssociationTableReference.PatientScanImage)
                           ? Visibility.Visible
                           : Visibility.Collapsed;

            if (parameterString.Equals("prescriptionservice"))
                return fileAssociationTableReference.Equals(FileAssociationTableReference.PrescriptionService)
                           ? Visibility.Visible
                           : Visibility.Collapsed;

            if (parameterString.Equals("clinicalservice"))
                return fileAssociationTableReference.Equals(FileAssociationTableReference.ClinicalService)
                           ? Visibility.Visible
                           : Visibility.Collapsed;

            if (parameterString.Equals("labtestresult"))
                return fileAssociationTableReference.Equals(FileAssociationTableReference.LabTestResult)
                           ? Visibility.Visible
                           : Visibility.Collapsed;

            if (parameterString.Equals("careplannote"))
                return fileAssociationTableReference.Equals(FileAssociationTableReference.CarePlanNote)
                           ? Visibility.Visible
                           : Visibility.Collapsed;

            if (parameterString.Equals("taskitem"))
                return fileAssociationTableReference.Equals(FileAssociationTableReference.TaskItem)
                           ? Visibility.Visible
                           : Visibility.Collapsed;

            if (parameterString.Equals("taskitemscanimage"))
                return fileAssociationTableReference.Equals(FileAssociationTableReference.TaskItemScanImage)
                           ? Visibility.Visible
                           : Visibility.Collapsed;


            // Reached for any parameter not listed above, whatever the value.
            return Visibility.Collapsed;
        }

        /// <summary>
        /// Only one-way conversion is supported; a binding that writes back through this converter
        /// throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
