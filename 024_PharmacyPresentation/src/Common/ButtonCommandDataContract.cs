using Infrastructure.DataContract.Common;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.Common
{
    /// <summary>
    /// Ribbon button entry that adds a runtime command, a command parameter and a shortcut overlay
    /// to the shared base contract.
    /// </summary>
    public class ButtonCommandDataContract : ButtonCommandDataContractBase
    {
        /// <summary>
        /// Left null until GetCommand or RegisterCommand assigns one.
        /// </summary>
        public CompositeCommand Command { get; set; }

        public object CommandParameter { get; set; }

        public string ShortcutOverlay { get; set; }

        /// <summary>
        /// Label shown on the button.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Text of the button tooltip.
        /// </summary>
        public string ToolTipMessage { get; set; }

        public bool IsAllowed { get; set; }
    }
}
