/*
 * Code-behind for the patient dashboard. It sets the view model as the data context. It then
 * publishes an ItemSourceChanged event with a null payload whenever the items of any of the three
 * notification lists (question, information, vigilance) change.
 */
using System.Collections.Specialized;
using System.Windows.Controls;
using Infrastructure.WPF.PrismEvent;
using CommonServiceLocator;
using Pharmacy.Presentation.Module.Workflow.ViewModels;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Workflow.Views
{
    /// <summary>
    /// Interaction logic for PatientDashboardView.xaml
    /// </summary>
    public partial class PatientDashboardView
    {
        #region Private Variables

        private IEventManager _eventManager;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel"></param>
        public PatientDashboardView(PatientDashboardViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;

            ((INotifyCollectionChanged) QuestionNotifications.Items).CollectionChanged += PatientDashboardView_CollectionChanged;
            ((INotifyCollectionChanged) InformationNotifications.Items).CollectionChanged += PatientDashboardView_CollectionChanged;
            ((INotifyCollectionChanged) VigilanceNotifications.Items).CollectionChanged += PatientDashboardView_CollectionChanged;

            // The locator resolves this after the subscriptions are attached, but the handler
            // needs it set before it can publish.
            _eventManager = ServiceLocator.Current.GetInstance<IEventManager>();
        }

        private void PatientDashboardView_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The payload is null and the change details in e are ignored, so subscribers learn
            // only that some list changed, not which list or how.
            _eventManager.Publish<ItemSourceChanged>(null);
        }
    }
}
