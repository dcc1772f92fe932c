/*
 * Chooses the template for a tree item by its view model type: request items get
 * NewRequestTemplate, document items get DocumentTemplate, and all other items get
 * DefaultTemplate.
 */
using Pharmacy.Presentation.Module.Transaction.ViewModels;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using DataTemplateSelector = System.Windows.Controls.DataTemplateSelector;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    public class TorsaTroRequestTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NewRequestTemplate { get; set; }
    
        public DataTemplate DocumentTemplate { get; set; }

        public DataTemplate DefaultTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            TreeViewItem parent = container.GetVisualParent<TreeViewItem>();

            // This check runs before the type checks, so any item gets DefaultTemplate when its
            // container has no TreeViewItem ancestor, even a request or document item.
            if (parent == null)
            {
                return DefaultTemplate;
            }

            if(item is TorsaTroRefillRequestTransactionRequestTreeItemViewModel)
            {
                return NewRequestTemplate;
            }

            if(item is TorsaTroRefillRequestTransactionDocumentTreeItemViewModel)
            {
                return DocumentTemplate;
            }

            // Fallback for item types that match neither request nor document check.
            return DefaultTemplate;
        }
    }
}
