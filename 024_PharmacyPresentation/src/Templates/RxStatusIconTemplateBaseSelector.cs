/*
 * Maps a service tree item's RenewableState to one of seven renewal icon templates. Design mode
 * and items that are not a ServiceTreeItemViewModel get RenewDoneDataTemplate, and a null item
 * gets a new empty DataTemplate so nothing is drawn.
 */
using System.Windows;
using System.Windows.Controls;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Templates
{
    public class RxStatusIconTemplateBaseSelector : DataTemplateSelector
    {
        public DataTemplate RenewStoppedDataTemplate { get; set; }
        public DataTemplate RenewDueDataTemplate { get; set; }
        public DataTemplate RenewNotDueDataTemplate { get; set; }
        public DataTemplate RenewDefferedDataTemplate { get; set; }
        public DataTemplate RenewDoneDataTemplate { get; set; }
        public DataTemplate RenewDoneButExtendableDataTemplate { get; set; }
        public DataTemplate RenewEmptyStateDataTemplate { get; set; }

        /// <summary>
        /// Design mode is checked first so that a designer preview shows an icon without needing a
        /// real view model.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (UI.IsInDesignMode)
                return RenewDoneDataTemplate;
            // This check comes before the cast so that null gets an empty template rather than the
            // done icon that other non-matching items receive.
            if (item == null)
                return new DataTemplate();
            var viewModelBase = item as ServiceTreeItemViewModel;
            if (viewModelBase == null)
                return RenewDoneDataTemplate;
            switch (viewModelBase.RenewableState)
            {
                case RenewableState.Deferred:
                    return RenewDefferedDataTemplate;
                case RenewableState.Done:
                    return RenewDoneDataTemplate;
                case RenewableState.DoneButExtendable:
                    return RenewDoneButExtendableDataTemplate;
                case RenewableState.Due:
                    return RenewDueDataTemplate;
                case RenewableState.NotDue:
                    return RenewNotDueDataTemplate;
                case RenewableState.Stopped:
                    return RenewStoppedDataTemplate;
                // Any RenewableState value not listed above shows RenewEmptyStateDataTemplate.
                default:
                    return RenewEmptyStateDataTemplate;
            }
        }
    }
}
