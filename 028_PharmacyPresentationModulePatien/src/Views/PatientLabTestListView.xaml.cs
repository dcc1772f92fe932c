#region NameSpaces

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System.Windows.Interactivity;
using System.Windows.Media.Effects;

#endregion NameSpaces

namespace Pharmacy.Presentation.Module.Patient.Views
{
	/// <summary>
	/// Interaction logic for PatientLabTestListView.xaml
	/// </summary>
	public partial class PatientLabTestListView : UserControl
	{

		public PatientLabTestListView()
		{
			this.InitializeComponent();
			LabTestMainList.SelectionChanged += new SelectionChangedEventHandler((sender, e) =>
			 {
				 // Keeps the selected lab test visible whenever the selection changes.
				 LabTestMainList.ScrollIntoView(LabTestMainList.SelectedItem);

			 });
			// Loaded fires again each time the view is re-added to the tree, so focus is reclaimed
			// on every showing.
			Loaded += new RoutedEventHandler((sender, args) =>
			 {
				 // this gets around how the Validator actually does some focusing afterwards with its own dispatcher call, making a race condition
				 this.Dispatcher.BeginInvoke(new Action(() =>
				 {
					 // Focuses the ListBox itself, not the selected row's container.
					 LabTestMainList.Focus(); 
				 }));
			 });

      }

}
}
