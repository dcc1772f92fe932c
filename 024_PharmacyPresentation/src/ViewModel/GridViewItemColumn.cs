/*
 * Wraps a single grid cell value with read-only and visibility flags, and converts implicitly
 * between the wrapper and the raw value. It also defines a base detail view model for a grid item:
 * an auto-complete search view model that adds a bound data contract and caller-supplied save and
 * cancel callbacks.
 */
using System.Runtime.CompilerServices;

namespace Pharmacy.Presentation.ViewModel
{
    public class GridViewItemColumn<TDataType>
        where TDataType : new()
    {
        public bool IsReadOnly { get; set; }

        public bool IsVisible { get; set; }

        public TDataType Value { get; set; }

        /// <summary>
        /// Assigning a plain value yields a column that is editable (IsReadOnly false) and visible
        /// (IsVisible true).
        /// </summary>
        public static implicit operator GridViewItemColumn<TDataType>(TDataType value)
        {
            return new GridViewItemColumn<TDataType>
            {
                IsReadOnly = false,
                IsVisible = true,
                Value = value
            };
        }

        public static implicit operator TDataType(GridViewItemColumn<TDataType> value)
        {
            return value.Value;
        }
    }

    public class GridViewItemDetailViewModelBase<TDataContract, TSearchResultDataContract> : AutoCompleteSearchViewModel<TSearchResultDataContract>
        where TSearchResultDataContract : Infrastructure.DataContract.DataContractBase, new()
    {
        public GridViewItemDetailViewModelBase(string name)
            : base(name)
        {
        }

        public virtual TDataContract Binding { get; set; }

        public System.Action SaveAction { get; set; }

        public System.Action CancelAction { get; set; }
    }
}
