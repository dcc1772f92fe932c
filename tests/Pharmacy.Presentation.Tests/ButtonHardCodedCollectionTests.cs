using Infrastructure.DataContract.Common;
using Pharmacy.Presentation.Common;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class ButtonHardCodedCollectionTests
    {
        [Fact]
        public void RibbonButtonShowsOnlyInItsContextAndKeepsItsCommand()
        {
            var buttons = new ButtonHardCodedCollection();

            Assert.True(buttons.IsButtonVisibleInContext(ButtonCommandContext.Rx, buttons.RxMoveUniqueId));
            Assert.False(buttons.IsButtonVisibleInContext(ButtonCommandContext.Patient, buttons.RxMoveUniqueId));
            Assert.False(buttons.IsButtonVisibleInContext(ButtonCommandContext.None, buttons.RxMoveUniqueId));

            buttons.GetButton(ButtonCommandEnum.RxMove).IsVisible = false;
            Assert.False(buttons.IsButtonVisibleInContext(ButtonCommandContext.Rx, buttons.RxMoveUniqueId));

            var command = buttons.GetCommand(buttons.RxMoveUniqueId);
            Assert.NotNull(command);
            Assert.Same(command, buttons.GetCommand(buttons.RxMoveUniqueId));
            Assert.NotSame(command, buttons.GetCommand(buttons.RxStopUniqueId));
        }
    }
}
