/*
 * Lets the user pick a workstation from the list read through ITrainingLessonsProxy, then starts
 * the pharmacy shell for it. Load copies each workstation contract into a
 * WorkStationDataContractExtention and stores the list; every read of WorkstationsSource filters
 * that stored list by the selected type, using LessonPattern on the tenant's PharmacyIndex.
 * Selecting an entry enables ContinueCommand, which launches the shell with the workstation's
 * unique id and closes the application. A launch failure is logged and surfaced through
 * ErrorMessage.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.Presentation.Launcher.Model;
using Pharmacy.Presentation.Launcher.Helper;
using System.Windows;
using System.Diagnostics;
using System.IO;
using Microsoft.Practices.Prism.Commands;
using GalaSoft.MvvmLight.Messaging;
using Pharmacy.Presentation.Launcher.VersionControlService;
using Pharmacy.Presentation.Launcher.Manager;
using Pharmacy.Presentation.Launcher.Service;
using System.Text.RegularExpressions;
using Pharmacy.Presentation.Launcher.TrainingLessonsService;

namespace Pharmacy.Presentation.Launcher.ViewModel
{
    /// <summary>
    /// This class contains properties that a View can data bind to.
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
    public class WorkstationsViewModel : ViewModelBase
    {
        /// <summary>
        /// Matches the whole string: "L" and exactly seven digits, so "L0001234" matches while
        /// "L123" and "XL0001234" do not.
        /// </summary>
        public const string LessonPattern = "^L\\d{7}$";
        #region Fields
        private readonly ITrainingLessonsProxy _trainingLessonsProxy;
        #endregion
        #region Structure
        public WorkstationsViewModel(ITrainingLessonsProxy trainingLessonsProxy)
        {
            // Starts with an empty list so the filtering getter has something to read before Load
            // runs.
            WorkstationsSource = new List<WorkStationDataContractExtention>();
            _trainingLessonsProxy = trainingLessonsProxy;

            // The can-execute delegate ties Continue to having a selection; it is re-queried when
            // the selection changes.
            ContinueCommand = new DelegateCommand(ContinueToLaunch, CanExecuteContinueToLaunch);
            CancelCommand = new DelegateCommand(CancelLauncher);
        }
        #endregion
        #region Helpers

        public void Load()
        {
            var workstations = WorkstationsList();
            // A null answer from the proxy is stored as null here and replaced just below.
            WorkstationsSource = workstations == null ? null : workstations.Select(WorkstationsSourceExtention).ToList();

            // Tests the backing field, because the public getter filters the stored list and would
            // fail on null.
            if (_workstationSource == null)
            {
                WorkstationsSource = new List<WorkStationDataContractExtention>();
            }

            // Raised explicitly, since the private setter raises no change notification.
            RaisePropertyChanged(nameof(WorkstationsSource));
        }

        #endregion
        #region binded properites
        public WorkstationTypesEnum DefaultWorkstationTypesIndex
        {
            get { return WorkstationTypesEnum.Lessons; }
        }

        private WorkstationTypesEnum _selectedWorkstationTypes;
        public WorkstationTypesEnum SelectedWorkstationTypes
        {
            get { return _selectedWorkstationTypes; }
            set
            {
                if (_selectedWorkstationTypes != value)
                {
                    _selectedWorkstationTypes = value;
                    RaisePropertyChanged(nameof(SelectedWorkstationTypes));
                    // The list property is re-raised so the bound view reads it again and gets the
                    // new filter.
                    RaisePropertyChanged(nameof(WorkstationsSource));
                }
            }
        }

        private List<WorkStationDataContractExtention> _workstationSource;
        public List<WorkStationDataContractExtention> WorkstationsSource
        {
            get
            {
                switch (SelectedWorkstationTypes)
                {
                    case WorkstationTypesEnum.Lessons:
                        // OrderBy on IsSelected == false puts selected entries first, since false
                        // sorts before true, and the stable sort keeps the rest in order: [A
                        // unselected, B selected] becomes [B, A].
                        return _workstationSource.Where(l => Regex.IsMatch(l.Tenant.PharmacyIndex, LessonPattern)).OrderBy(o => o.IsSelected==false).ToList();
                    case WorkstationTypesEnum.Pharmacies:
                        // Entries that do not match the lesson pattern, in stored order and
                        // unsorted.
                        return _workstationSource.Where(l => !Regex.IsMatch(l.Tenant.PharmacyIndex, LessonPattern)).ToList();
                    default:
                        // Any other type value returns the stored list itself rather than a
                        // filtered copy.
                        return _workstationSource;
                }
            }
            private set
            {
                _workstationSource = value;
            }
        }

        private WorkStationDataContractExtention _selectedWorkstation;
        public WorkStationDataContractExtention WorkstationsSelection
        {
            get { return _selectedWorkstation; }
            set
            {
                // Compared by reference, so only a different object raises the notifications and
                // refreshes the command state.
                if (!ReferenceEquals(_selectedWorkstation, value))
                {
                    _selectedWorkstation = value;
                    RaisePropertyChanged(nameof(WorkstationsSelection));
                    RaisePropertyChanged(nameof(TenantDescription));
                    ContinueCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private WorkStationDataContract[] WorkstationsList()
        {
            return _trainingLessonsProxy.ReadListOfWorkstations();
        }

        public string TenantDescription
        {
            get
            {
                if (WorkstationsSelection == null || WorkstationsSelection.Tenant == null)
                {
                    return null;
                }

                return WorkstationsSelection.Tenant.Description;
            }
        }
        #endregion
        #region Commands
        public DelegateCommand ContinueCommand { get; private set; }
        /// <summary>
        /// Only runs with a selection, as CanExecuteContinueToLaunch guards it.
        /// </summary>
        protected void ContinueToLaunch()
        {
            LaunchShell(ApplicationFileNameHelper.BaseDirectory, ApplicationFileNameHelper.PharmacyShellFilePath, WorkstationsSelection.UniqueId);
            // A failed launch keeps the window open on its error message.
            if (string.IsNullOrEmpty(ErrorMessage))
            {
                Application.Current.Shutdown(0);
            }
        }
        protected bool CanExecuteContinueToLaunch()
        {
            return _selectedWorkstation != null;
        }

        public DelegateCommand CancelCommand { get; private set; }
        public void CancelLauncher()
        {
            Application.Current.Shutdown(0);
        }

        #endregion
        #region Helpers

        private void LaunchShell(string baseDirectory, string filePath, string workstationUniqueId)
        {
            {
                try
                {
                    LauncherLoggerHelper.Info(string.Format("Launching application: {0}", Path.Combine(baseDirectory, filePath)), typeof(MainViewModel));

                    // The workstation id is passed as one argument: an id "abc" gives
                    // "/WorkstationUid:abc".
                    var processHandler = Process.Start(new ProcessStartInfo
                    {
                        FileName = filePath,
                        WorkingDirectory = baseDirectory,
                        Arguments = "/WorkstationUid:" + workstationUniqueId
                    });

                    // Process.Start can return null; disposing the handle frees only the local
                    // Process object and leaves the started shell running.
                    if (processHandler != null)
                    {
                        processHandler.Dispose();
                    }

                    Application.Current.Shutdown(0);
                }
                catch (Exception exception)
                {
                    HandleException(exception);
                }
            }
        }

        private void HandleException(Exception exception)
        {
            var errorMessage = exception.Message;
            // Only one level of inner exception is appended, on its own line.
            if (exception.InnerException != null)
            {
                errorMessage += Environment.NewLine + exception.InnerException.Message;
            }

            LauncherLoggerHelper.Error(errorMessage, typeof(MainViewModel));
            // A non-empty message keeps ContinueToLaunch from shutting the window down.
            ErrorMessage = errorMessage;

            // If we are in auto-update mode, we abort shell loading on error
            if (ParametersManager.IsAutoUpdate)
            {
                // Exit code -1 separates this abort from the normal exits with 0.
                Application.Current.Shutdown(-1);
            }
        }

        #endregion
        /// <summary>
        /// Must equal the property's name so the view's binding picks up the notification.
        /// </summary>
        public const string ErrorMessagePropertyName = "ErrorMessage";

        /// <summary>
        /// Starts empty rather than null, which ContinueToLaunch reads as no error; the setter
        /// ignores equal values.
        /// </summary>
        private string _errorMessage = string.Empty;
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }

            set
            {
                if (_errorMessage == value)
                {
                    return;
                }

                _errorMessage = value;
                RaisePropertyChanged(ErrorMessagePropertyName);
            }
        }


        /// <summary>
        /// Builds a fresh extension object and a fresh TenantDataContract from the contract's
        /// fields; IsSelected is not set and keeps its default.
        /// </summary>
        private WorkStationDataContractExtention WorkstationsSourceExtention(WorkStationDataContract workStation)
        {
            return new WorkStationDataContractExtention()
            {
                UniqueId = workStation.UniqueId,
                Name = workStation.Name,
                Address = workStation.Address,
                Tenant = new TenantDataContract()
                {
                    Id = workStation.Tenant.Id,
                    UniqueId = workStation.Tenant.UniqueId,
                    ParentId = workStation.Tenant.ParentId,
                    PharmacyAccreditation = workStation.Tenant.PharmacyAccreditation,
                    PharmacyIndex = workStation.Tenant.PharmacyIndex,
                    Deleted = workStation.Tenant.Deleted,
                    Name = workStation.Tenant.Name,
                    Status = workStation.Tenant.Status,
                    LastStatusChange = workStation.Tenant.LastStatusChange,
                    Description = workStation.Tenant.Description
                }
            };
        }
    }
}
