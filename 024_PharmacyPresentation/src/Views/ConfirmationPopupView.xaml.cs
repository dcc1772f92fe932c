/*
 * Base class for the confirmation popups. It loads the shared XAML layout and clears any inherited
 * data context, which leaves each subclass to assign its own view model in its constructor after
 * this one runs. Once the popup is loaded, it moves keyboard focus to the next element in tab
 * order.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Views
{
   public abstract partial class ConfirmationPopupView : UserControl
   {
      protected ConfirmationPopupView()
      {
         InitializeComponent();

         // A local null value stops the popup from inheriting its host's DataContext, so the
         // shared bindings never resolve against the host's view model.
         DataContext = null;

         Loaded += (sender, e) =>
         {
            Dispatcher.BeginInvoke((System.Action)(() =>
            {
               // Deferred through the dispatcher so that the tab traversal happens after the
               // Loaded handler, when the popup's children are in the loaded visual tree.
               MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }));
         };
      }
   }
}
