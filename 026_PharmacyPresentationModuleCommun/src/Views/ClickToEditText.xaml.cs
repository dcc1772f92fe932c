using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.Module.Communications.Views
{
	/// <summary>
	/// Interaction logic for ClickToEditText.xaml
	/// </summary>
	public partial class ClickToEditText
	{
		//Disallowed Characters Property
		public static readonly DependencyProperty DisallowedCharactersProperty =
			DependencyProperty.RegisterAttached("DisallowedCharacters", typeof(string), typeof(ClickToEditText),
				new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Defaults to an empty string, which blocks nothing. It must not be null because
		/// InterceptInvalidChars calls ToCharArray on it.
		/// </summary>
		public string DisallowedCharacters
		{
			get
			{
				return (string)GetValue(DisallowedCharactersProperty);
			}
			set
			{
				SetValue(DisallowedCharactersProperty, value);
			}
		}

        //For Xaml Support
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register( "IsReadOnly", typeof(bool), typeof(ClickToEditText), new UIPropertyMetadata());

        //Text Property
		public static readonly DependencyProperty TextProp = DependencyProperty.Register( "Text", typeof(string), typeof(ClickToEditText), new UIPropertyMetadata(TextPropertyChanged));

		//Editing Property
        public static readonly DependencyProperty EditingProp = DependencyProperty.Register("Editing", typeof(bool), typeof(ClickToEditText), new UIPropertyMetadata());
        
        //Control Variables
		private bool _inEditMode;

		//Constructor
		public ClickToEditText()
		{
			InitializeComponent();

			EnterEditModeCommand = new DelegateCommand(EnterEditMode);
			Loaded += OnLoaded;

			// Pasting does not raise PreviewTextInput, so pasted text needs this separate check.
			DataObject.AddPastingHandler(this, InterceptInvalidPastedChars);
		}

		//Properties
		public string Text
		{
			get { return (string)GetValue(TextProp); }
			set { SetValue(TextProp, value); }
		}

		public bool Editing
		{
			get { return (bool)GetValue(EditingProp); }
			// Only this setter calls ToggleMode; a binding or SetValue changes Editing without
			// switching the mode.
			set
			{
                SetValue(EditingProp, value);
                ToggleMode();
			}
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

		private static void TextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var textBox = sender as ClickToEditText;
			textBox?.OnPropertyChanged(new DependencyPropertyChangedEventArgs(TextProp, e.OldValue, e.NewValue));
		}

		//Events
		public event EventHandler EnteredEditMode;
		public event EventHandler<EventArgs> ExitedEditMode;

		//Event Handlers
		private void MaybeCaptureExitKeys(object sender, KeyEventArgs args)
		{
			var key = args.Key;
            
			// if enter or tab key pressed
			if (key == Key.Tab || key == Key.Return)
			{
				// leave edit mode, which saves the text
				ExitEditMode();
				// Handled so the TextBox ignores the key: Tab doesn't move focus and Return
				// doesn't reach the box.
				args.Handled = true;
			}
		}

		/// <summary>
		/// Override TextBox events in case the user tries additional methods to update the text; in particular this should
		/// be a different implementation than blocking keydown
		/// <seealso cref="ClickToEditText.MaybeCaptureExitKeys"/>
		/// </summary>
		private void InterceptInvalidChars(Object sender, TextCompositionEventArgs args)
		{
			// Rejects the whole input chunk if any one of its characters is disallowed.
			if (DisallowedCharacters.ToCharArray().Any(x => args.Text.Contains(x)))
			{
				args.Handled = true;
			}
		}

        /// <summary>
        /// Cancels a paste whose text holds any disallowed character.
        /// </summary>
		private void InterceptInvalidPastedChars(object sender, DataObjectPastingEventArgs args)
		{
			var text = args.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
			if (text != null && DisallowedCharacters.ToCharArray().Any(x => text.Contains(x)))
			{
				args.CancelCommand();
			}
		}

        /// <summary>
        /// OnLoaded Event Handler
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs args)
		{
			ShowBlock();
		}

        /// <summary>
        /// OnLostFocus Event Handler
        /// </summary>
        private void OnLostFocus(object sender, RoutedEventArgs args)
		{
			ExitEditMode();
		}

        /// <summary>
        /// OnMouseDownInBlock Event Handler
        /// </summary>
        private void OnMouseDownInBlock(object sender, MouseButtonEventArgs args)
		{
			// Needs two or more clicks. IsReadOnly guards only this path; EnterEditModeCommand and
			// Editing still open the box.
			if (args.ClickCount > 1 && !IsReadOnly)
			{
				EnterEditMode();
			}
		}

		//Control Methods
		private void FocusOnBox()
		{
			box.Focus();

			// select all of the text in the "block" (textbox becomes visible) - makes it easier to just replace the text w/o going into the box and deleting
			box.SelectAll();

		}

		private void UpdateBindingSource()
		{
            // The box binds with UpdateSourceTrigger=Explicit, so typed text reaches Text only
            // here, when edit mode ends.
            BindingExpression be = box.GetBindingExpression(TextBox.TextProperty);
            be?.UpdateSource();
		}

		private void ChangeVisibility(Visibility forBlock, Visibility forBox)
		{
			block.Visibility = forBlock;
			box.Visibility = forBox;
		}

		private void ShowBox()
		{
			ChangeVisibility(Visibility.Collapsed, Visibility.Visible);
		}

		private void ShowBlock()
		{
			ChangeVisibility(Visibility.Visible, Visibility.Collapsed);
		}

        //ICommand Properties
        public ICommand EnterEditModeCommand { get; private set; }

		private void ToggleMode()
		{
			if (Editing)
			{
				EnterEditMode();
			}
			else
			{
				ExitEditMode();
			}
		}

		public void EnterEditMode()
		{
			if (!_inEditMode)
			{
				ShowBox();
				EnteredEditMode?.Invoke(this, new EventArgs());
                // Deferred because the box was collapsed a moment ago and can't take focus until
                // layout has made it visible.
                Dispatcher.BeginInvoke(new Action(FocusOnBox), DispatcherPriority.Render);
                // Set after EnteredEditMode runs, so a handler calling ExitEditMode finds the flag
                // still false and does nothing.
                _inEditMode = true;
			}
		}

		public void ExitEditMode()
		{
			if (_inEditMode)
			{
                // Commit before showing the block, so the block displays the edited text.
                UpdateBindingSource();
				ShowBlock();
				ExitedEditMode?.Invoke(this, new EventArgs());
				_inEditMode = false;
			}
		}
	}
}
