/*
 * Turns a button click into an optional confirmation step: when confirmation applies, the click
 * opens a modal popup, and the normal click behaviour runs only once the user confirms. OnClick
 * chooses between confirming and clicking directly. GetSmartPopupConfirmation builds one popup on
 * first use, resolving its view and view model from the Unity container and adding it to the
 * parent window's root panel, then reuses it for every instance. Each time the popup opens, it is
 * pointed at the clicked button and the view model receives the text and the ActionToDo callback.
 */
using Infrastructure.WPF.Helpers;
using Infrastructure.WPF.SmartPopupControl;
using CommonServiceLocator;
using Unity;
using System.Windows;
using System.Windows.Controls;

namespace Infrastructure.WPF.ConfirmationButton
{
    public class ConfirmationButton : Button
    {
        /// <summary>
        /// Nullable on purpose: null means fall back to the static
        /// ShowConfirmationOnDefaultDeletion, while true or false overrides it for this button.
        /// </summary>
        public static readonly DependencyProperty ShowConfirmationProperty = DependencyProperty.Register("ShowConfirmation",
           typeof(bool?), typeof(ConfirmationButton), new PropertyMetadata(null));

        public static readonly DependencyProperty ConfirmationTextProperty = DependencyProperty.Register("ConfirmationText",
          typeof(string), typeof(ConfirmationButton), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to true and is copied onto the shared popup on every open.
        /// </summary>
        public static readonly DependencyProperty SendCloseOverlapPopupEventProperty =
            DependencyProperty.Register("SendCloseOverlapPopupEvent",
                typeof(bool), typeof(ConfirmationButton), new PropertyMetadata(true));

        public static readonly DependencyProperty IgnoreSmartPopupModalityProperty =
           DependencyProperty.Register("IgnoreSmartPopupModality",
               typeof(bool), typeof(ConfirmationButton), new PropertyMetadata(false));

        /// <summary>
        /// Shared default for all buttons whose ShowConfirmation is null; e.g. null with this set
        /// to true opens the popup, while false with this set to true clicks directly.
        /// </summary>
        public static bool ShowConfirmationOnDefaultDeletion;

        /// <summary>
        /// bool?
        /// </summary>
        public bool? ShowConfirmation
        {
            get { return (bool?)GetValue(ShowConfirmationProperty); }
            set { SetValue(ShowConfirmationProperty, value); }
        }

        /// <summary>
        /// string
        /// </summary>
        public string ConfirmationText
        {
            get { return (string)GetValue(ConfirmationTextProperty); }
            set { SetValue(ConfirmationTextProperty, value); }
        }

        /// <summary>
        /// bool
        /// </summary>
        public bool SendCloseOverlapPopupEvent
        {
            get { return (bool)GetValue(SendCloseOverlapPopupEventProperty); }
            set { SetValue(SendCloseOverlapPopupEventProperty, value); }
        }

        /// <summary>
        /// bool
        /// </summary>
        public bool IgnoreSmartPopupModality
        {
            get { return (bool)GetValue(IgnoreSmartPopupModalityProperty); }
            set { SetValue(IgnoreSmartPopupModalityProperty, value); }
        }

        protected override void OnClick()
        {
            // The null-coalescing operator makes an explicit per-button value win over the static
            // default.
            if (ShowConfirmation ?? ShowConfirmationOnDefaultDeletion)
            {
                // The base click is not raised here; it runs later through ActionToDo only if the
                // user confirms.
                GetSmartPopupConfirmation().IsOpen = true;
            }
            else
            {
                base.OnClick();
            }
        }

        /// <summary>
        /// Static, so the popup is created once and then shared by every ConfirmationButton
        /// instance.
        /// </summary>
        private static SmartPopup SmartPopupConfirmationButtonView { get; set; }

        private SmartPopup GetSmartPopupConfirmation()
        {
            // Stays null when the existing popup's child is not a ConfirmationButtonView, so the
            // SetParameter call below is skipped.
            ConfirmationButtonViewModel confirmationButtonViewModel = null;
            if (SmartPopupConfirmationButtonView == null)
            {
                var confirmationButtonView = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<ConfirmationButtonView>();
                confirmationButtonViewModel = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<ConfirmationButtonViewModel>();
                confirmationButtonView.DataContext = confirmationButtonViewModel;

                SmartPopupConfirmationButtonView =
                     new SmartPopup
                     {
                         IsModal = true,
                         IsOpen = false,
                         StaysOpen = true,
                         UseArrowDecorator = true,
                         CenterSyncronize = true,
                         Focusable = false,
                         Child = confirmationButtonView,
                         Visibility = Visibility.Visible,
                         VerticalAlignment = VerticalAlignment.Center,
                         ArrowPosition = Alignment.Bottom,
                         ArrowAlignment = Alignment.Center,
                         PopupAlignment = Alignment.Center,
                         Placement = System.Windows.Controls.Primitives.PlacementMode.Top,
                         IsArrowPlacementSyncronized = true,
                         IgnoreIsModalPopupChanged = true,
                     };
                SmartPopupConfirmationButtonView.SetResourceReference(StyleProperty, "SmartPopupStyle");

                // The popup is added to the window of the button that first creates it, and the
                // cast requires that window's Content to be a Panel.
                var window = this.TryFindParent<Window>();
                ((Panel)window.Content).Children.Add(SmartPopupConfirmationButtonView);
                SmartPopupConfirmationButtonView.SetParentWindow(window);
            }
            else if (SmartPopupConfirmationButtonView.Child is ConfirmationButtonView v)
            {
                // On reuse, recovers the view model that was attached to the view on the first
                // call.
                confirmationButtonViewModel = v.DataContext as ConfirmationButtonViewModel;
            }
            // Because the popup is shared, these per-button settings are reassigned on every call,
            // so the values of the last clicked button apply.
            SmartPopupConfirmationButtonView.SendCloseOverlapPopupEvent = SendCloseOverlapPopupEvent;
            SmartPopupConfirmationButtonView.PlacementTarget = this;
            SmartPopupConfirmationButtonView.IgnoreModalityFromParent = IgnoreSmartPopupModality;
            // Passing this instance's ActionToDo routes the user's answer back to the button that
            // opened the popup.
            confirmationButtonViewModel?.SetParameter(ConfirmationText, SmartPopupConfirmationButtonView, ActionToDo);

            return SmartPopupConfirmationButtonView;
        }

        private void ActionToDo(bool result)
        {
            // A false result does nothing, so declining cancels the click.
            if (result) base.OnClick();
        }
    }
}
