/*
 * Code-behind for the care plan note list control. The constructor loads the XAML, gets the view
 * model through ViewModelCreator by its interface, keeps the selected note scrolled into view, and
 * on load queues focus placement on the dispatcher.
 */
#region NameSpaces

using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

#endregion NameSpaces

namespace Pharmacy.Presentation.Module.Patient.Views
{
	/// <summary>
	/// Interaction logic for PatientCarePlanNoteListView.xaml
	/// </summary>
	public partial class PatientCarePlanNoteListView : UserControl
	{
		public PatientCarePlanNoteListView()
		{
			this.InitializeComponent();
			this.DataContext = ViewModelCreator.TryCreateByInterface<IPatientCarePlanNoteListViewModel>();
			CarePlanNoteMainList.SelectionChanged += new SelectionChangedEventHandler((sender,e)=>
			 {
				 CarePlanNoteMainList.ScrollIntoView(CarePlanNoteMainList.SelectedItem);
				 
			 });
			Loaded += new RoutedEventHandler((sender, args) =>
			 {
				 // this gets around how the Validator actually does some focusing afterwards with its own dispatcher call, making a race condition
				 this.Dispatcher.BeginInvoke(new Action(() =>
				 {
					 // The view model gets the first chance to place focus; the fallbacks below
					 // run only when SetFocus returns false.
					 var wasSetFocused = ((IPatientCarePlanNoteListViewModel)DataContext).SetFocus();
					 if (!wasSetFocused)
					 {
						 if (CarePlanNoteMainList.IsVisible)
						 {
							 CarePlanNoteMainList.Focus();
							 if (CarePlanNoteMainList.SelectedItem != null)
							 {
								 // ContainerFromItem gives null when no row exists for the item
								 // yet, so the row is not focused then and focus stays on the
								 // list.
								 ListBoxItem container = (ListBoxItem)CarePlanNoteMainList.ItemContainerGenerator.ContainerFromItem(CarePlanNoteMainList.SelectedItem);
								 if (container != null)
								 {
									 container.Focus();
								 }
							 }
						 }else
						 {
							 // With the list hidden, focus goes instead to the last focusable
							 // element inside the panel.
							 ViewPortContentPanel_PatientCarePlanNote.MoveFocus(new TraversalRequest(FocusNavigationDirection.Last));
						 }
					 }
				 }));
			 });
      }
   }
}
