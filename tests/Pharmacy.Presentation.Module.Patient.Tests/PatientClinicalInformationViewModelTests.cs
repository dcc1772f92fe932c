using System.Reflection;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Xunit;

namespace Pharmacy.Presentation.Module.Patient.Tests
{
    public class PatientClinicalInformationViewModelTests
    {
        // The view-model base needs the WPF application, which Mono lacks; the creatinine members
        // read only their own fields and the current binding.
        private static PatientClinicalInformationViewModel NewPage()
        {
            var page = (PatientClinicalInformationViewModel)FormatterServices.GetUninitializedObject(typeof(PatientClinicalInformationViewModel));
            SetField(page, "_creatinineMeasureType", CreatinineMeasureType.Clearance);
            typeof(PatientClinicalInformationViewModel).GetProperty("CurrentBinding", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(page, new ClinicalInformationDataContract { CreatinineClearance = new CreatinineClearanceDataContract() });
            return page;
        }

        private static void SetField(PatientClinicalInformationViewModel page, string name, object value)
        {
            typeof(PatientClinicalInformationViewModel).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, value);
        }

        [Fact]
        public void AClearanceTypedOnANewRecordCountsAsTyped()
        {
            var page = NewPage();
            SetField(page, "_crClMlMin", (short?)45);

            Assert.True(page.MinimumInformationTypedCreatinineClearance());
        }

        [Fact]
        public void ASerumLoadedInMgPerDlIsSavedWithItsUnit()
        {
            var page = NewPage();
            SetField(page, "_serumCreatinine", (short?)2);
            page.SerumCreatinineUnit = SerumCreatinineUnitType.MgPer100Ml;

            var saved = (CreatinineClearanceDataContract)typeof(PatientClinicalInformationViewModel)
                .GetMethod("RetreiveCreatinineClearance", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, null);

            Assert.Equal(2, saved.SerumCreatinine);
            Assert.Equal(SerumCreatinineUnitType.MgPer100Ml, saved.SerumCreatinineUnit);
        }

        [Fact]
        public void ASerumTypedOverAnMgPerDlValueIsKeptInMicromolesPerLitre()
        {
            var page = NewPage();
            page.SerumCreatinineUnit = SerumCreatinineUnitType.MgPer100Ml;

            page.SerumCreatinine = 150;

            Assert.Equal((short?)150, page.SerumCreatinine);
        }
    }
}
