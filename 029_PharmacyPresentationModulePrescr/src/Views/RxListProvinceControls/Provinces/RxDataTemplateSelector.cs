/*
 * Gives grouped tree rows one of two hierarchical templates, depending on whether the tree's view
 * model has dispense activated. Non-group items fall through to the base selector, which returns
 * null.
 */
#region

using System.Windows;
using System.Windows.Controls;
using Infrastructure.WPF.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels.RxList;
using Pharmacy.Presentation.ViewModelService;

#endregion

namespace Pharmacy.Presentation.Module.Prescription.Views.RxListProvinceControls.Provinces
{
    public class RxDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(item is System.Windows.Data.CollectionViewGroup))
            {
                return base.SelectTemplate(item, container);
            }

            // The container must sit inside a TreeView whose DataContext is a
            // PrescriptionServiceTreeViewViewModel, because a DataContext of any other type makes
            // the cast below throw.
            var tree = UI.GetAncestor<TreeView>(container);

            // We can make this architecturally better by using a ContextService
            // Now the selector knows that the class name is PrescriptionServiceTreeViewViewModel
            var viewModel = (PrescriptionServiceTreeViewViewModel)tree.DataContext;
            return ((ViewModelService.ViewModel)viewModel).IsDisActivated ? FirstGroupTemplate : SecondGroupTemplate;
        }

        public HierarchicalDataTemplate FirstGroupTemplate { get; set; }

        public HierarchicalDataTemplate SecondGroupTemplate { get; set; }
    }
}
