/*
 * Shows one day's prescription counts with their totals. The controller is created lazily on first
 * use. OnLoad calls DoViewCommand, which requests the log for PrescriptionLogDate and copies the
 * counts into Binding through the count properties. The totals are derived from Binding and are
 * only refreshed after a load. Cancel and the application-inactive event both call CloseAction, so
 * the owner must assign it before either can happen.
 */
using System;
using System.ComponentModel;
using Infrastructure.WPF;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.Log;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.ViewModel
{
    [TypeConverter(typeof(ViewModelService.Converter.ViewModelConverter<PrescriptionLogViewModel, IPrescriptionLogViewModel>))]
    public class PrescriptionLogViewModel : ContainerViewModel, IPrescriptionLogViewModel
    {

        #region Private/protected variables

        /// <summary>
        /// Wrapped in Lazy, so the factory runs on the first Controller access (normally OnLoad),
        /// not at construction.
        /// </summary>
        private readonly Lazy<IPrescriptionLogController> _controller;
        private readonly DelegateCommand _viewCommand;
        private readonly DelegateCommand _cancelCommand;
        private DateTime _prescriptionLogDate;
        #endregion

        #region Actions

        public Action CloseAction { get; set; }

        #endregion

        #region Constructor

        public PrescriptionLogViewModel(Func<IPrescriptionLogController> controller)
            : base(typeof(PrescriptionLogViewModel).Name)
        {
            _controller = new Lazy<IPrescriptionLogController>(controller);
            _viewCommand = new DelegateCommand(DoViewCommand);
            // CloseAction is read when the command runs, so it may be assigned after construction
            // but must be set before cancel is used.
            _cancelCommand = new DelegateCommand(() => CloseAction());

            // The count properties read and write through Binding, so it must exist before any
            // count is read.
            Binding = new PrescriptionLogDataContract();

            _prescriptionLogDate = DateTime.Now;

            // Going idle closes the view through the same CloseAction as cancel.
            EventManager.Subscribe<ApplicationInactiveEvent>((e) =>
            {
                CloseAction();
            });
        }

        #endregion

        #region Properties
        protected IPrescriptionLogController Controller
        {
            get { return _controller.Value; }
        }

        public bool ShowCreation { get; set; }

        public DelegateCommand ViewCommand
        {
            get { return _viewCommand; }
        }

        /// <summary>Closes the owning view.</summary>
        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Loads the counts before the base load logic runs.
        /// </summary>
        protected override void OnLoad()
        {
            DoViewCommand();
            base.OnLoad();
        }

        /// <summary>
        /// Takes local midnight of the chosen day and converts it to UTC. In a zone at UTC−5, for
        /// example, local midnight becomes 05:00 UTC on the same day.
        /// </summary>
        private void DoViewCommand()
        {
            var data = Controller.GetPrescriptionLog(new PrescriptionLogRequestDataContract()
            {
                Date = TimeZoneInfo.ConvertTimeToUtc(PrescriptionLogDate.Date)
            });
            // When the controller returns null, the previous counts stay on screen.
            if (data != null)
            {
                NewPrescription = data.NewRxCount;
                Refills = data.RenewalRxCount;
                DeferredRxCount = data.DeferredRxCount;
                ReferenceRxCount = data.ReferenceRxCount;
                OtcCount = data.OtcCount;

                // The count setters do not notify the totals, so they are raised here once all
                // counts are copied.
                RaisePropertyChanged(() => PrescriptionTotal);
                RaisePropertyChanged(() => OtherTotal);
                RaisePropertyChanged(() => FullTotal);
            }
            ViewCommand.RaiseCanExecuteChanged();

        }

        #endregion

        #region Prescription Log

        /// <summary>
        /// Changing the date does not reload the counts on its own; DoViewCommand has to run again.
        /// </summary>
        public virtual DateTime PrescriptionLogDate
        {
            get { return _prescriptionLogDate; }
            [NotifyWhenDirty]
            set { _prescriptionLogDate = value; RaisePropertyChanged(() => PrescriptionLogDate); }
        }


        public PrescriptionLogDataContract Binding
        {
            get;
            set;
        }

        #endregion

        #region Properties

        public virtual int Refills
        {
            get { return Binding.RenewalRxCount; }
            set { Binding.RenewalRxCount = value; RaisePropertyChanged(() => Refills); }
        }

        public virtual int NewPrescription
        {
            get { return Binding.NewRxCount; }
            set { Binding.NewRxCount = value; RaisePropertyChanged(() => NewPrescription); }
        }

        public virtual int DeferredRxCount
        {
            get { return Binding.DeferredRxCount; }
            set { Binding.DeferredRxCount = value; RaisePropertyChanged(() => DeferredRxCount); }
        }

        public virtual int ReferenceRxCount
        {
            get { return Binding.ReferenceRxCount; }
            set { Binding.ReferenceRxCount = value; RaisePropertyChanged(() => ReferenceRxCount); }
        }
        public virtual int OtcCount
        {
            get { return Binding.OtcCount; }
            set { Binding.OtcCount = value; RaisePropertyChanged(() => OtcCount); }
        }

        /// <summary>
        /// New plus renewal prescriptions. For example, 3 new and 2 refills give 5. With 1
        /// deferred, 0 reference and 4 OTC, OtherTotal is 5 and FullTotal is 10.
        /// </summary>
        public virtual int PrescriptionTotal
        {
            get { return Binding.NewRxCount + Binding.RenewalRxCount; }

        }

        public virtual int OtherTotal
        {
            get { return Binding.DeferredRxCount + Binding.ReferenceRxCount + Binding.OtcCount; }

        }

        public virtual int FullTotal
        {
            get { return PrescriptionTotal + OtherTotal; }

        }

        #endregion
    }

}
