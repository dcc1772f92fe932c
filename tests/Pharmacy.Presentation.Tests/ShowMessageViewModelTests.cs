using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class ShowMessageViewModelTests
    {
        private static void Show(ShowMessageViewModel popup, ShowMessageAdditionalData message)
        {
            typeof(ShowMessageViewModel).GetMethod("Initialize", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(popup, new object[] { new ShowShellRibbonMenuSmartPopupEventShowMessage { AdditionalData = message, ResponseCallback = response => { } } });
        }

        [Fact]
        public void AMessageWithoutCustomButtonsDoesNotShowThoseOfTheMessageBefore()
        {
            // The view-model base needs the WPF application, which Mono lacks; showing a message reads nothing that it sets.
            var popup = (ShowMessageViewModel)FormatterServices.GetUninitializedObject(typeof(ShowMessageViewModel));
            Show(popup, new ShowMessageAdditionalData
            {
                CustomButtonList = new List<ShowMessageAdditionalDataButton> { new ShowMessageAdditionalDataButton { ResponseGuid = Guid.NewGuid() } }
            });

            Show(popup, new ShowMessageAdditionalData { OkCommandVisible = true });

            Assert.Null(popup.ButtonList);
        }
    }
}
