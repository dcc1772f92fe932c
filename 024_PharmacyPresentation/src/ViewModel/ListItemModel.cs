/*
 * Exposes a ListItemDataContract for binding. Every property reads live from the wrapped contract,
 * and Inactive also writes through to it.
 */
using System;
using System.Linq.Expressions;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.ViewModel
{
    public class ListItemModel:ContainerViewModel
    {
        private readonly ListItemDataContract listItem;

        public ListItemModel(ListItemDataContract _listItem) : base(typeof(ListItemModel).Name)
        {
            listItem = _listItem;
        }

        public Guid UniqueId { get { return listItem.UniqueId; } }
        public StringDataContract Text { get { return listItem.Text; } }
        public Nullable<int> StandardValue { get { return listItem.StandardValue; } }
        public bool Inactive
        {
            get  { return listItem.Inactive; }
            set
            {
                // The wrapped contract itself is changed. Notification is raised only on a real
                // change, so assigning the same value does nothing.
                if (listItem.Inactive != value)
                {
                    listItem.Inactive = value;
                    RaisePropertyChanged(() => Inactive);
                }
            }
        }
    }
}
