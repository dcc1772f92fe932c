/*
 * Event data that holds a single TokenItem, passed in at construction; only subclasses can replace
 * it.
 */
using System;

namespace Microsoft.Windows.Controls
{
    public class SelectedTokenChangedEventArgs : EventArgs
    {
        public SelectedTokenChangedEventArgs(TokenItem tokenItem)
        {
            TokenItem = tokenItem;
        }

        public TokenItem TokenItem { get; protected set; }
    }
}
