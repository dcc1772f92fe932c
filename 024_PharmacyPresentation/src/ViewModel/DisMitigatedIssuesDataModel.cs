/*
 * Wraps one DisManagedIssue as a display row. It exposes its description, creation date, provider
 * and note with null checks, so a row with no wrapped issue shows nulls instead of failing. IsNew
 * and AllowIssueManagement together decide which of the row's buttons are shown, and Copy gives an
 * independent row for the clipboard.
 */
using Infrastructure.DataContract.DIS;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Container;
using System;

namespace Pharmacy.Presentation.ViewModel
{
    public class DisMitigatedIssuesDataModel : ContainerViewModel
    {
        bool _showNote;

        public DisManagedIssue DisMitigatedIssues { get; set; }

        public bool IsNew { get; set; }

        public bool AllowIssueManagement { get; set; }

        public DisMitigatedIssuesDataModel(DisManagedIssue disMitigatedIssues, bool isNew):base(typeof(DisMitigatedIssuesDataModel).Name)
        {
            // Rows allow management by default. The owning item turns this off when it is
            // display-only.
            AllowIssueManagement = true;
            DisMitigatedIssues = disMitigatedIssues;
            IsNew = isNew;
        }

        public string Description
        {
            get
            {
                if (DisMitigatedIssues != null && DisMitigatedIssues.ManagementType != null)
                {
                    var coding = DisMitigatedIssues.ManagementType;
                    // The text comes from the description's current language. Null is returned
                    // when there is no management type or no description.
                    return coding.Description != null ? coding.Description.Current : null;
                }
                else
                {
                    return null;
                }
            }
        }

        public DateTime? CreationDate
        {
            get
            {
                // The date is null only when no issue is wrapped.
                return DisMitigatedIssues != null ? DisMitigatedIssues.Creation : (DateTime?)null;
            }
        }

        public string ProviderName
        {
            get
            {
                if (DisMitigatedIssues != null && DisMitigatedIssues.Provider != null)
                {
                    var license = string.IsNullOrEmpty(DisMitigatedIssues.Provider.License) ? string.Empty : DisMitigatedIssues.Provider.License;
                    var firstName = string.IsNullOrEmpty(DisMitigatedIssues.Provider.FirstName) ? string.Empty : DisMitigatedIssues.Provider.FirstName;
                    var lastName = string.IsNullOrEmpty(DisMitigatedIssues.Provider.LastName) ? string.Empty : DisMitigatedIssues.Provider.LastName;

                    // Null parts become empty, and the license is always wrapped in parentheses.
                    // For example, first "F", last "L" and license "9" give "F.L (9)"; with no
                    // license the result is "F.L ()".
                    return string.Format("{0}.{1} {2}", firstName, lastName, string.Format("({0})", string.IsNullOrEmpty(license) ? string.Empty : license));
                }
                else
                {
                    return null;
                }
            }
        }

        public string Note
        {
            get
            {
                return DisMitigatedIssues != null ? DisMitigatedIssues.Note : null;
            }

            set
            {
                if (DisMitigatedIssues != null)
                {
                    DisMitigatedIssues.Note = value;
                }
                // Raised even when no issue is wrapped, in which case the new value is dropped and
                // the getter still returns null.
                RaisePropertyChanged(()=> Note);
            }
        }

        public bool ShowNote
        {
            get
            {
                return _showNote;
            }

            set
            {
                // Only a real change raises a notification.
                if (_showNote == value)
                    return;

                _showNote = value;
                RaisePropertyChanged(() => ShowNote);
            }
        }

        public bool ShowRemoveButton
        {
            get
            {
                // Only rows added in this session can be removed, and only while management is
                // allowed.
                return IsNew && AllowIssueManagement ;
            }
        }

        public bool ShowCopyButton
        {
            get
            {
                // Copying depends only on AllowIssueManagement, so rows that are not new can still
                // be copied.
                return AllowIssueManagement;
            }
        }

        public DisMitigatedIssuesDataModel Copy()
        {
            // The wrapped issue is duplicated with its own Copy, and IsNew is kept.
            // AllowIssueManagement is reset to true by the constructor.
            return new DisMitigatedIssuesDataModel(this.DisMitigatedIssues.Copy(), this.IsNew);
        }
    }
}
