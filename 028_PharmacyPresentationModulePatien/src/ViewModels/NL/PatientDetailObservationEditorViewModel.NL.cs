using System;
using System.ComponentModel;
using System.Reflection;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Provider;
using Infrastructure.DataContract.SearchProvider;
using Infrastructure.WPF.Extensions;
using Infrastructure.WPF.ViewModel;
using Unity;
using Pharmacy.Common.Enum;
using Pharmacy.Common.Exceptions;
using Pharmacy.Constants;
using Pharmacy.Constants.ParameterId;
using Pharmacy.Constants.ParameterValue;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Locking;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Property.Enum;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface.Common;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Interface;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.NoteDataHandler;
using Pharmacy.Presentation.Properties;
using Pharmacy.Presentation.SearchProvider;
using Pharmacy.Presentation.Services;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.BindingProgress;
using Pharmacy.Presentation.ViewModels;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Converter;
using System.Windows.Controls;
using Pharmacy.Common;
using Pharmacy.Common.Constants;
using Pharmacy.Common.Constants.RegionKey;
using Pharmacy.Common.Extensions;
using Pharmacy.Common.Manager;
using Pharmacy.Common.ServiceLocator;
using Pharmacy.Constants.PropertyNames.Abstract;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient.Catalogue;
using Infrastructure.DataContract.Patient;
using InformationSystem = Pharmacy.Common.Enum.InformationSystem;
using Pharmacy.Presentation.Context;
using DateTimeContext = Infrastructure.Common.DateTimeContext;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.NL
{
    /// <summary>
    ///     Lab/Clinical measurements.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientDetailObservationEditorViewModelNL, IPatientDetailObservationEditorViewModel>))]
    public class PatientDetailObservationEditorViewModelNL : PatientDetailObservationEditorViewModel
    {
        #region Constructors and Destructor
        /// <summary>
        /// Private notes are available on this screen.
        /// </summary>
        public PatientDetailObservationEditorViewModelNL()
        {
            NoteGridViewModel.IsPrivateAvailable = true;
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Measurement dates are limited to today or earlier while the editor can modify data. A
        /// future date is pulled back to now. A read-only editor gets no blackout.
        /// </summary>
        protected override void InitActiveBlackoutDates()
        {
            if (!EnableModification)
            {
                ActiveBlackoutDates = new CalendarDateRange[] { };

                return;
            }

            ActiveBlackoutDates = new CalendarDateRange[] { new CalendarDateRange(DateTimeContext.Now.AddDays(1), DateTime.MaxValue) };

            if ((ActiveDate != null) && ActiveDate > DateTimeContext.Now)
            {
                ActiveDate = DateTimeContext.Now;
            }
        }
        #endregion

    }
}
