using System;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Event.Groups;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.ViewModel.Interface;
using Infrastructure.WPF.ViewModelService;

namespace Pharmacy.Presentation.Module.Prescription.CompositeViewModels
{
    /// <summary>
    /// The group screen (GroupCompositeView): the group's patients and batch operations, the
    /// details of the selected group and the batch progression.
    /// </summary>
    public class GroupCompositeViewModel : CompositeViewModel
    {
        private readonly Lazy<IGroupsListViewModel> _groupsListViewModel;
        private readonly Lazy<IGroupDetailsViewModel> _groupDetailsViewModel;
        private readonly Lazy<IGroupBatchProgressionViewModel> _groupBatchProgressionViewModel;

        public GroupCompositeViewModel()
            : base(typeof(GroupCompositeViewModel).Name)
        {
            _groupsListViewModel = GetViewModelFactory<IGroupsListViewModel>();
            _groupDetailsViewModel = GetViewModelFactory<IGroupDetailsViewModel>();
            _groupBatchProgressionViewModel = GetViewModelFactory<IGroupBatchProgressionViewModel>();
        }

        /// <summary>
        /// The group chosen in the list is shown in the details.
        /// </summary>
        public IGroupsListViewModel GroupsListViewModel
        {
            get
            {
                if (!_groupsListViewModel.IsValueCreated)
                {
                    Subscribe<GroupListViewModelEvent.GroupSelected>((IViewModel)_groupsListViewModel.Value, OnGroupSelected);
                }
                return _groupsListViewModel.Value;
            }
        }

        public IGroupDetailsViewModel GroupDetailsViewModel
        {
            get { return _groupDetailsViewModel.Value; }
        }

        public IGroupBatchProgressionViewModel GroupBatchProgressionViewModel
        {
            get { return _groupBatchProgressionViewModel.Value; }
        }

        private void OnGroupSelected(GroupListViewModelEvent.GroupSelected e)
        {
            GroupDetailsViewModel.RefreshGroupDetailsData(e.Argument);
        }
    }
}
