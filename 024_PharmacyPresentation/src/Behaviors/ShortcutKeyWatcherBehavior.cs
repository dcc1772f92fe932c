/*
 * When attached to a window, forwards each preview key down and key up on it to the
 * ShortcutKeyManager from the service locator, with boolean flags that differ between the two.
 */
using System.Windows;
using System.Windows.Interactivity;
using CommonServiceLocator;
using Pharmacy.Presentation.ShortcutKeyHandling;

namespace Pharmacy.Presentation.Behaviors;

public class ShortcutKeyWatcherBehavior : Behavior<Window>
{
    protected override void OnAttached()
    {
        base.OnAttached();

        var shortcutKeyManager = ServiceLocator.Current.GetInstance<ShortcutKeyManager>();

        AssociatedObject.PreviewKeyDown +=
            (s, e) => shortcutKeyManager.HandlePreviewKey(e, false, true);
        AssociatedObject.PreviewKeyUp +=
            (s, e) => shortcutKeyManager.HandlePreviewKey(e, true, false);
    }
}
