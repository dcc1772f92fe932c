/*
 * Auto-complete search box that queues a focus call on CoverageSearchTextBox each time it is
 * loaded, so the text box takes focus.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    public partial class CoverageSearchAutoCompleteBox
    {
        public CoverageSearchAutoCompleteBox()
        {
            InitializeComponent();

            Loaded += (a, b) => Dispatcher.BeginInvoke((Action) (() => CoverageSearchTextBox.Focus()));
        }
    }
}
