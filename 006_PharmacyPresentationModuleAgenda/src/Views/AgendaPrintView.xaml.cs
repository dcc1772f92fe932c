/*
 * Print-options control whose Loaded handler moves keyboard focus to the detailed radio button, so
 * keyboard input starts on that option.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Agenda.ViewModels;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Agenda.Views
{
    public partial class AgendaPrintView : UserControl
    {
        #region Constructors

        public AgendaPrintView()
        {
            InitializeComponent();

            this.Loaded += (a, c) =>
            {
                this.RadioButtonDetailed.Focus();
            };
        }

        #endregion
    }
}
