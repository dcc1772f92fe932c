/*
 * Allows deletion only when there is a current item whose data contract comes from
 * InformationSystem.DIS and has no DisNumber.
 */
using System.ComponentModel;

using Pharmacy.Common.Resources;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.AB
{
    #region PatientDetailProfessionalsServicesViewModelAB

    [TypeConverter(typeof(ViewModelConverter<PatientDetailProfessionalsServicesViewModelAB, IPatientDetailProfessionalsServicesViewModel>))]
    public class PatientDetailProfessionalsServicesViewModelAB : PatientDetailProfessionalsServicesViewModel
    {
        #region Properties

        public override bool CanDelete
        {
            get
            {
                if (base.CurrentItem == null)
                {
                    return false;
                }

                var currentItem = GetDataContract(CurrentItem);

                // A null contract or a non-DIS source returns false. A DIS record whose DisNumber
                // is null or empty returns true, and one that has a DisNumber returns false.
                return currentItem != null && currentItem.System == InformationSystem.DIS
                    && string.IsNullOrEmpty(currentItem.DisNumber) ;
            }
        }

        #endregion
    }

    #endregion
}
