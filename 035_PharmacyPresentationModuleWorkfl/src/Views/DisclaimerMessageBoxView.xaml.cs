using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Module.Workflow.ViewModels;

namespace Pharmacy.Presentation.Module.Workflow.Views
{
    /// <summary>
    /// Interaction logic for DisclaimerMessageBoxView.xaml
    /// </summary>
    public partial class DisclaimerMessageBoxView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisclaimerMessageBoxView"/> class.
        /// </summary>
        /// <param name="workflowMessageBoxViewModel">The workflow message box view model.</param>
        public DisclaimerMessageBoxView(DisclaimerWorkflowMessageBoxViewModel workflowMessageBoxViewModel)
        {
            // The Escape handling and the accept-button focus both depend on the view model set
            // here.
            InitializeComponent();

            DataContext = workflowMessageBoxViewModel;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public DisclaimerMessageBoxView()
        {
            InitializeComponent();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // The base handler runs first, so the decline happens even if it marks the event
            // handled.
            base.OnKeyUp(e);

            if (e.Key == Key.Escape)
            {
               // Any other or null DataContext makes Escape a no-op.
               DisclaimerWorkflowMessageBoxViewModel dataContext = DataContext as DisclaimerWorkflowMessageBoxViewModel;
               if (dataContext != null)
               {
                  dataContext.DeclineTerms();
               }
            }
        }

      /// <summary>
      /// Handles the DataContextChanged event of the DisclaimerMessageBoxControl control.
      /// Sets the focus on the AcceptButton
      /// </summary>
      private void DisclaimerMessageBoxControlDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
      {
         // Also fires when the DataContext is set to null (e.g. on teardown); focus is moved only
         // when there is a view model to act on. SetFocusedElement sets logical focus within the
         // button's focus scope, so it does not by itself take keyboard focus from another window.
         if (DataContext != null)
         {
            // Set the focus on the AcceptButton
            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(AcceptButton), AcceptButton);
         }
      }

    }
}
