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
    }
}
