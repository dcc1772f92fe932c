using System.Runtime.Serialization;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Xunit;

namespace Pharmacy.Presentation.Module.Patient.Tests
{
    public class PrintCarePlanParametersViewModelTests
    {
        [Fact]
        public void SwitchingToTheCarePlanModeHasPrintCheckedAgain()
        {
            // The view-model base needs the WPF application, which Mono lacks; the mode flags read
            // nothing that it sets, and the command only needs to be there.
            var popup = (PrintCarePlanParametersViewModel)FormatterServices.GetUninitializedObject(typeof(PrintCarePlanParametersViewModel));
            var print = new DelegateCommand(() => { });
            typeof(PrintCarePlanParametersViewModel).GetProperty(nameof(PrintCarePlanParametersViewModel.PrintCommand)).SetValue(popup, print);
            var requeries = 0;
            print.CanExecuteChanged += (sender, e) => requeries++;

            popup.PrintSelectedNote = false;
            popup.PrintCarePlan = true;

            Assert.Equal(2, requeries);
        }
    }
}
