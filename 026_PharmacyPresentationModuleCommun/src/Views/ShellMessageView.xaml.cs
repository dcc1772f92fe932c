/*
 * Code-behind for a shell message view. After the XAML content loads, it sets the DataContext to a
 * ShellMessageViewModel built through ViewModelCreator.TryCreate.
 */
using System.Windows.Controls;
using System.Windows;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Communications.ViewModels;

namespace Pharmacy.Presentation.Module.Communications.Views
{
    public partial class ShellMessageView : UserControl
    {
        #region Constructors
        public ShellMessageView()
        {
            this.InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<ShellMessageViewModel>();
        }
        #endregion
    }
}
