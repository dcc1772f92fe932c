using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Xunit;

namespace Pharmacy.Presentation.Module.Patient.Tests
{
    public class UpdateFamilyCoverageViewModelTests
    {
        private static void Invoke(UpdateFamilyCoverageViewModel dialog, string method, params object[] arguments)
        {
            typeof(UpdateFamilyCoverageViewModel).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, arguments);
        }

        [Fact]
        public void LeavingTheApplicationAfterASaveSendsNoCancelAfterIt()
        {
            // The view-model base needs the WPF application, which Mono lacks; save and cancel
            // read nothing that it sets, and the commands only need to be there.
            var dialog = (UpdateFamilyCoverageViewModel)FormatterServices.GetUninitializedObject(typeof(UpdateFamilyCoverageViewModel));
            typeof(UpdateFamilyCoverageViewModel).GetProperty(nameof(UpdateFamilyCoverageViewModel.SaveCommand)).SetValue(dialog, new DelegateCommand(() => { }));
            typeof(UpdateFamilyCoverageViewModel).GetProperty(nameof(UpdateFamilyCoverageViewModel.CancelCommand)).SetValue(dialog, new DelegateCommand(() => { }));
            var responses = new List<UpdateFamilyCoverageResponseDataContract>();
            Invoke(dialog, "OnUpdateFamilyCoverage", new UpdateFamilyCoverageEvent { ResponseCallback = responses.Add });

            Invoke(dialog, "SaveCommandExecute");
            dialog.OnApplicationInactive(new ApplicationInactiveEvent());

            Assert.False(Assert.Single(responses).IsCancel);
        }
    }
}
