/*
 * Code-behind for the lab test detail control: the constructor only loads the XAML, with no
 * DataContext or event wiring set here.
 */
#region NameSpaces

using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;

#endregion NameSpaces

namespace Pharmacy.Presentation.Module.Patient.Views
{
	/// <summary>
	/// Interaction logic for PatientLabTestDetailView.xaml
	/// </summary>
	public partial class PatientLabTestDetailView : UserControl
	{

		public PatientLabTestDetailView()
		{
			this.InitializeComponent();
		}
} }
