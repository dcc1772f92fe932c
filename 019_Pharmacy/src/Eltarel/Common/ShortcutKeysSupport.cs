namespace Eltarel.Common
{
    using System.Windows.Forms;

    /// <summary>
    /// Runs the menu item whose shortcut keys the user pressed on the form, also when the item is
    /// not shown (a hidden or merged menu).
    /// </summary>
    public class ShortcutKeysSupport
    {
        private readonly ToolStripItemCollection _items;

        public ShortcutKeysSupport(Form form, ToolStripItemCollection items)
        {
            _items = items;
            form.KeyPreview = true;
            form.KeyDown += Form_KeyDown;
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            var item = Find(_items, e.KeyData);
            if (item != null)
            {
                item.PerformClick();
                e.Handled = true;
            }
        }

        private static ToolStripMenuItem Find(ToolStripItemCollection items, Keys keys)
        {
            foreach (ToolStripItem item in items)
            {
                var menuItem = item as ToolStripMenuItem;
                if (menuItem == null || !menuItem.Enabled)
                {
                    continue;
                }
                if (menuItem.ShortcutKeys == keys && keys != Keys.None)
                {
                    return menuItem;
                }
                var found = Find(menuItem.DropDownItems, keys);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
