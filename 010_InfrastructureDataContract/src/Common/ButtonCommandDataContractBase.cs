/*
 * Describes one button command as a plain settings object, with its command, display, grouping,
 * context and state properties plus a list of texts tied to conditions.
 */
using System;

namespace Infrastructure.DataContract.Common
{
    public class ButtonCommandDataContractBase : DataContractBase
    { 
        public ButtonCommandDataContractBase()
        {
            // The list starts empty rather than null, so callers can add conditional texts or loop
            // over it without a null check.
            this.ConditionalButtonTextList = new System.Collections.Generic.List<ConditionalButtonTextDataContract> {  };
            // Buttons start visible, while IsActive keeps its default of false until set.
            this.IsVisible = true;
        }
        
        public bool IsActive { get; set; }

        public string KeyTip { get; set; }

        public ButtonCommandEnum ButtonCommand { get; set; }

        public IconDataContract Icon { get; set; }

        public ButtonCommandType Type { get; set; }

        public ButtonCommandGroup Group { get; set; }

        public ButtonCommandContext Context { get; set; }

        public ButtonCommandContext DefaultContext { get; set; }

        public int Index { get; set; }

        /// <summary>
        /// Conditional button texts.
        /// </summary>
        public System.Collections.Generic.List<ConditionalButtonTextDataContract> ConditionalButtonTextList { get; set; }

        public bool IsVisible { get; set; }
    }
}
