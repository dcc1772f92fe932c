using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Xunit;

namespace Pharmacy.Presentation.Module.Prescription.Tests
{
    public class PrescriptionDispensesEditorViewModelTests
    {
        [Fact]
        public void PrescriptionWithoutDisPartHasAnEmptyPrescriptionStatus()
        {
            // The view-model base needs the Prism container, which the test lacks; the status reads
            // only the binding.
            var editor = (PrescriptionDispensesEditorViewModel)FormatterServices.GetUninitializedObject(typeof(PrescriptionDispensesEditorViewModel));
            GC.SuppressFinalize(editor);
            editor.Binding = new DisPrescriptionDetailResponseDataContract { Prescription = new PrescriptionServiceDataContract() };

            Assert.Equal(string.Empty, editor.PrescriptionStatus);
        }

        [Fact]
        public void AdministrationPeriodLabelsItsEndDateWithTo()
        {
            var editor = (PrescriptionDispensesEditorViewModel)FormatterServices.GetUninitializedObject(typeof(PrescriptionDispensesEditorViewModel));
            GC.SuppressFinalize(editor);
            var start = new DateTime(2024, 1, 5);
            var end = new DateTime(2024, 2, 10);
            var prescription = new PrescriptionServiceDataContract();
            prescription.PrescriptionSpecific.DisPrescriptionSpecific = new DisPrescriptionSpecificDataContract { AdministrationPeriodStart = start, AdministrationPeriodEnd = end };
            editor.Binding = new DisPrescriptionDetailResponseDataContract { Prescription = prescription };

            Assert.Equal(ViewModels.Resources.PrescriptionDispensesEditorViewModel.From + " " + start.ToShortDateString() + " "
                + Prescription.Resources.Global.ToText + " " + end.ToShortDateString(), editor.DispenseAdminPeriod);
        }
    }
}
