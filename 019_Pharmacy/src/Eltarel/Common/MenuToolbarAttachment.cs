namespace Eltarel.Common
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Keeps the toolbar buttons that stand for menu items. When the role check removes menu
    /// items, Clear removes their buttons too.
    /// </summary>
    public class MenuToolbarAttachment
    {
        private readonly Dictionary<ToolStripMenuItem, ToolStripItem> _attachments = new Dictionary<ToolStripMenuItem, ToolStripItem>();

        /// <summary>
        /// Records the toolbar button that runs the menu item.
        /// </summary>
        public void Attach(ToolStripMenuItem menuItem, ToolStripItem toolbarItem)
        {
            _attachments[menuItem] = toolbarItem;
        }

        /// <summary>
        /// Removes from their toolbars the buttons whose menu item is no longer in the menu.
        /// </summary>
        public void Clear(MenuStrip menu)
        {
            var present = new HashSet<ToolStripMenuItem>();
            CollectItems(menu.Items, present);
            var removed = new List<ToolStripMenuItem>();
            foreach (var pair in _attachments)
            {
                if (!present.Contains(pair.Key))
                {
                    if (pair.Value.Owner != null)
                    {
                        pair.Value.Owner.Items.Remove(pair.Value);
                    }
                    removed.Add(pair.Key);
                }
            }
            foreach (var item in removed)
            {
                _attachments.Remove(item);
            }
        }

        private static void CollectItems(ToolStripItemCollection items, HashSet<ToolStripMenuItem> present)
        {
            foreach (ToolStripItem item in items)
            {
                var menuItem = item as ToolStripMenuItem;
                if (menuItem != null)
                {
                    present.Add(menuItem);
                    CollectItems(menuItem.DropDownItems, present);
                }
            }
        }
    }
}
