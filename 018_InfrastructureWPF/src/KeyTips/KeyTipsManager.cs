/*
 * Runs a keyboard navigation mode that shows key tips over registered UI elements and acts on them
 * as the user types. Each typed key is added to a path string. On each key press the manager hides
 * every tip, invokes the tips that match the path, and shows the tips that can still be reached.
 * The mode ends when no tip is reachable. Elements are held through weak references, and entries
 * whose element has been collected are dropped before each update or registration. Callers feed
 * key events into HandleInputKeyDown and HandleInputKeyUp; releasing Left Alt toggles the mode and
 * Escape ends it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Infrastructure.WPF.KeyTips
{
    public sealed class KeyTipsManager : INotifyPropertyChanged
    {
        /// <summary>
        /// The single shared instance is created on first access to Instance.
        /// </summary>
        private static readonly Lazy<KeyTipsManager> Lazy = new Lazy<KeyTipsManager>(() => new KeyTipsManager());
        public static KeyTipsManager Instance => Lazy.Value;

        /// <summary>
        /// A list of pairs rather than a dictionary; Add keeps at most one entry per live target by
        /// removing earlier ones.
        /// </summary>
        private readonly List<KeyValuePair<WeakReference, KeyTip>> _attachedKeys =
            new List<KeyValuePair<WeakReference, KeyTip>>();

        /// <summary>
        /// Upper-cased keys typed since activation, e.g. pressing A then 1 gives "A1".
        /// </summary>
        private string _currentTipPath = string.Empty;

        private bool _isActive;

        public bool IsActive
        {
            get => _isActive;
            // Every assignment, even of the same value, clears the path and re-runs UpdateTips.
            // When UpdateTips sets this to false, that nested call only hides the tips and
            // returns.
            private set
            {
                _isActive = value;
                _currentTipPath = string.Empty;
                UpdateTips(null);
                OnPropertyChanged(nameof(IsActive));
            }
        }

        /// <summary>
        /// Order matters: cull dead entries, hide all tips, then, if the mode is active, invoke
        /// matching tips, check validity and show the survivors.
        /// </summary>
        private void UpdateTips(Key? key)
        {
            CullDeadReferences();
            DismissTips(key);
            if (!IsActive)
                return;
            // Tips run their action before the validity check, so a completed path fires its
            // action and then ends the mode if nothing else remains reachable.
            var willExecuteTips =
                _attachedKeys.Where(
                    s => s.Value.WillExecuteNow(_currentTipPath)).ToList();
            foreach (var willExecuteTip in willExecuteTips)
            {
                willExecuteTip.Value.Invoke(willExecuteTip.Key.Target as FrameworkElement, key);
            }
            var stillValidList =
                _attachedKeys
                    .Where(s => s.Value.StillValid(_currentTipPath)).ToList();
            // No tip can be reached by extending the path, so leave the mode.
            if (stillValidList.Count == 0)
            {
                IsActive = false;
                return;
            }

            // Unlike the validity check, the show test also receives the element.
            var showTips =
                stillValidList
                    .Where(s => s.Value.WillShowNow(_currentTipPath, s.Key.Target as FrameworkElement)).ToList();

            //highlight any items the user should select - do this FIRST so that focus is set properly
            foreach (var showTip in showTips.Where(t => t.Key.Target is ComboBoxItem))
            {
                showTip.Value.Show(showTip.Key.Target as FrameworkElement, _currentTipPath, true);
            }

            //show the tooltips
            foreach (var showTip in showTips)
            {
                var ctl = showTip.Key.Target as FrameworkElement;
                //special case - combobox items - they will hide when they get focus so let them hide
                if (showTip.Key.Target is ComboBoxItem)
                {
                    showTip.Value.Hide(ctl);
                }
                showTip.Value.Show(ctl, _currentTipPath, false);
                showTip.Value.OnToolTipClosedWithoutHide += OnToolTipClosedWithoutHide;
            }
        }

        /// <summary>
        /// A tip closing on its own ends the whole mode; only this tip's subscription is removed
        /// here.
        /// </summary>
        private void OnToolTipClosedWithoutHide(KeyTip tip)
        {
            tip.OnToolTipClosedWithoutHide -= OnToolTipClosedWithoutHide;
            IsActive = false;
        }

        /// <summary>
        /// Hides every registered tip. Only for Escape does it also close the RadContextMenu
        /// holding a menu item, directly or through a RadMenuGroupItem, and the open drop-down of
        /// the ComboBox owning a ComboBoxItem.
        /// </summary>
        private void DismissTips(Key? key)
        {
            foreach (var keyValuePair in _attachedKeys)
            {

                var fe = keyValuePair.Key.Target as FrameworkElement;
                keyValuePair.Value.Hide(fe);
                if (!key.HasValue || key != Key.Escape)
                    continue;

                var menuItem = fe as RadMenuItem;
                if (menuItem != null)
                {
                    var parent = menuItem.Parent as RadMenuGroupItem;
                    RadContextMenu contextMenu = parent != null
                        ? parent.Parent as RadContextMenu
                        : menuItem.Parent as RadContextMenu;
                    if (contextMenu != null && contextMenu.IsOpen)
                    {
                        contextMenu.IsOpen = false;
                    }
                }
                var comboBoxItem = fe as ComboBoxItem;
                if (comboBoxItem != null)
                {
                    var combo = comboBoxItem.Parent as ComboBox;
                    if (combo != null && combo.IsDropDownOpen)
                    {
                        combo.IsDropDownOpen = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false while inactive so the key is not treated as handled. Digit keys map to
        /// their number, e.g. D3 and NumPad3 both give "3", while other keys use their enum name,
        /// e.g. A gives "A".
        /// </summary>
        public bool HandleInputKeyDown(Key key)
        {
            //abort if we're not in the right state to do this
            if (!IsActive)
                return false;
            //translate the key presses into useful information
            var number = TryGetNumeric(key);
            //are we a number or not (1-9 or 0)?
            var normalInput = number != -1 ? number.ToString(CultureInfo.InvariantCulture) : key.ToString();
            _currentTipPath = _currentTipPath + normalInput.ToUpper();
            UpdateTips(key);
            return true;
        }

        /// <summary>
        /// Releasing Left Alt toggles the mode and is reported as handled; Escape deactivates the
        /// mode but still returns false.
        /// </summary>
        public bool HandleInputKeyUp(Key key)
        {
            if (key == Key.LeftAlt)
            {
                IsActive = !IsActive;
                return true;
            }
            if (key == Key.Escape)
            {
                IsActive = false;
            }
            return false;
        }

        /// <summary>
        /// Earlier entries for the same element are removed and cleaned up before the new pair is
        /// added.
        /// </summary>
        public void Add(WeakReference weakReference, KeyTip registeredKeyTip)
        {
            CullDeadReferences();

            // remove existing entries for the same target
            var existing = _attachedKeys.Where(s => s.Key.Target == weakReference.Target).ToList();
            if (existing.Any())
            {
                foreach (var kvp in existing)
                {
                    _attachedKeys.Remove(kvp);
                    kvp.Value.Cleanup();
                }
            }

            _attachedKeys.Add(
                new KeyValuePair<WeakReference, KeyTip>(weakReference, registeredKeyTip));
        }

        /// <summary>
        /// Uses the WPF Key values: D0..D9 are 34..43 and NumPad0..NumPad9 are 74..83. For example,
        /// NumPad7 (81) gives 81 - 74 = 7. Any other key gives -1.
        /// </summary>
        public int TryGetNumeric(Key key)
        {
            var k = (int)key;
            const int KeysNumber0 = 34;
            const int KeysNumber9 = 43;
            const int KeysNumpad0 = 74;
            const int KeysNumpad9 = 83;
            var returnVal = -1;
            if (k >= KeysNumpad0 && k <= KeysNumpad9)
            {
                returnVal = (k - KeysNumpad0);
            }
            else if (k >= KeysNumber0 && k <= KeysNumber9)
            {
                returnVal = (k - KeysNumber0);
            }

            return returnVal;
        }

        private void CullDeadReferences()
        {
            // ToList takes a snapshot, so removing entries from the list during the loop is
            // allowed; each removed tip is cleaned up.
            foreach (var keyValuePair in
                _attachedKeys.Where(keyValuePair => keyValuePair.Key.IsAlive == false).ToList())
            {
                _attachedKeys.Remove(keyValuePair);
                keyValuePair.Value.Cleanup();
            }
        }

        #region INPC

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so a subscriber removed between the null check and
            // the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
