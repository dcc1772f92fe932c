/*
 * Adds to PrescriptionViewModel a delegate type for resetting the scroll of the prescription view
 * and a private flags enum naming its sections, one bit each, so any set of sections can be
 * combined and tested as a single long value.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Design;
using System.Windows;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Views;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.Workflow;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Pharmacy.Presentation.Module.Prescription.ViewModels.Resources;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel : CompositeViewModel, IContextViewModel, IPrescriptionViewModel, IDashboardEventProvider
    {
        #region Delegate

        /// <summary>
        /// Standard sender and EventArgs signature; no data travels with the reset request.
        /// </summary>
        public delegate void ResetScrollPrescriptionViewEventHandler(object sender, EventArgs e);

        #endregion

        #region PrescriptionViewModelSection

        /// <summary>
        /// Backed by long because the members use bits 0 through 40, beyond the 32 bits of an int;
        /// each of those 41 bits belongs to exactly one member, and declaration order does not
        /// follow bit order.
        /// </summary>
        [Flags]
        private enum PrescriptionViewModelSection : long
        {
            /// <summary>
            /// None is zero, so HasFlag(None) is true for any value; an empty set is found by
            /// comparing with None instead.
            /// </summary>
            None = 0,
            /// <summary>
            /// The bits are grouped by area: the DetailAdminServ members take bits 0 to 15, the
            /// other Detail members 16 to 22, the Dis and external members 23 to 27, the Other and
            /// refresh members 28 to 37, and the transfer members 38 to 40.
            /// </summary>
            DetailProduct                                  = 1 << 21,
            DetailQuantities                               = 1 << 22,
            DetailDosage                                   = 1 << 16,        
            DetailAdminServTraining                        = 1 << 13,  
            DetailAdminServVaccine                         = 1 << 14,   
            DetailAdminServWaiverFeeForLateRegistration    = 1 << 15,   
            DetailAdminServPackagingFee                    = 1 << 8,  
            DetailAdminServOnCallService                   = 1 << 7,  
            DetailAdminServDetail                          = 1 << 3,
            DetailAdminServPalliativeCareClientSupport     = 1 << 9,   
            DetailAdminServPatientSupportProgram           = 1 << 10,   
            DetailAdminServPharmaceuticalAssessmentOTC     = 1 << 11,   
            DetailAdminServPharmacoProfile                 = 1 << 12,  
            DetailAdminServEmergencyDrugAdministration     = 1 << 5,  
            DetailAdminServDrugTeaching                    = 1 << 4,   
            DetailAdminServEmergencyTransport              = 1 << 6,  
            DetailAdminServDeprescribing                   = 1 << 2,  
            DetailAdminServClinicalServiceClaimOnly        = 1 << 1,  
            DetailAdminServClientSupportAfterHospitalization = 1 << 0,
            DetailOriginalRx                               = 1 << 18, 
            DetailPricing                                  = 1 << 20,
            DetailPrescriber                               = 1 << 19,
            DetailIdentification                           = 1 << 17,
            DisDetailDisSummary                            = 1 << 24,
            TransferTransferOut                            = 1L << 40,
            TransferOriginalRxInformation                  = 1L << 38,
            TransferTransferIn                             = 1L << 39,
            DisDetailDisInformations                       = 1 << 23,
            DisDetailObservations                          = 1 << 25,
            ExternalModuleExternalModuleNms                = 1 << 27,                                                           
            ExternalCommunicationModuleExternalCommunicationErar              = 1 << 26,
            OtherDetail                                    = 1 << 28,  
            OtherDispensingOptions                         = 1 << 29,  
            OtherPharmacyCompliancePacks                   = 1 << 30,  
            /// <summary>
            /// From bit 31 up the shift starts from 1L; shifting the int 1 by 31 gives
            /// int.MinValue, which sign-extends to a long with bits 31 through 63 set, and 1
            /// &lt;&lt; 32 wraps to 1, colliding with bit 0.
            /// </summary>
            OtherPrescriptionServiceClaimResult            = 1L << 31,  
            OtherPrescriptionServiceClaimStatus            = 1L << 32,
            OtherPrescriptionServiceDurResults             = 1L << 33,  
            OtherScannedImages                             = 1L << 34,  
            OtherSpecialConsiderations                     = 1L << 35,  
            OtherStakeholders                              = 1L << 36, 
            RefreshOptionsRefreshOptions                   = 1L << 37,         
            /// <summary>
            /// long.MaxValue sets bits 0 through 62, covering every defined section plus unused
            /// bits, so OR-ing all members never equals All, while AND with All leaves any set of
            /// members unchanged.
            /// </summary>
            All                                            = long.MaxValue,
        }
        
        #endregion
    }
}
