namespace Pharmacy.Presentation.Module.Patient.Views
{
	using Pharmacy.Presentation.Helpers;
	using Pharmacy.Presentation.Module.Patient.Interface;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for PatientTaskItemEditorView.xaml
    /// </summary>
    public partial class PatientTaskItemEditorView : UserControl
	{
		public PatientTaskItemEditorView()
		{
			InitializeComponent();
			
			this.DataContext = ViewModelCreator.TryCreateByInterface<IPatientTaskItemEditorViewModel>();

			// Focus is deferred until after layout so the combo box can take it.
			Loaded += delegate(object sender, RoutedEventArgs args)
			{
				// By default the focus to form the task items
				this.Dispatcher.BeginInvoke(new Action(() => FollowUpTypeComboBox.Focus()));
			};
		}
	}
}
