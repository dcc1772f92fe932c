using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Infrastructure.Common.Extension;

namespace Infrastructure.WPF.FilteredComboBoxControl
{
	/// <summary>
	/// The template must supply this part; code reading EditableTextBox gets null when it is
	/// absent.
	/// </summary>
	[TemplatePart(Name = "PART_EditableTextBox", Type = typeof (TextBox))]
	public class FilteredComboBox : ComboBox
	{

		private string _oldFilter = string.Empty;
		private string _currentFilter = string.Empty;

		protected TextBox EditableTextBox
		{
			get { return GetTemplateChild("PART_EditableTextBox") as TextBox; }
		}

		/// <summary>
		/// The filter is attached to the default view, which is shared by every control bound to
		/// the same collection, so moving it off the old source keeps that view from filtering on
		/// this control's text.
		/// </summary>
		protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
		{
			if (newValue != null)
			{
				var view = CollectionViewSource.GetDefaultView(newValue);
				view.Filter += FilterPredicate;
			}

			if (oldValue != null)
			{
				var view = CollectionViewSource.GetDefaultView(oldValue);
				view.Filter -= FilterPredicate;
			}


			base.OnItemsSourceChanged(oldValue, newValue);

		}

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);

			// A null Text or SelectedItem with the list closed means the value was cleared, so no
			// filter should stay behind.
			if ((e.Property == SelectedItemProperty || e.Property == TextProperty) &&
				 (e.NewValue == null && !IsDropDownOpen))
			{
				ClearFilter();

				if (e.Property == TextProperty && FreeTextAvailable())
				{
					// The Combobox.Text setter sets SelectedItem and SelectedIndex to value that corresponds to Text.
					// This behavior is implemented for the case when the Combobox.IsEditable is true.
					// As we need the Text always work independent of SelectedItem and SelectedIndex, 
					// so we need to revert original behavior.
					SelectedIndex = -1;
					SelectedItem = null;
				}
			}

		}

		/// <summary>
		/// Free text is accepted only when Text is bound; without a binding, typed text must match
		/// an item.
		/// </summary>
		private bool FreeTextAvailable()
		{
			return BindingOperations.GetBinding(this, TextProperty) != null;
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			if (e.Key == Key.Escape && IsDropDownOpen)
			{
				IsDropDownOpen = false;

				// Restore Combobox state to the state when dropdown was opened
				if (SelectedIndex == -1 || GetItemDisplayString(Items[SelectedIndex]) != Text)
				{
					SelectedIndex = -1;
					Text = _currentFilter;

					if (EditableTextBox != null)
					{
						EditableTextBox.SelectAll();
					}
				}

				e.Handled = true;
			}
			else
			{
				if (e.Key == Key.Down && !IsDropDownOpen)
				{
					// This is default 'alt + down' behavior in Windows
					IsDropDownOpen = true;
				}
				else if (e.Key == Key.Tab)
				{
					if (SelectedItem != null && !FreeTextAvailable())
					{
						// Ensure that text is corresponded to SelectedIndex
						Text = GetItemDisplayString(SelectedItem);
					}
				}
				else if (e.Key == Key.Return && FreeTextAvailable())
				{
					IsDropDownOpen = false;

					// Clearing the selection changes Text, so the typed text is saved first and
					// written back.
					var text = Text;
					SelectedIndex = -1;
					SelectedItem = null;
					Text = text;

					e.Handled = true;
				}

				base.OnPreviewKeyDown(e);

				// Indexer keys modifies SelectedIndex by default ComboBox behaviors.
				// To prevent this we need select first item.
				if (e.Key == Key.Down && SelectedIndex == -1 && Items.Count > 0)
				{
					SelectedIndex = 0;
				}
			}

			// Recorded before the key takes effect, so OnKeyUp can tell whether this key changed
			// the text.
			_oldFilter = Text;
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			// Navigation and modifier keys never change the text and must not refresh the filter.
			if (e.Key == Key.Up || e.Key == Key.Down ||
				 e.Key == Key.LeftAlt || e.Key == Key.RightAlt ||
				 e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl ||
				 e.Key == Key.LeftShift || e.Key == Key.RightShift)
			{
				// This keys pressing are processed in PreviewKeyDown
				e.Handled = true;
				return;
			}

			if (e.Key == Key.Tab || e.Key == Key.Return)
			{
				ClearFilter();
				base.OnKeyUp(e);

				return;
			}

			if (Text != _oldFilter)
			{
				var text = Text;

				RefreshFilter();

				if (!IsDropDownOpen)
				{
					IsDropDownOpen = true;
				}

				// Clearing the index makes the filter predicate narrow the list instead of showing
				// everything.
				if (Items.Count > 0 && SelectedIndex >= 0)
				{
					SelectedIndex = -1;
				}

				// Return cursor into end of text
				if (EditableTextBox != null)
				{
					EditableTextBox.Text = text;
					EditableTextBox.SelectionStart = int.MaxValue;
				}

				if (string.IsNullOrEmpty(Text))
				{
					// Remove SelectedIndex but keep text in EditableTextBox unchanged
					SelectedIndex = -1;
				}
			}

			base.OnKeyUp(e);

			_currentFilter = Text;
		}

		protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
		{
			if (!FreeTextAvailable())
			{
				// Without free text, text that matches no item is dropped when focus leaves.
				if (IsEditable &&  SelectedIndex == -1 && !string.IsNullOrWhiteSpace(Text))
				{
					Text = string.Empty;
				}

				if (IsEditable && SelectedIndex != -1 && GetItemDisplayString(Items[SelectedIndex]) != Text)
				{
					SelectedIndex = -1;
				}
			}

			ClearFilter();

			base.OnPreviewLostKeyboardFocus(e);
		}

		protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
		{
			_oldFilter = Text;
			base.OnGotKeyboardFocus(e);
		}

		private void RefreshFilter()
		{
			if (ItemsSource != null)
			{
				CollectionViewSource.GetDefaultView(ItemsSource).Refresh();
			}
		}

		private void ClearFilter()
		{
			_currentFilter = string.Empty;
			RefreshFilter();
		}

		/// <summary>
		/// Items stay visible while something is selected. Otherwise, for text "e", the item "Été"
		/// matches once case and accents are ignored.
		/// </summary>
		private bool FilterPredicate(object value)
		{
			var itemDisplayString = GetItemDisplayString(value);

			if (value == null)
			{
				return false;
			}

			if (SelectedItem != null)
			{
				// Do not filter combobox while item was selected
				return true;
			}

			if (string.IsNullOrEmpty(Text))
			{
				return true;
			}

			if (!IsTextSearchCaseSensitive)
			{
				return itemDisplayString != null && itemDisplayString.ToLower().RemoveAccents().Contains(Text.ToLower().RemoveAccents());
			}
			else
			{
				return itemDisplayString != null && itemDisplayString.Contains(Text);
			}
		}

		/// <summary>
		/// DisplayMemberPath "A.B" reads value.A.B; a missing property or null along the way gives
		/// null.
		/// </summary>
		private string GetItemDisplayString(object value)
		{
			if (value is string)
			{
				return (string) value;
			}
			else
			{
				var obj = value;

				// Get string property value like obj.<member>.<member>
				foreach (var propName in DisplayMemberPath.Split('.'))
				{
					if (obj == null)
					{
						return null;
					}

					// Only public instance properties are found, so a member that is not a public
					// property gives null.
					var prop = obj.GetType().GetProperty(propName);

					if (prop == null)
					{
						// Invalid memberpath
						return null;
					}

					obj = prop.GetValue(obj, null);
				}

				if (obj == null)
				{
					return null;
				}

				// Convert property value to string
				return obj.ToString();
			}
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			if (IsFocused && EditableTextBox != null)
			{
				// When template applied (for example on value was tabbed into).
				// Move focus into editable textbox.
				EditableTextBox.Focus();
			}
		}
	}
}
