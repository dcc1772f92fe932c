/*
 * Filters raw key presses against a fixed table of shortcut keys and re-broadcasts matches as
 * ShortcutKeyEvent through the event manager. Two subscriptions feed state into each event: modal
 * activation changes set the popups-open flag, and view activation sets the command context.
 * HandlePreviewKey is called for each key event. It builds the event from that state and the
 * current modifier keys, publishes it either directly or through the dispatcher, and marks the WPF
 * key event handled when a subscriber did so.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using Infrastructure.DataContract.Common;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.ShortcutKeyHandling
{
    public class ShortcutKeyManager
    {
        private readonly IEventManager _eventManager;
        /// <summary>
        /// Set from ActivateModalChangeEvent and passed as PopupsOpen on each shortcut event.
        /// </summary>
        private bool _adornersVisibile;
        /// <summary>
        /// The last context chosen by ViewActivateEventRaised; it stays at its default until a view
        /// is activated.
        /// </summary>
        private ButtonCommandContext _commandContext;

        /// <summary>
        /// Searched in order with FirstOrDefault, so the first matching entry decides. Entries
        /// without Modifiers match whatever modifiers are held.
        /// </summary>
        private readonly List<ShortcutKey> _shortcutKeys = new List<ShortcutKey>
        {
            new ShortcutKey {Key = Key.F1},
            new ShortcutKey {Key = Key.F2},
            new ShortcutKey {Key = Key.F3},
            new ShortcutKey {Key = Key.F4},
            new ShortcutKey {Key = Key.F5},
            new ShortcutKey {Key = Key.F6},
            new ShortcutKey {Key = Key.F7},
            new ShortcutKey {Key = Key.F8},
            new ShortcutKey {Key = Key.F9},
            new ShortcutKey {Key = Key.F10},
            new ShortcutKey {Key = Key.F11},
            new ShortcutKey {Key = Key.F12},
            new ShortcutKey {Key = Key.B},
            new ShortcutKey {Key = Key.Capital},
            new ShortcutKey {Key = Key.Next, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.Prior, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.Down, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.Up, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.F1, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.E, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.G, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.H, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.I, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.J, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.K, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.L, Modifiers = ModifierKeys.Control, LaunchInUIThread = true},
            new ShortcutKey {Key = Key.M, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.N, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.O, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.Q, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.R, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.S, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.T, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.U, Modifiers = ModifierKeys.Control},
            new ShortcutKey {Key = Key.W, Modifiers = ModifierKeys.Control}
        };

        public ShortcutKeyManager(IEventManager eventManager)
        {
            _eventManager = eventManager;
            eventManager.Subscribe<ActivateModalChangeEvent>(HandlePopupEvent);
            eventManager.Subscribe<ViewActivateEvent>(ViewActivateEventRaised);
        }

        private void HandlePopupEvent(ActivateModalChangeEvent changeEvent)
        {
            _adornersVisibile = changeEvent.Activate;
        }

        public void HandlePreviewKey(KeyEventArgs e, bool up, bool down)
        {
            // WPF reports Alt combinations and F10 as Key.System, with the real key in SystemKey.
            // For example, pressing F10 gives Key.System here and SystemKey F10, so it matches the
            // F10 entry.
            var key = e.Key == Key.System ? e.SystemKey : e.Key;

            // When modifiers are required they must match exactly, so Ctrl+Shift+N does not match
            // the Ctrl+N entry. For F1 with Ctrl held, the plain F1 entry comes first and matches,
            // so the Ctrl+F1 entry is not the one returned; the event still reports Control in
            // Modifiers.
            var shortcut = _shortcutKeys.FirstOrDefault(s => key == s.Key && (s.ModifiersRequired == false || Keyboard.Modifiers == s.Modifiers));
            // Keys outside the table are left to normal WPF handling.
            if (shortcut == null) return;

            var keyEvent = new ShortcutKeyEvent
            {
                Key = key,
                PopupsOpen = _adornersVisibile,
                IsKeyUp = up,
                IsKeyDown = down,
                Handled = false,
                Modifiers = Keyboard.Modifiers,
                CommandContext = _commandContext
            };

            // BeginInvoke queues the publish on the current thread's dispatcher and returns at
            // once. The Handled check below therefore runs before subscribers see the event, and
            // they cannot mark the key handled.
            if (shortcut.LaunchInUIThread)
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    _eventManager.Publish(keyEvent);
                }));
            }
            else
            {
                _eventManager.Publish(keyEvent);
            }

            // In the direct case, subscribers signal that they consumed the key by setting Handled
            // during Publish, and that stops further routing of the WPF event.
            if (keyEvent.Handled)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Maps the activated view's key (parsed case-insensitively) to the command context
        /// attached to later shortcut events. Views not listed fall back to None.
        /// </summary>
        private void ViewActivateEventRaised(ViewActivateEvent eventArg)
        {
            ViewportManager.ViewportViews viewportView;
            if (!Enum.TryParse(eventArg.ViewKey, true, out viewportView))
            {
                _commandContext = ButtonCommandContext.None;
            }

            switch (viewportView)
            {
                case ViewportManager.ViewportViews.PatientRead:
                    _commandContext = ButtonCommandContext.Patient;
                    break;
                case ViewportManager.ViewportViews.PatientMessages:
                    _commandContext = ButtonCommandContext.PatientMessages;
                    break;
                case ViewportManager.ViewportViews.PrescriptionRead:
                    _commandContext = ButtonCommandContext.Rx;
                    break;
                case ViewportManager.ViewportViews.ProfessionalServices:
                    _commandContext = ButtonCommandContext.ClinicalServices;
                    break;
                case ViewportManager.ViewportViews.PrescriptionEntry:
                    _commandContext = ButtonCommandContext.PrescriptionSubmission;
                    break;
                case ViewportManager.ViewportViews.PatientConsent:
                    _commandContext = ButtonCommandContext.PatientConsent;
                    break;
                case ViewportManager.ViewportViews.PatientPreferences:
                    _commandContext = ButtonCommandContext.PatientPreferences;
                    break;
                case ViewportManager.ViewportViews.PatientForm:
                    _commandContext = ButtonCommandContext.PatientForm;
                    break;
                default:
                    _commandContext = ButtonCommandContext.None;
                    break;
            }
        }
    }

}
