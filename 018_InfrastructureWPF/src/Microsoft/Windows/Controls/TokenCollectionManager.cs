using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;

namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// The tokens of a TokenizedTextBox, in the order shown. It reports added and removed tokens
    /// and forwards the selection of a token; a token whose container is deleted from the
    /// document (Backspace, Delete, the X button) is removed from the collection.
    /// </summary>
    public class TokenCollectionManager : Collection<TokenItem>
    {
        #region Fields

        private bool _isEnable = true;

        #endregion

        #region Events

        public event Action<TokenItem> TokenAdded;

        public event Action<TokenItem> TokenRemoved;

        /// <summary>
        /// Raised with the selected TokenItem as sender.
        /// </summary>
        public event EventHandler<EventArgs> TokenSelected;

        #endregion

        #region Properties

        /// <summary>
        /// Enables or disables every token, and the tokens added later.
        /// </summary>
        public bool IsEnable
        {
            get => _isEnable;
            set
            {
                _isEnable = value;
                foreach (var token in this)
                {
                    token.IsEnabled = value;
                }
            }
        }

        #endregion

        #region Methods

        public bool ContainsKey(string key)
        {
            return this.Any(token => token.Key == key);
        }

        protected override void InsertItem(int index, TokenItem item)
        {
            base.InsertItem(index, item);
            item.IsEnabled = _isEnable;
            item.Selected += TokenItemSelected;
            item.Unloaded += TokenItemUnloaded;
            TokenAdded?.Invoke(item);
        }

        /// <summary>
        /// Also takes the token's container out of the document when it is still there.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            var item = this[index];
            Detach(item);
            base.RemoveItem(index);

            if (item.Parent is InlineUIContainer container)
            {
                container.SiblingInlines?.Remove(container);
            }

            TokenRemoved?.Invoke(item);
        }

        /// <summary>
        /// Clearing raises no TokenRemoved: the owner clears its document and its text itself.
        /// </summary>
        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                Detach(item);
            }

            base.ClearItems();
        }

        protected override void SetItem(int index, TokenItem item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        private void Detach(TokenItem item)
        {
            item.Selected -= TokenItemSelected;
            item.Unloaded -= TokenItemUnloaded;
        }

        private void TokenItemSelected(object sender, EventArgs e)
        {
            TokenSelected?.Invoke(sender, e);
        }

        /// <summary>
        /// A token unloads both when its container leaves the document and when the whole control
        /// unloads; only the first removes it.
        /// </summary>
        private void TokenItemUnloaded(object sender, RoutedEventArgs e)
        {
            var item = (TokenItem)sender;
            var container = item.Parent as InlineUIContainer;
            if (container != null && container.Parent != null)
            {
                return;
            }

            var index = IndexOf(item);
            if (index >= 0)
            {
                RemoveItem(index);
            }
        }

        #endregion
    }
}
