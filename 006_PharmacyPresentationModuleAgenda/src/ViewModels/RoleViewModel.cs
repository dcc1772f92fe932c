using System;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    /// <summary>
    /// One role of the agenda's in-charge filter, checked to show the appointments of its users.
    /// </summary>
    public class RoleViewModel : ContainerViewModel
    {
        private readonly RoleDataContract _role;
        private bool _isChecked;

        public RoleViewModel(RoleDataContract role)
            : base(typeof(RoleViewModel).Name)
        {
            _role = role;
        }

        public Guid RoleUniqueId => _role.UniqueId;

        /// <summary>
        /// The role's name in the active language, shown beside its check box.
        /// </summary>
        public string Name => _role.Name?.Current;

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }
    }
}
