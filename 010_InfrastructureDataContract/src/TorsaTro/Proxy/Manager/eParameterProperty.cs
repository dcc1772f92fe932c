namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eParameterProperty", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eParameterProperty : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendFamilyManagerAcceptAssignRequest = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendFamilyManagerAssignRequest = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendFamilyManagerDeclineAssignRequest = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendFamilyManagerPatientDeleteAssociation = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendPatientAdminRevoke = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendPatientRevoke = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendRefillAcceptRequest = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendRefillDeclineRequest = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetPrescriptionFilterAbortedPrescription = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebSitePickupThresholdMinutes = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebSitePickupBufferTimeMinutes = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebSiteHomedropThresholdMinutes = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebSiteHomedropBufferTimeMinutes = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MobileAppBB = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MobileAppiOS = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MobileAppAndroid = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeAutomatedRefill = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeRefillReminder = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillPickupBufferTimeMinutes = 18,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillHomedropBufferTimeMinutes = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendAutomatedRefillAlreadyRefilled = 20,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendAutomatedRefillInAdvance = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendAutomatedRefillExpired = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendAutomatedRefillLastRefill = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendAutomatedRefillSent = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendAutomatedRefillPrescriptionInvalid = 25,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendRefillReminderAlreadyRefilled = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendRefillReminderInAdvance = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendRefillReminderExpired = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendRefillReminderLastRefill = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendRefillReminderSent = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendRefillReminderPrescriptionInvalid = 31,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeFamilyManager = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeTaxReceipt = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaxReceiptMessageEn = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaxReceiptMessageFr = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaxReceiptMessageMultiPharmacyEn = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaxReceiptMessageMultiPharmacyFr = 37,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendEmailConfirmation = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExpiredPrescriptionRestriction = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoRefillLeftRestriction = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TerminatedPrescriptionRefillAllowed = 41,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MessageETA = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NarcoticRestriction = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlledRestriction = 44,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlledDrugInterval = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EarlyRefillRestriction = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EarlyRefillPercentage = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetPrescriptionActivePeriod = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetPrescriptionExpirationDateExtension = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillEarlyRefillPercentage = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConsentRevocationAge = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizePatientAutomatedRefill = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientCanAutomateNarcotic = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CaregiverCanAutomateNarcotic = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeDrugsAdvisorPicture = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TemporaryPasswordExpired = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DaysBeforeDestroyingPatientFile = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SupportCenter = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordSubject = 59,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordSubjectEnglish = 60,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordBody = 61,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordBodyEnglish = 62,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordBodyHtml = 63,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordBodyHtmlEnglish = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAssignRequestSubject = 65,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAssignRequestSubjectEnglish = 66,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAssignRequestMessage = 67,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAssignRequestMessageEnglish = 68,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAssignRequestMessageHtml = 69,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAssignRequestMessageHtmlEnglish = 70,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAssignRequestFromPatientMessage = 71,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAssignRequestFromPatientMessageEnglish = 72,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAssignRequestFromPatientMessageHtml = 73,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAssignRequestFromPatientMessageHtmlEnglish = 74,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAcceptAssignRequestSubject = 75,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAcceptAssignRequestSubjectEnglish = 76,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAcceptAssignRequestMessage = 77,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAcceptAssignRequestMessageEnglish = 78,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAcceptAssignRequestMessageHtml = 79,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAcceptAssignRequestMessageHtmlEnglish = 80,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAcceptAssignRequestFromPatientMessage = 81,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAcceptAssignRequestFromPatientMessageEnglish = 82,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAcceptAssignRequestFromPatientMessageHtml = 83,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerAcceptAssignRequestFromPatientMessageHtmlEnglish = 84,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerDeclineAssignRequestSubject = 85,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerDeclineAssignRequestSubjectEnglish = 86,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerDeclineAssignRequestMessage = 87,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerDeclineAssignRequestMessageEnglish = 88,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerDeclineAssignRequestMessageHtml = 89,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerDeclineAssignRequestMessageHtmlEnglish = 90,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerDeclineAssignRequestFromPatientMessage = 91,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerDeclineAssignRequestFromPatientMessageEnglish = 92,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerDeclineAssignRequestFromPatientMessageHtml = 93,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerDeclineAssignRequestFromPatientMessageHtmlEnglish = 94,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerPatientDeleteAssociationSubject = 95,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerPatientDeleteAssociationSubjectEnglish = 96,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerPatientDeleteAssociationMessage = 97,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerPatientDeleteAssociationMessageEnglish = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerPatientDeleteAssociationMessageHtml = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerPatientDeleteAssociationMessageHtmlEnglish = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRevokeSubject = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRevokeSubjectEnglish = 102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRevokeMessage = 103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRevokeMessageEnglish = 104,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRevokeMessageHtml = 105,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRevokeMessageHtmlEnglish = 106,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientAdminRevokeSubject = 107,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientAdminRevokeSubjectEnglish = 108,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientAdminRevokeMessage = 109,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientAdminRevokeMessageEnglish = 110,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientAdminRevokeMessageHtml = 111,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientAdminRevokeMessageHtmlEnglish = 112,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillAcceptRequestSubject = 113,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillAcceptRequestSubjectEnglish = 114,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillAcceptRequest = 115,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillAcceptRequestEnglish = 116,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillAcceptRequestHtml = 117,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillAcceptRequestHtmlEnglish = 118,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillDeclineRequestSubject = 119,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillDeclineRequestSubjectEnglish = 120,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillDeclineRequest = 121,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillDeclineRequestEnglish = 122,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillDeclineRequestHtml = 123,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillDeclineRequestHtmlEnglish = 124,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillAlreadyRefilled = 125,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillAlreadyRefilledEnglish = 126,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillExpired = 127,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillExpiredEnglish = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillInAdvance = 129,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillInAdvanceEnglish = 130,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillLastRefill = 131,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillLastRefillEnglish = 132,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillSent = 133,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillSentEnglish = 134,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillPrescriptionInvalid = 135,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillPrescriptionInvalidEnglish = 136,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillRequestCreated = 137,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillRequestCreatedEnglish = 138,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillAlreadyRefilledSubject = 139,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillAlreadyRefilledSubjectEnglish = 140,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillAlreadyRefilledHtml = 141,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillAlreadyRefilledHtmlEnglish = 142,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillInAdvanceSubject = 143,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillInAdvanceSubjectEnglish = 144,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillInAdvanceHtml = 145,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillInAdvanceHtmlEnglish = 146,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillExpiredSubject = 147,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillExpiredSubjectEnglish = 148,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillExpiredHtml = 149,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillExpiredHtmlEnglish = 150,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillLastRefillSubject = 151,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillLastRefillSubjectEnglish = 152,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillLastRefillHtml = 153,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillLastRefillHtmlEnglish = 154,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillSentSubject = 155,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillSentSubjectEnglish = 156,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillSentHtml = 157,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillSentHtmlEnglish = 158,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillPrescriptionInvalidSubject = 159,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillPrescriptionInvalidSubjectEnglish = 160,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillPrescriptionInvalidHtml = 161,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomatedRefillPrescriptionInvalidHtmlEnglish = 162,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderAlreadyRefilled = 163,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderAlreadyRefilledEnglish = 164,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderExpired = 165,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderExpiredEnglish = 166,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderInAdvance = 167,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderInAdvanceEnglish = 168,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderLastRefill = 169,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderLastRefillEnglish = 170,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderSent = 171,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderSentEnglish = 172,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderPrescriptionInvalid = 173,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderPrescriptionInvalidEnglish = 174,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderAlreadyRefilledSubject = 175,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderAlreadyRefilledSubjectEnglish = 176,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderAlreadyRefilledHtml = 177,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderAlreadyRefilledHtmlEnglish = 178,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderInAdvanceSubject = 179,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderInAdvanceSubjectEnglish = 180,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderInAdvanceHtml = 181,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderInAdvanceHtmlEnglish = 182,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderExpiredSubject = 183,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderExpiredSubjectEnglish = 184,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderExpiredHtml = 185,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderExpiredHtmlEnglish = 186,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderLastRefillSubject = 187,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderLastRefillSubjectEnglish = 188,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderLastRefillHtml = 189,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderLastRefillHtmlEnglish = 190,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderSentSubject = 191,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderSentSubjectEnglish = 192,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderSentHtml = 193,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderSentHtmlEnglish = 194,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderPrescriptionInvalidSubject = 195,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderPrescriptionInvalidSubjectEnglish = 196,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderPrescriptionInvalidHtml = 197,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillReminderPrescriptionInvalidHtmlEnglish = 198,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailConfirmationSubject = 199,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailConfirmationSubjectEnglish = 200,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailConfirmationBody = 201,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailConfirmationBodyEnglish = 202,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailConfirmationBodyHtml = 203,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailConfirmationBodyHtmlEnglish = 204,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailConfirmationBaseURL = 205,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SendPasswordBaseURL = 206,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerPatientExpirationAssociationDayNb = 207,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerPatientExpirationAssociationSubject = 208,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerPatientExpirationAssociationSubjectEnglish = 209,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerPatientExpirationAssociationMessage = 210,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerPatientExpirationAssociationMessageEnglish = 211,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerPatientExpirationAssociationMessageHtml = 212,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManagerPatientExpirationAssociationMessageHtmlEnglish = 213,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendFamilyManagerExpirationAssociation = 214,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendManagerExpiredMajority = 215,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManagerExpiredMajoritySubject = 216,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManagerExpiredMajoritySubjectEnglish = 217,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManagerExpiredMajorityMessage = 218,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManagerExpiredMajorityMessageEnglish = 219,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManagerExpiredMajorityMessageHtml = 220,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManagerExpiredMajorityMessageHtmlEnglish = 221,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeHomeDelivery = 222,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeRefillOverdue = 223,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillOverdue = 224,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillOverdueEnglish = 225,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillOverdueSubject = 226,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillOverdueSubjectEnglish = 227,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillOverdueHtml = 228,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillOverdueHtmlEnglish = 229,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillOverdueNbDaysBeforeOverdue = 230,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendRefillOverdue = 231,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendAuthorizationConsent = 232,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizationConsentSubject = 233,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizationConsentSubjectEnglish = 234,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizationConsentMessage = 235,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizationConsentMessageEnglish = 236,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizationConsentMessageHtml = 237,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizationConsentMessageHtmlEnglish = 238,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeRxReauthorization = 239,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ThemeName = 240,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RestrictionOnLogon = 241,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RestrictionOnFamilyMemberAssociation = 242,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizePickUpReminder = 243,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PickUpReminderFirstAttempt = 244,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PickUpReminderInterval = 245,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PickUpReminderMaxNumberOfAttempt = 246,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendPickUpReminderMessage = 247,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PickUpReminderSubject = 248,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PickUpReminderSubjectEnglish = 249,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PickUpReminderMessage = 250,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PickUpReminderMessageEnglish = 251,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PickUpReminderMessageHtml = 252,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PickUpReminderMessageHtmlEnglish = 253,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizePickUpManagement = 254,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendReadyToPickUpMessage = 255,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadyToPickUpSubject = 256,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadyToPickUpSubjectEnglish = 257,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadyToPickUpMessage = 258,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadyToPickUpMessageEnglish = 259,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadyToPickUpMessageHtml = 260,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadyToPickUpMessageHtmlEnglish = 261,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendEnrollmentCompletedMessage = 262,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EnrollmentCompletedSubject = 263,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EnrollmentCompletedSubjectEnglish = 264,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EnrollmentCompletedMessage = 265,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EnrollmentCompletedMessageEnglish = 266,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EnrollmentCompletedMessageHtml = 267,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EnrollmentCompletedMessageHtmlEnglish = 268,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetPrescriptionFilterOTCPrescription = 269,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrescriptionDisplayRefill99 = 270,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsSubscribeMessage = 271,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsSubscribeMessageEnglish = 272,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillAcceptRequestMessage = 273,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillAcceptRequestMessageEnglish = 274,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillDeclineRequestMessage = 275,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillDeclineRequestMessageEnglish = 276,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsReadyToPickUpMessage = 277,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsReadyToPickUpMessageEnglish = 278,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsSubscribeConfirmationMessage = 279,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsSubscribeConfirmationMessageEnglish = 280,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsUnsubscribeConfirmationMessage = 281,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsUnsubscribeConfirmationMessageEnglish = 282,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsAutomatedRefillAlreadyRefilled = 283,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsAutomatedRefillAlreadyRefilledEnglish = 284,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsAutomatedRefillInAdvance = 285,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsAutomatedRefillInAdvanceEnglish = 286,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsAutomatedRefillExpired = 287,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsAutomatedRefillExpiredEnglish = 288,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsAutomatedRefillLastRefill = 289,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsAutomatedRefillLastRefillEnglish = 290,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsAutomatedRefillSent = 291,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsAutomatedRefillSentEnglish = 292,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsAutomatedRefillPrescriptionInvalid = 293,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsAutomatedRefillPrescriptionInvalidEnglish = 294,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillReminderAlreadyRefilled = 295,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillReminderAlreadyRefilledEnglish = 296,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillReminderInAdvance = 297,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillReminderInAdvanceEnglish = 298,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillReminderExpired = 299,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillReminderExpiredEnglish = 300,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillReminderLastRefill = 301,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillReminderLastRefillEnglish = 302,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillReminderSent = 303,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillReminderSentEnglish = 304,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillReminderPrescriptionInvalid = 305,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillReminderPrescriptionInvalidEnglish = 306,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsHelpMessage = 307,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsHelpMessageEnglish = 308,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsInfoMessage = 309,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsInfoMessageEnglish = 310,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizePatientHealthRecord = 311,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeOnlineBilling = 312,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendStatementReadyMessage = 313,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StatementReadySubject = 314,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StatementReadySubjectEnglish = 315,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StatementReadyMessage = 316,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StatementReadyMessageEnglish = 317,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StatementReadyMessageHtml = 318,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StatementReadyMessageHtmlEnglish = 319,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillOverdue = 320,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsRefillOverdueEnglish = 321,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsPickUpReminderMessage = 322,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsPickUpReminderMessageEnglish = 323,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeOnlineEnrollment = 324,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SurveyChance = 325,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SurveyTextFrench = 326,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SurveyTextEnglish = 327,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SurveyUrlFrench = 328,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SurveyUrlEnglish = 329,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SurveyId = 330,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeCentralizedFax = 331,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxAccountUserName = 332,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxAccountPassword = 333,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxNbRetries = 334,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeUserConsent = 335,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManagerPasswordSubject = 336,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManagerPasswordSubjectEnglish = 337,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManagerPasswordMessage = 338,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManagerPasswordMessageEnglish = 339,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManagerPasswordMessageHtml = 340,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManagerPasswordMessageHtmlEnglish = 341,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeReplicationService = 342,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeIVRService = 343,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendEmailEnrollmentMessage = 344,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailEnrollmentSubject = 345,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailEnrollmentSubjectEnglish = 346,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailEnrollmentMessage = 347,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailEnrollmentMessageEnglish = 348,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailEnrollmentMessageHtml = 349,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailEnrollmentMessageHtmlEnglish = 350,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendPasswordMessage = 351,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendPasswordManagerMessage = 352,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendEmailEnrollmentReminderMessage = 353,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailEnrollmentReminderSubject = 354,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailEnrollmentReminderSubjectEnglish = 355,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailEnrollmentReminderMessage = 356,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailEnrollmentReminderMessageEnglish = 357,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailEnrollmentReminderMessageHtml = 358,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailEnrollmentReminderMessageHtmlEnglish = 359,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailEnrollmentReminderInterval = 360,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailEnrollmentReminderMaxNumberOfAttempt = 361,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeeMessaging = 362,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EMessagingDomain = 363,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EMessagingNumberOfLicense = 364,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizePublicRefillRequest = 365,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PublicRefillRequestLabelUrl = 366,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PublicRefillRequestInputMask = 367,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PharmacyServicesFrench = 368,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PharmacyServicesEnglish = 369,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendForgotAliasMessage = 370,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForgotAliasSubject = 371,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForgotAliasSubjectEnglish = 372,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForgotAliasMessage = 373,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForgotAliasMessageEnglish = 374,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForgotAliasMessageHtml = 375,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForgotAliasMessageHtmlEnglish = 376,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizePatientRefillReminder = 377,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendPatientRefillReminderMessage = 378,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRefillReminderSubject = 379,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRefillReminderSubjectEnglish = 380,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRefillReminderMessage = 381,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRefillReminderMessageEnglish = 382,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRefillReminderMessageHtml = 383,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRefillReminderMessageHtmlEnglish = 384,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebSiteUrlFr = 385,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebSiteUrlEn = 386,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CartIncludeRefillOverdueDays = 387,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuggestionIncludeRefillNextDays = 388,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRefillReminderSendNbDaysBefore = 389,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRefillReminderExcludeDaysSupply = 390,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeEmarService = 391,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuggestionIncludePRNRefillNextDays = 392,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeDrugsSynchronization = 393,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DrugsSynchronizationIncludeNarcotic = 394,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DrugsSynchronizationIncludeControlled = 395,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DrugsSynchronizationNbMinPrescription = 396,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DrugsSynchronizationPrescriptionRenewedSince = 397,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DrugsSynchronizationIncludePRN = 398,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DrugsSynchronizationIncludeDeferred = 399,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuggestionIncludeTargetSubstancesRefillNextDays = 400,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuggestionIncludeControlledRefillNextDays = 401,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuggestionIncludeNarcoticRefillNextDays = 402,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRefillReminderOnTargetSubstances = 403,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRefillReminderOnControlled = 404,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientRefillReminderOnNarcotic = 405,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DrugsSynchronizationIncludeTargetSubstances = 406,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DrugsSynchronizationListNbDays = 407,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DrugsSynchronizationExpirationDateExtension = 408,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailHeader = 409,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailHeaderEnglish = 410,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailFooter = 411,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailFooterEnglish = 412,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageSendAccountUpdatedMessage = 413,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountUpdatedSubject = 414,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountUpdatedSubjectEnglish = 415,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountUpdatedMessage = 416,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountUpdatedMessageEnglish = 417,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountUpdatedMessageHtml = 418,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountUpdatedMessageHtmlEnglish = 419,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeSms = 420,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsPatientRefillReminder = 421,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsPatientRefillReminderEnglish = 422,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DrugsSynchronizationPrescriptionNonRenewableSince = 423,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DrugsSynchronizationIncludeCompound = 424,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeNewPrescription = 425,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageDocumentReady = 426,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentReadySubject = 427,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentReadySubjectEnglish = 428,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentReadyMessage = 429,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentReadyMessageEnglish = 430,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentReadyMessageHtml = 431,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentReadyMessageHtmlEnglish = 432,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsDocumentReadyMessage = 433,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsDocumentReadyMessageEnglish = 434,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageDocumentAccepted = 435,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentAcceptedSubject = 436,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentAcceptedSubjectEnglish = 437,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentAcceptedMessage = 438,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentAcceptedMessageEnglish = 439,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentAcceptedMessageHtml = 440,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentAcceptedMessageHtmlEnglish = 441,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsDocumentAcceptedMessage = 442,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsDocumentAcceptedMessageEnglish = 443,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageDocumentProcessed = 444,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentProcessedSubject = 445,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentProcessedSubjectEnglish = 446,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentProcessedMessage = 447,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentProcessedMessageEnglish = 448,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentProcessedMessageHtml = 449,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentProcessedMessageHtmlEnglish = 450,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsDocumentProcessedMessage = 451,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsDocumentProcessedMessageEnglish = 452,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventMessageDocumentDeclined = 453,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentDeclinedSubject = 454,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentDeclinedSubjectEnglish = 455,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentDeclinedMessage = 456,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentDeclinedMessageEnglish = 457,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentDeclinedMessageHtml = 458,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentDeclinedMessageHtmlEnglish = 459,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsDocumentDeclinedMessage = 460,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmsDocumentDeclinedMessageEnglish = 461,
    }
}
