using System;
using System.Collections.Generic;
using Pharmacy.Presentation.ViewModel;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class EnumViewModelCompositeTests
    {
        private enum ListKind
        {
            Packaging
        }

        [Fact]
        public void ListsRegisteredBeforeAnotherCompositeIsCreatedAreKept()
        {
            var composite = new EnumViewModelComposite<ListKind>();
            var list = new List<EnumViewModel<Enum>>();
            composite.CreateList(ListKind.Packaging, list);

            new EnumViewModelComposite<ListKind>();

            Assert.Same(list, composite[ListKind.Packaging]);
        }
    }
}
