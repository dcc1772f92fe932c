/*
 * Describes one shortcut key binding and whether its modifiers must match.
 */
using System.Windows.Input;

namespace Pharmacy.Presentation.ShortcutKeyHandling
{
    public class ShortcutKey
    {
        private ModifierKeys _modifiers;

        public Key Key { get; set; }
        public bool ModifiersRequired { get; private set; }

        public ModifierKeys Modifiers
        {
            get { return _modifiers; }
            set
            {
                _modifiers = value;
                // Any assignment, even ModifierKeys.None, makes the modifiers mandatory for
                // matching.
                ModifiersRequired = true;
            }
        }

        public bool LaunchInUIThread { get; set; }
    }
}
