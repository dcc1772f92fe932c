/*
 * Event data that holds one TokenItem, set in the constructor and changeable only by subclasses.
 */
using System;

namespace Microsoft.Windows.Controls
{
    public class DeletedTokenEventArgs : EventArgs
    {
        public DeletedTokenEventArgs(TokenItem tokenItem)
        {
            TokenItem = tokenItem;
        }

        public TokenItem TokenItem { get; protected set; }
    }
}
