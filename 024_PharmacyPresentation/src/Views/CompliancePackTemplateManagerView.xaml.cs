/*
 * Hosts the compliance pack template manager screen. The constructor creates its concrete view
 * model and builds the XAML tree. Each time the control is loaded, it moves keyboard focus to the
 * add-template button so that a new template can be started right away.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using System.Windows;
using System.Windows.Controls;
using Input = System.Windows.Input;

namespace Pharmacy.Presentation.Views
{
   public partial class CompliancePackTemplateManagerView : UserControl
   {
      public CompliancePackTemplateManagerView()
      {
         // Assigned before InitializeComponent so that bindings in the markup find the view model
         // as soon as the elements are created.
         DataContext = ViewModelCreator.TryCreate<CompliancePackTemplateManagerViewModel>();     


         InitializeComponent();

         // Loaded can fire again if the control is removed and re-added, and the add button gets
         // focus again each time.
         Loaded += (sender, e) =>
         {
            // Focus is requested through the dispatcher so that it happens after this Loaded
            // handler returns, once the button is part of the loaded visual tree.
            Dispatcher.BeginInvoke((System.Action)(() =>
            {
               AddCompliancePackTemplate_Button.Focus();            
            }));
         };
      }
   }
}
