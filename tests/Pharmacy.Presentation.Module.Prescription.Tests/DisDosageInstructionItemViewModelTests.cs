using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Xunit;

namespace Pharmacy.Presentation.Module.Prescription.Tests
{
    public class DisDosageInstructionItemViewModelTests
    {
        [Fact]
        public void ChangingEditModeAnnouncesTheRouteEditorVisibility()
        {
            // The view-model base needs the Prism container, which the test lacks; the edit mode
            // reads only its own fields.
            var item = (DisDosageInstructionItemViewModel)FormatterServices.GetUninitializedObject(typeof(DisDosageInstructionItemViewModel));
            GC.SuppressFinalize(item);
            var changed = new List<string>();
            item.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            item.IsEditionEnabled = true;

            Assert.Contains(nameof(DisDosageInstructionItemViewModel.IsAdministrationRouteVisible), changed);
        }
    }
}
