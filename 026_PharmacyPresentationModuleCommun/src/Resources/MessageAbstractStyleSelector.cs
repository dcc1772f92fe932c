/*
 * Picks the item style for a message in a list: secure mail gets EmailStyle, fax gets FaxStyle,
 * and anything else gets null, which leaves the default style.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Communications.Models;

namespace Pharmacy.Presentation.Module.Communications.Resources
{
    public class MessageAbstractStyleSelector : StyleSelector
    {
        public Style FaxStyle { get; set; }
        public Style EmailStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is MessageAbstract)
            {
                var message = item as MessageAbstract;

                // Secure mail is checked first, so a message flagged as both secure mail and fax
                // gets EmailStyle.
                if (message.IsSecureMail)
                    return EmailStyle;
                else if (message.IsFax)
                    return FaxStyle;
            }

            return null;
        }
    }
}
