namespace Infrastructure.DataContract.Resources.Enum {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class CommunicationNotificationMessageType {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal CommunicationNotificationMessageType() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Infrastructure.DataContract.Resources.Enum.CommunicationNotificationMessageType", typeof(CommunicationNotificationMessageType).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        internal static string AROnlineOrderReadyToPay {
            get {
                return ResourceManager.GetString("AROnlineOrderReadyToPay", resourceCulture);
            }
        }
        
        internal static string AROnlineOrderReadyToPayExceededMaximum {
            get {
                return ResourceManager.GetString("AROnlineOrderReadyToPayExceededMaximum", resourceCulture);
            }
        }
        
        internal static string ARPaymentChargedPrePay {
            get {
                return ResourceManager.GetString("ARPaymentChargedPrePay", resourceCulture);
            }
        }
        
        internal static string ARPaymentDeclinedPrePay {
            get {
                return ResourceManager.GetString("ARPaymentDeclinedPrePay", resourceCulture);
            }
        }
        
        internal static string ARPaymentRefundedPrePay {
            get {
                return ResourceManager.GetString("ARPaymentRefundedPrePay", resourceCulture);
            }
        }
        
        internal static string ARPaymentVoidedPrePay {
            get {
                return ResourceManager.GetString("ARPaymentVoidedPrePay", resourceCulture);
            }
        }
        
        internal static string AutoRefillReminder {
            get {
                return ResourceManager.GetString("AutoRefillReminder", resourceCulture);
            }
        }
        
        internal static string AutoRefillReminderNoRefillsLeft {
            get {
                return ResourceManager.GetString("AutoRefillReminderNoRefillsLeft", resourceCulture);
            }
        }
        
        internal static string CallPharmacy {
            get {
                return ResourceManager.GetString("CallPharmacy", resourceCulture);
            }
        }
        
        internal static string CancelCovid19Appointment {
            get {
                return ResourceManager.GetString("CancelCovid19Appointment", resourceCulture);
            }
        }
        
        internal static string CancelIdentityVerificationAppointment {
            get {
                return ResourceManager.GetString("CancelIdentityVerificationAppointment", resourceCulture);
            }
        }
        
        internal static string CancelInfluenzaAppointment {
            get {
                return ResourceManager.GetString("CancelInfluenzaAppointment", resourceCulture);
            }
        }
        
        internal static string CancelInPersonAppointment {
            get {
                return ResourceManager.GetString("CancelInPersonAppointment", resourceCulture);
            }
        }
        
        internal static string CancelPhoneAppointment {
            get {
                return ResourceManager.GetString("CancelPhoneAppointment", resourceCulture);
            }
        }
        
        internal static string CancelVaccinationAppointment {
            get {
                return ResourceManager.GetString("CancelVaccinationAppointment", resourceCulture);
            }
        }
        
        internal static string CancelVirtualVisitAppointment {
            get {
                return ResourceManager.GetString("CancelVirtualVisitAppointment", resourceCulture);
            }
        }
        
        internal static string Covid19Appointment {
            get {
                return ResourceManager.GetString("Covid19Appointment", resourceCulture);
            }
        }
        
        internal static string DeferredCodeRegistration {
            get {
                return ResourceManager.GetString("DeferredCodeRegistration", resourceCulture);
            }
        }
        
        internal static string IdentityVerificationAppointment {
            get {
                return ResourceManager.GetString("IdentityVerificationAppointment", resourceCulture);
            }
        }
        
        internal static string InfluenzaAppointment {
            get {
                return ResourceManager.GetString("InfluenzaAppointment", resourceCulture);
            }
        }
        
        internal static string InPersonAppointment {
            get {
                return ResourceManager.GetString("InPersonAppointment", resourceCulture);
            }
        }
        
        internal static string NewPatientRegistrationCompleted {
            get {
                return ResourceManager.GetString("NewPatientRegistrationCompleted", resourceCulture);
            }
        }
        
        internal static string NewPatientRegistrationVerification {
            get {
                return ResourceManager.GetString("NewPatientRegistrationVerification", resourceCulture);
            }
        }
        
        internal static string NewRxAdded {
            get {
                return ResourceManager.GetString("NewRxAdded", resourceCulture);
            }
        }
        
        internal static string OrderSubmittedToPharmacy {
            get {
                return ResourceManager.GetString("OrderSubmittedToPharmacy", resourceCulture);
            }
        }
        
        internal static string PharmacistFreeForm {
            get {
                return ResourceManager.GetString("PharmacistFreeForm", resourceCulture);
            }
        }
        
