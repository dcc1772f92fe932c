/*
 * Represents a group node in a prescription transaction tree that shows its name with a patient
 * count and keeps its check state in step with its child items. Setting Checked on the group
 * pushes the same value to every child. UpdateGroupChecked lets a child's change flip the group
 * without pushing the value back down, guarded by a shared flag.
 */
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{

    public class PrescriptionTransactionGroupTreeItemViewModel : PrescriptionTransactionTreeItemViewModel, ITransactionTreeItemViewModel
    {
        private string _groupName;
        private int _patientsCount;
        private bool _isExpanded;
        /// <summary>
        /// While true, setting Checked changes only the group itself; UpdateGroupChecked sets it
        /// around its own toggle so the children keep their states.
        /// </summary>
        private bool _disableCheckChilds;

        public PrescriptionTransactionGroupTreeItemViewModel(ScheduledTransactionSearchResultDataContract transactionSearchResult,ITransactionController transactionController) :base(transactionSearchResult,transactionController)
        {
        }
        public Guid GroupUniqueId { get; set; }
        public string GroupName
        {
            get { return _groupName; }
            set
            {
                if (_groupName == value)
                    return;
                _groupName = value;
                // DisplayText is built from this value, so that is the change raised.
                RaisePropertyChanged(() => DisplayText);
            }
        }

        public int PatientsCount
        {
            get { return _patientsCount; }
            set
            {
                if (_patientsCount == value)
                    return;
                _patientsCount = value;
                RaisePropertyChanged(() => DisplayText);
            }
        }

        public override string DisplayText
        {
            get
            {
                // A count of 2 or more uses the plural resource text and 0 or 1 the singular, so a
                // count of 3 gives the name, then " (3 ", the plural text and ")".
                var patientText = PatientsCount > 1 ? Resources.PrescriptionClaimTransactionViewModel.Patients : Resources.PrescriptionClaimTransactionViewModel.Patient;
                return GroupName + " (" +PatientsCount.ToString()+" "+ patientText + ")";
            }
        }
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (value == _isExpanded)
                    return;
                _isExpanded = value;
                RaisePropertyChanged(() => IsExpanded);
            }
        }
        /// <summary>
        /// Hides the base property, so children are updated only when the value is assigned through
        /// a reference of this class.
        /// </summary>
        new public bool Checked
        {
            get { return base.Checked; }
            set
            {
                if (base.Checked == value)
                    return;
                base.Checked = value;
                if (!_disableCheckChilds)
                    CheckChilds(value);
            }
        }

        public void CheckChilds(bool isChecked)
        {
            if (GroupChilds != null)
                GroupChilds.ForEach(c => { c.Checked = isChecked; });
        }

        public void UpdateGroupChecked(bool childChecked)
        {
            // The group becomes checked only when a child was checked and every child is now
            // checked, and it becomes unchecked as soon as any child is unchecked.
            if ((!Checked && childChecked && (GroupChilds != null && GroupChilds.All(c => c.Checked))) || Checked && !childChecked)
            {
                _disableCheckChilds = true;
                Checked = !Checked;
                _disableCheckChilds = false;
            }
        }

        public List<PrescriptionTransactionTreeItemViewModel> GroupChilds { get; set; }
    }
}
