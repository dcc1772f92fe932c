using System.Collections.Generic;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Context;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class PropertyContextTests
    {
        /// <summary>
        /// Records the properties that the context hands back to its view model.
        /// </summary>
        private sealed class ContextViewModel : IContextViewModel
        {
            public List<string> Updated { get; } = new List<string>();

            public List<string> Dirty { get; } = new List<string>();

            public void UpdateProperty(string property)
            {
                Updated.Add(property);
            }

            public void HandleDirtyFlag(string propertyName)
            {
                Dirty.Add(propertyName);
            }
        }

        [Fact]
        public void ASetterContextRefreshesItsPropertiesAndTheirDirtyFlagsWhenItCloses()
        {
            var viewModel = new ContextViewModel();

            using (new PropertyContext(viewModel, ContextViewModelEvent.OnDemandDirtyState))
            {
                using (new PropertyContext(viewModel, ContextViewModelEvent.Field | ContextViewModelEvent.Property))
                {
                    PropertyContext.Current.Add("DetailQuantity");
                }
                PropertyContext.Current.Add("DetailPricingProfit");
                Assert.Equal(new[] { "DetailQuantity" }, viewModel.Updated);
            }

            Assert.Equal(new[] { "DetailQuantity", "DetailPricingProfit" }, viewModel.Updated);
            Assert.Equal(new[] { "DetailQuantity", "DetailPricingProfit" }, viewModel.Dirty);
            Assert.Null(PropertyContext.Current);
        }
    }
}
