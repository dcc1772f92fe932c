/*
 * Wraps a patient contract for binding. Each property reads through to the wrapped object on every
 * get, so values are never cached and no change notification is raised here.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Patient;
using System;

namespace Pharmacy.Presentation.Model
{
    public class PatientDataContractModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        PatientDataContract _patient { get; }

        /// <summary>
        /// There is no null check here, so a null patient fails only when a property is read.
        /// </summary>
        public PatientDataContractModel(PatientDataContract patient)
        {
            _patient = patient;
        }

        public Guid UniqueId => ((DataContractBase)_patient).UniqueId;

        public string LastName => _patient.LastName;

        public string FirstName => _patient.FirstName;

        /// <summary>
        /// Formats the name as last name, comma, first name, using the middle-name format.
        /// </summary>
        public string FullName => _patient.FullName(FullNameFormat.LastCommaFirst, true, false, Infrastructure.DataContract.Enum.EnumMiddleSecondNameFormat.MiddleName, null);
    }

}
