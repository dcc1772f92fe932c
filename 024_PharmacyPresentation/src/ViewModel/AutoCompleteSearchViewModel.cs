/*
 * Closes the two-type autocomplete base over a single type, for searches whose result contract is
 * also the item shown, and passes the name through unchanged.
 */
using System.Linq.Expressions;
using System.Windows;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Search;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Primitives;

namespace Pharmacy.Presentation.ViewModel
{
    public class AutoCompleteSearchViewModel<TSearchResultDataContract> : AutoCompleteSearchViewModel<TSearchResultDataContract, TSearchResultDataContract>
    where TSearchResultDataContract : DataContractBase, new()
    {
        /// <summary>
        /// AdministrationRouteSearchViewModel, for example, passes its own type name here.
        /// </summary>
        public AutoCompleteSearchViewModel(string name)
            : base(name)
        {
        }
    }
}