        internal static string PharmacyLinkPairingCodeRegistration {
            get {
                return ResourceManager.GetString("PharmacyLinkPairingCodeRegistration", resourceCulture);
            }
        }
        
        internal static string PharmacyLinkSelfRegistrationVerification {
            get {
                return ResourceManager.GetString("PharmacyLinkSelfRegistrationVerification", resourceCulture);
            }
        }
        
        internal static string PhoneAppointment {
            get {
                return ResourceManager.GetString("PhoneAppointment", resourceCulture);
            }
        }
        
        internal static string ReadyAndIsBeingDelivered {
            get {
                return ResourceManager.GetString("ReadyAndIsBeingDelivered", resourceCulture);
            }
        }
        
        internal static string ReadyInParkingLot {
            get {
                return ResourceManager.GetString("ReadyInParkingLot", resourceCulture);
            }
        }
        
        internal static string ReadyToPickup {
            get {
                return ResourceManager.GetString("ReadyToPickup", resourceCulture);
            }
        }
        
        internal static string ReadyToPickupDelivered {
            get {
                return ResourceManager.GetString("ReadyToPickupDelivered", resourceCulture);
            }
        }
        
        internal static string ReadyToPickupShipped {
            get {
                return ResourceManager.GetString("ReadyToPickupShipped", resourceCulture);
            }
        }
        
        internal static string ReminderCovid19Appointment {
            get {
                return ResourceManager.GetString("ReminderCovid19Appointment", resourceCulture);
            }
        }
        
        internal static string ReminderIdentityVerificationAppointment {
            get {
                return ResourceManager.GetString("ReminderIdentityVerificationAppointment", resourceCulture);
            }
        }
        
        internal static string ReminderInfluenzaAppointment {
            get {
                return ResourceManager.GetString("ReminderInfluenzaAppointment", resourceCulture);
            }
        }
        
        internal static string ReminderInPersonAppointment {
            get {
                return ResourceManager.GetString("ReminderInPersonAppointment", resourceCulture);
            }
        }
        
        internal static string ReminderPhoneAppointment {
            get {
                return ResourceManager.GetString("ReminderPhoneAppointment", resourceCulture);
            }
        }
        
        internal static string ReminderRefillDueNoRefillsLeft {
            get {
                return ResourceManager.GetString("ReminderRefillDueNoRefillsLeft", resourceCulture);
            }
        }
        
        internal static string ReminderRefillDueWithRefills {
            get {
                return ResourceManager.GetString("ReminderRefillDueWithRefills", resourceCulture);
            }
        }
        
        internal static string ReminderVaccinationAppointment {
            get {
                return ResourceManager.GetString("ReminderVaccinationAppointment", resourceCulture);
            }
        }
        
        internal static string ReminderVirtualVisitAppointment {
            get {
                return ResourceManager.GetString("ReminderVirtualVisitAppointment", resourceCulture);
            }
        }
        
        internal static string RescheduleCovid19Appointment {
            get {
                return ResourceManager.GetString("RescheduleCovid19Appointment", resourceCulture);
            }
        }
        
        internal static string RescheduleIdentityVerificationAppointment {
            get {
                return ResourceManager.GetString("RescheduleIdentityVerificationAppointment", resourceCulture);
            }
        }
        
        internal static string RescheduleInfluenzaAppointment {
            get {
                return ResourceManager.GetString("RescheduleInfluenzaAppointment", resourceCulture);
            }
        }
        
        internal static string RescheduleInPersonAppointment {
            get {
                return ResourceManager.GetString("RescheduleInPersonAppointment", resourceCulture);
            }
        }
        
        internal static string ReschedulePhoneAppointment {
            get {
                return ResourceManager.GetString("ReschedulePhoneAppointment", resourceCulture);
            }
        }
        
        internal static string RescheduleVaccinationAppointment {
            get {
                return ResourceManager.GetString("RescheduleVaccinationAppointment", resourceCulture);
            }
        }
        
        internal static string RescheduleVirtualVisitAppointment {
            get {
                return ResourceManager.GetString("RescheduleVirtualVisitAppointment", resourceCulture);
            }
        }
        
        internal static string RxTransferCompleted {
            get {
                return ResourceManager.GetString("RxTransferCompleted", resourceCulture);
            }
        }
        
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        internal static string VaccinationAppointment {
            get {
                return ResourceManager.GetString("VaccinationAppointment", resourceCulture);
            }
        }
        
        internal static string VirtualVisitAppointment {
            get {
                return ResourceManager.GetString("VirtualVisitAppointment", resourceCulture);
            }
        }
    }
}
