/*
 * Groups the family-coverage rows that share one card under a title, and keeps a select-all flag
 * in line with them. AddRow creates each row through the view model container and links it back to
 * this item. A row's check change calls SetIsAllChecked, and setting IsAllChecked pushes the value
 * down to every row. Both paths ask the owning dialog to re-evaluate its save command.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using Unity;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class UpdateFamilyCoverageItemViewModel : ContainerViewModel,
                                                     IUpdateFamilyCoverageItemViewModel
    {
        public UpdateFamilyCoverageViewModel Parent;
        public UpdateFamilyCoverageItemViewModel(): base(typeof(UpdateFamilyCoverageItemViewModel).Name) { }

        public void AddRow(UpdateFamilyCoverageDataContract dc)
        {
            // The as cast gives null if the container returns another implementation, and that
            // entry is then skipped.
            UpdateFamilyCoverageItemRowViewModel updateFamilyCoverageRow = ViewModelFactory.ViewModelContainer.Resolve<IUpdateFamilyCoverageItemRowViewModel>() as UpdateFamilyCoverageItemRowViewModel;
            if (updateFamilyCoverageRow != null)
            {
                updateFamilyCoverageRow.UpdateFamilyCoverage = dc;
                updateFamilyCoverageRow.Parent = this;
                Rows.Add(updateFamilyCoverageRow);
            }
        }

        public string ItemTitle { get; set; }

        private ObservableCollection<UpdateFamilyCoverageItemRowViewModel> _rows;
        public ObservableCollection<UpdateFamilyCoverageItemRowViewModel> Rows
        {
            get
            {
                // Created on first read, so the getter never returns null, even after null is
                // assigned.
                return _rows ?? (_rows = new ObservableCollection<UpdateFamilyCoverageItemRowViewModel>());
            }
            set
            {
                _rows = value;
                SetIsAllChecked();
            }
        }

        private bool _isAllChecked;
        public bool IsAllChecked
        {
            get
            {
                return _isAllChecked;
            }
            set
            {
                if (_isAllChecked == value)
                    return;

                if (Rows != null)
                {
                    foreach (UpdateFamilyCoverageItemRowViewModel row in Rows)
                    {
                        // SetIsCheck is used instead of IsChecked, so rows do not re-enter
                        // SetIsAllChecked during the loop.
                        row.SetIsCheck(value);
                    }
                }
                // The field is set after the rows are updated, and then the dialog's save
                // availability is refreshed, because the set of checked rows has changed.
                _isAllChecked = value;
                RaisePropertyChanged(() => IsAllChecked);
                if (Parent != null)
                {
                    Parent.SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public void SetIsAllChecked()
        {
            if (Rows != null)
            {
                // The flag becomes true only when every row is checked and the flag was false;
                // every other case sets it false. For example, three checked rows with the flag
                // false give true. The notification is raised in every case.
                if ((Rows.All(r => r.IsChecked)) && !_isAllChecked)
                {
                    _isAllChecked = true;
                }
                else
                {
                    _isAllChecked = false;
                }

                RaisePropertyChanged(() => IsAllChecked);
                if (Parent != null)
                {
                    Parent.SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }
    }
}
