/*
 * Keeps keyboard focus on the PRA text box of a modal view. Focus moves there each time the view
 * becomes visible, and again whenever a SetFocusPRAEvent arrives through the event manager while
 * the view is shown.
 */
using System;
using System.Windows;
using Infrastructure.WPF.PrismEvent;
using CommonServiceLocator;
using Pharmacy.DataContract;
using Pharmacy.Presentation.PrismEvent;
using Application = System.Windows.Application;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionPRAModalView.xaml
    /// </summary>
    public partial class PrescriptionPRAModalView
    {
        #region Constructors

        public PrescriptionPRAModalView()
        {
            InitializeComponent();

            IsVisibleChanged += OnIsVisibleChanged;
            // The handler checks IsVisible so that a hidden instance does not take focus when the
            // event is published.
            ServiceLocator.Current.GetInstance<IEventManager>().Subscribe<SetFocusPRAEvent>(e =>
            {
                if (IsVisible)
                {
                    ((UIElement)CreatePRATextBox).Focus();
                }
            });
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsVisible)
            {
                return;
            }

            // Focus is queued at Loaded priority so it applies once layout is done.
            Dispatcher.BeginInvoke(new Action(() => ((UIElement)CreatePRATextBox).Focus()), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        #endregion
    }
}
