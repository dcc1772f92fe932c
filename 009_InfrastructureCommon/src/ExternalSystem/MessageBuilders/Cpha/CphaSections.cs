using System;
using System.Collections.Generic;
using Infrastructure.Common.Utilities;

namespace Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha
{
    /// <summary>
    /// The constructor arguments of its six elements add up to 22 characters (6+2+2+2+2+8).
    /// </summary>
    public class CphaSectionA: Cpha
    {
        public CphaFieldInt A0101Bin = new CphaFieldInt(6);
        public CphaFieldInt A0203VersionNumber = new CphaFieldInt(2);
        public CphaFieldString A0303TransactionCode = new CphaFieldString(2); // BIN Tran Type
        public CphaFieldString A0403ProviderSoftwareId = new CphaFieldString(2); // Network Tran Type
        public CphaFieldString A0503ProviderSoftwareVersion = new CphaFieldString(2); //Prov Software Ver
        public CphaFieldString A0703ActiveDeviceId = new CphaFieldString(8); //Active Device Id

        /// <summary>
        /// C# runs field initializers before the base constructor, so every field declared here
        /// already exists when Cpha receives the message.
        /// </summary>
        public CphaSectionA(string message) : base(message) { }
    }

    /// <summary>
    /// Its three element widths add up to 22 characters (10+6+6).
    /// </summary>
    public class CphaSectionB : Cpha
    {
        public CphaFieldString B2103PharmacyIdCode = new CphaFieldString(10); // Prov Service ID
        public CphaFieldDateTime B2203ProviderTransactionDate = new CphaFieldDateTime(6); // Service Date
        public CphaFieldInt B2303TraceNumber = new CphaFieldInt(6); // Service Time

        public CphaSectionB(string message) : base(message) { }
    }

    /// <summary>
    /// Its eleven element widths add up to 85 characters.
    /// </summary>
    public class CphaSectionC : Cpha
    {
        public CphaFieldString C3003CarrierId = new CphaFieldString(2); // Carrier ID
        public CphaFieldString C3103GroupNumberOrCode = new CphaFieldString(10); // Group No
        public CphaFieldString C3203ClientIdOrCode = new CphaFieldString(15); // Client No
        public CphaFieldString C3301PatientCode = new CphaFieldString(3); // Person Code
        public CphaFieldDateTime C3401PatientBirthDate = new CphaFieldDateTime(8); // Pat Dob
        public CphaFieldString C3503CardholderIdentity = new CphaFieldString(5); // Rec Id Prim Insured
        public CphaFieldInt C3603Relationship = new CphaFieldInt(1); // Pat Rel To Prim Insured
        public CphaFieldString C3701PatientFirstName = new CphaFieldString(12); // Pat First Name
        public CphaFieldString C3801PatientLastName = new CphaFieldString(15); // Pat Last Name 
        public CphaFieldString C3903ProvincialHealthCareIdCode = new CphaFieldString(13); // Pat Alt id otherid
        public CphaFieldString C4003PatientGender = new CphaFieldString(1); // Gender

        public CphaSectionC(string message) : base(message) { }
    }

    /// <summary>
    /// Declares 25 elements, mixing int, string, date and two-argument decimal fields.
    /// </summary>
    public class CphaSectionD : Cpha
    {
        public CphaFieldString D5003MedicalReasonReference = new CphaFieldString(1); // Diag Code 1
        public CphaFieldString D5103MedicalConditionReasonForUse = new CphaFieldString(6); // Diag Code 2
        public CphaFieldString D5203NewRefillCode = new CphaFieldString(1); // New [R] or Refill [1,2,3] indication
        public CphaFieldInt D5303OriginalRxNumber = new CphaFieldInt(9); // Prescription Number
        public CphaFieldInt D5403RefillAuthorizations = new CphaFieldInt(2); // Number Authorized Refills
        public CphaFieldInt D5503CurrentRxNumber = new CphaFieldInt(9); // Fill Number
        public CphaFieldInt D5603Din = new CphaFieldInt(8); // DIN Journal
        public CphaFieldString D5703SpecialServiceCode = new CphaFieldString(3); //SpecialProgramCod
        /// <summary>
        /// Its second argument is 1, where every other decimal element in these sections passes 2.
        /// </summary>
        public CphaFieldDecimal D5803Quantity = new CphaFieldDecimal(6, 1); // DispenseUnit
        public CphaFieldInt D5902DaysSupply = new CphaFieldInt(3); // Supply Days
        public CphaFieldString D6003PrescriberIdReference = new CphaFieldString(2); // Prov ID Qualifier
        public CphaFieldString D6103PrescriberId = new CphaFieldString(10); // Prov Prescriber Ids
        public CphaFieldString D6203ProductSelection = new CphaFieldString(1); // ProductSelection                                                                                
        public CphaFieldString D6303UnlistedCompound = new CphaFieldString(1); // UnlistedProdInd
        public CphaFieldString D6403SpecialAuthorizationNumberOrCode = new CphaFieldString(8); // SpecialAuthrztNo
        public CphaFieldString D6503InterventionExceptionCodes = new CphaFieldString(4); // Override Indicator
        public CphaFieldDecimal D6603DrugCost = new CphaFieldDecimal(6, 2); // Tran Amt
        public CphaFieldDecimal D6703CostUpcharge = new CphaFieldDecimal(5, 2); //Cost Upcharge
        public CphaFieldDecimal D6803ProfessionalFee = new CphaFieldDecimal(5, 2); //service fee amt
        public CphaFieldDecimal D7003CompoundingCharge = new CphaFieldDecimal(5, 2); //SALES TAX AMT
        public CphaFieldInt D7103CompoundingTime = new CphaFieldInt(2); //Compounding Time
        public CphaFieldDecimal D7203SpecialServicesFee = new CphaFieldDecimal(5, 2); //Administrative Fee
        public CphaFieldDecimal D7503PreviouslyPaid = new CphaFieldDecimal(6, 2); //previously paid
        public CphaFieldString D7603PharmacistId = new CphaFieldString(6); // clerkid
        public CphaFieldDateTime D7703AdjudicationDate = new CphaFieldDateTime(6); // Clerk Date

        public CphaSectionD(string message) : base(message) { }
    }

    /// <summary>
    /// The adjudication date here is a six-digit int, whereas G uses the nullable date type and H
    /// and J use CphaFieldDateTime for the same element. The first six elements, shared with G, H
    /// and J, have widths that total 34 characters (6+6+2+9+1+10).
    /// </summary>
    public class CphaSectionE : Cpha
    {
        public CphaFieldInt E0103AdjudicationDate = new CphaFieldInt(6); // ResponseDate
        public CphaFieldInt E0203TraceNumber = new CphaFieldInt(6); // ResponseTime
        public CphaFieldString E0303TransactionCode = new CphaFieldString(2); // TranTypeCode
        public CphaFieldInt E0403ReferenceNumber = new CphaFieldInt(9); // CaptivePlanID
        public CphaFieldString E0503ResponseStatus = new CphaFieldString(1); // AuthorizationStatus
        public CphaFieldString E0603ResponseCodes = new CphaFieldString(10); // BussinesErrCod;BankRejectCode;ProviderStatusCode
        /// <summary>
        /// Cost and fee elements use the nullable decimal type, while the incentive, copay,
        /// deductible, co-insurance and plan amounts use the plain one.
        /// </summary>
        public CphaFieldNullableDecimal E0803DrugCost = new CphaFieldNullableDecimal(6, 2); // EligibleCost
        public CphaFieldNullableDecimal E0903CostUpcharge = new CphaFieldNullableDecimal(5, 2); // TaxAmount
        public CphaFieldDecimal E1003GenericIncentive = new CphaFieldDecimal(5, 2); // GenericIncentive
        public CphaFieldNullableDecimal E1203ProfessionalFee = new CphaFieldNullableDecimal(5, 2); // DispensingFeeAmount
        public CphaFieldNullableDecimal E1303CompoundingCharge = new CphaFieldNullableDecimal(5, 2); // OtherPaymentAmt
        public CphaFieldNullableDecimal E1403SpecialServicesFee = new CphaFieldNullableDecimal(5, 2); // ExtraCharge
        public CphaFieldDecimal E1503CopayToCollect = new CphaFieldDecimal(6, 2); // CopayAmt
        public CphaFieldDecimal E1603DeductibleToCollect = new CphaFieldDecimal(6, 2); // DeductibleAmt
        public CphaFieldDecimal E1703CoInsuranceToCollect = new CphaFieldDecimal(6, 2); // CoInsuranceAmt
        public CphaFieldDecimal E1903PlanPays = new CphaFieldDecimal(6, 2); // Avg Wholesale Price
        /// <summary>
        /// Three 40-character message elements, 120 characters in all.
        /// </summary>
        public CphaFieldString E2003Message1 = new CphaFieldString(40);
        public CphaFieldString E2103Message2 = new CphaFieldString(40);
        public CphaFieldString E2203Message3 = new CphaFieldString(40);

        public CphaSectionE(string responseMessage) : base(responseMessage) { }
    }

    /// <summary>
    /// Repeats elements of A, B and C ahead of its own three, so its widths total 22 + 22 + 12 + 24
    /// = 80 characters.
    /// </summary>
    public class CphaSectionF : Cpha
    {
        /// <summary>
        /// These six elements match CphaSectionA in name, type and width.
        /// </summary>
        public CphaFieldInt A0101Bin = new CphaFieldInt(6);
        public CphaFieldInt A0203VersionNumber = new CphaFieldInt(2);
        public CphaFieldString A0303TransactionCode = new CphaFieldString(2); // BIN Tran Type
        public CphaFieldString A0403ProviderSoftwareId = new CphaFieldString(2); // Network Tran Type
        public CphaFieldString A0503ProviderSoftwareVersion = new CphaFieldString(2); //Prov Software Ver
        public CphaFieldString A0703ActiveDeviceId = new CphaFieldString(8); //Active Device Id

        /// <summary>
        /// These three match CphaSectionB in name, type and width.
        /// </summary>
        public CphaFieldString B2103PharmacyIdCode = new CphaFieldString(10); // Prov Service ID
        public CphaFieldDateTime B2203ProviderTransactionDate = new CphaFieldDateTime(6); // Service Date
        public CphaFieldInt B2303TraceNumber = new CphaFieldInt(6); // Service Time

        /// <summary>
        /// Only the first two of CphaSectionC's elements are repeated here.
        /// </summary>
        public CphaFieldString C3003CarrierId = new CphaFieldString(2); // Carrier ID
        public CphaFieldString C3103GroupNumberOrCode = new CphaFieldString(10); // Group No

        public CphaFieldDateTime F9003AdjudicationDate = new CphaFieldDateTime(6); //fromdathh
        public CphaFieldInt F9103BeginningOfRecord = new CphaFieldInt(9); //fromtblhh
        public CphaFieldInt F9203EndOfRecord = new CphaFieldInt(9); //totbllhh


        public CphaSectionF(string message) : base(message) { }
    }

    public class CphaSectionG : Cpha
    {
        /// <summary>
        /// As a CphaFieldNullableDateTime, a six-character date made of zeros or non-digits reads
        /// as null and writes back as six zeros, and six digits are read as 20yyMMdd.
        /// </summary>
        public CphaFieldNullableDateTime E0103AdjudicationDate = new CphaFieldNullableDateTime(6); // ResponseDate
        public CphaFieldInt E0203TraceNumber = new CphaFieldInt(6); // ResponseTime
        public CphaFieldString E0303TransactionCode = new CphaFieldString(2); // TranTypeCode
        public CphaFieldInt E0403ReferenceNumber = new CphaFieldInt(9); // CaptivePlanID
        public CphaFieldString E0503ResponseStatus = new CphaFieldString(1); // AuthorizationStatus
        public CphaFieldString E0603ResponseCodes = new CphaFieldString(10); // BussinesErrCod;BankRejectCode;ProviderStatusCode

        public CphaFieldInt G4103TotalClaimsApproved = new CphaFieldInt(4);//totclmapp
        public CphaFieldDecimal G4203TotalPayableByCarrier = new CphaFieldDecimal(8, 2);//tottotpay
        public CphaFieldInt G4303TotalReversals = new CphaFieldInt(3);//totclmrev
        public CphaFieldDecimal G4403TotalValueOfReversals = new CphaFieldDecimal(8, 2);//tottotpayrev
        public CphaFieldInt G4503TotalPriorReversals = new CphaFieldInt(3);//totclmrevbfd
        public CphaFieldDecimal G4603TotalValueOfPriorReversals = new CphaFieldDecimal(8, 2);//totclmrevbfdpay
        public CphaFieldInt G4703TotalClaimsCapturedForBatchProcessing = new CphaFieldInt(4);//tottotcptbtpr
        public CphaFieldInt G4803TotalReversalsCapturedForBatchProcessing = new CphaFieldInt(4);//tottotcptbtrv
        /// <summary>
        /// Same nullable six-digit date handling, so zeros in this position give null rather than a
        /// date.
        /// </summary>
        public CphaFieldNullableDateTime G4903DateOfDeposit = new CphaFieldNullableDateTime(6);//totdat
        public CphaFieldDecimal G5003TransactionFees = new CphaFieldDecimal(6, 2);//totamt
        public CphaFieldDecimal G5103GstChargedForTransactionFees = new CphaFieldDecimal(6, 2);//totamtgst
        public CphaFieldDecimal G5203AmountOfDeposit = new CphaFieldDecimal(8, 2);//totamtnet
        public CphaFieldInt G5303TotalClaimsCapturedForReimbursementToCardholder = new CphaFieldInt(4);//tottotcptbtcd

        public CphaSectionG(string message) : base(message) { }
    }

    /// <summary>
    /// One payment detail entry: a 9-digit int and a decimal of width 6, used as the repeating part
    /// of CphaSectionH.
    /// </summary>
    public class CphaSectionHDetail : Cpha
    {
        public CphaFieldInt H6603CurrentRxNumber = new CphaFieldInt(9);//tblfrmremins
        public CphaFieldDecimal H6703Amount = new CphaFieldDecimal(6, 2);//tblfrmpayins

        /// <summary>
        /// Builds a detail without message text by handing the base an empty string.
        /// </summary>
        public CphaSectionHDetail() : base(string.Empty) {}
        /// <summary>
        /// The ref parameter lets the Cpha base change the caller's variable, and CphaSectionH
        /// passes its one message variable to each new detail in turn.
        /// </summary>
        public CphaSectionHDetail(ref string message)  : base(ref message){}
    }

    /// <summary>
    /// Starts with the same six response elements as E, G and J, then a four-digit detail count, so
    /// its fixed part is 34 + 4 = 38 characters before the details.
    /// </summary>
    public class CphaSectionH : Cpha
    {
        public CphaFieldDateTime E0103AdjudicationDate = new CphaFieldDateTime(6); // ResponseDate
        public CphaFieldInt E0203TraceNumber = new CphaFieldInt(6); // ResponseTime
        public CphaFieldString E0303TransactionCode = new CphaFieldString(2); // TranTypeCode
        public CphaFieldInt E0403ReferenceNumber = new CphaFieldInt(9); // CaptivePlanID
        public CphaFieldString E0503ResponseStatus = new CphaFieldString(1); // AuthorizationStatus
        public CphaFieldString E0603ResponseCodes = new CphaFieldString(10); // BussinesErrCod;BankRejectCode;ProviderStatusCode

        /// <summary>
        /// At width 4 the count can be at most 9999.
        /// </summary>
        public CphaFieldInt H6503NumberOfDetailRecords = new CphaFieldInt(4);//totblfrmins
        /// <summary>
        /// Initialized in its declaration, which C# runs before the base constructor, so the list
        /// exists even if FillSection is called while Cpha is still constructing.
        /// </summary>
        public List<CphaSectionHDetail> PaymentDetail = new List<CphaSectionHDetail>();

        public CphaSectionH(string message) : base(message) {}

        protected override void FillSection(ref string message)
        {
            // The base call comes first because the loop below reads
            // H6503NumberOfDetailRecords.Value, so it uses whatever value the base fill left in
            // that field.
            base.FillSection(ref message);

            // A count of 0 or less adds no details; a count of 3 adds three, each built from
            // message as it stands after the previous detail's constructor returned.
            for (int i = 0; i < H6503NumberOfDetailRecords.Value; i++)
            {
                PaymentDetail.Add(new CphaSectionHDetail(ref message));    
            }
        }
    }


    /// <summary>
    /// Carries the A, B and full C element sets followed by address elements, so its widths total
    /// 22 + 22 + 85 + 110 = 239 characters.
    /// </summary>
    public class CphaSectionI : Cpha
    {
        /// <summary>
        /// Same width and position as A0101Bin in CphaSectionA, under a different name.
        /// </summary>
        public CphaFieldInt A0101IssuerIdentificationNumber = new CphaFieldInt(6);
        public CphaFieldInt A0203VersionNumber = new CphaFieldInt(2);
        public CphaFieldString A0303TransactionCode = new CphaFieldString(2); // BIN Tran Type
        public CphaFieldString A0403ProviderSoftwareId = new CphaFieldString(2); // Network Tran Type
        public CphaFieldString A0503ProviderSoftwareVersion = new CphaFieldString(2); //Prov Software Ver
        public CphaFieldString A0703ActiveDeviceId = new CphaFieldString(8); //Active Device Id

        public CphaFieldString B2103PharmacyIdCode = new CphaFieldString(10); // Prov Service ID
        /// <summary>
        /// Same width as the service date in CphaSectionB, but declared as a plain int, so it is
        /// held as a number rather than as a date.
        /// </summary>
        public CphaFieldInt B2203ProviderTransactionDate = new CphaFieldInt(6); // Service Date
        public CphaFieldInt B2303TraceNumber = new CphaFieldInt(6); // Service Time

        public CphaFieldString C3003CarrierId = new CphaFieldString(2); // Carrier ID
        public CphaFieldString C3103GroupNumberOrCode = new CphaFieldString(10); // Group No
        public CphaFieldString C3203ClientIdOrCode = new CphaFieldString(15); // Client No
        public CphaFieldString C3301PatientCode = new CphaFieldString(3); // Person Code
        public CphaFieldDateTime C3401PatientBirthDate = new CphaFieldDateTime(8); // Pat Dob
        public CphaFieldString C3503CardholderIdentity = new CphaFieldString(5); // Rec Id Prim Insured
        public CphaFieldInt C3603Relationship = new CphaFieldInt(1); // Pat Rel To Prim Insured
        public CphaFieldString C3701PatientFirstName = new CphaFieldString(12); // Pat First Name
        public CphaFieldString C3801PatientLastName = new CphaFieldString(15); // Pat Last Name 
        public CphaFieldString C3903ProvincialHealthCareIdCode = new CphaFieldString(13); // Pat Alt id otherid
        public CphaFieldString C4003PatientGender = new CphaFieldString(1); // Gender

        /// <summary>
        /// The seven address elements add up to 110 characters (32+32+30+2+10+3+1).
        /// </summary>
        public CphaFieldString I20003BeneficiaryAddressLine1 = new CphaFieldString(32);
        public CphaFieldString I20103BeneficiaryAddressLine2 = new CphaFieldString(32);
        public CphaFieldString I20203City = new CphaFieldString(30);
        public CphaFieldString I20303Province = new CphaFieldString(2);
        public CphaFieldString I20403Postal = new CphaFieldString(10);
        public CphaFieldString I20503Country = new CphaFieldString(3);
        public CphaFieldString I20603AddressType = new CphaFieldString(1); // 01-Primary Medical Insurer, 02-Alternate Payee

        public CphaSectionI(string message) : base (message){}
    }

    /// <summary>
    /// Holds just the six response elements that E, G and H also start with, 34 characters of
    /// widths in all.
    /// </summary>
    public class CphaSectionJ : Cpha
    {
        public CphaFieldDateTime E0103AdjudicationDate = new CphaFieldDateTime(6); // ResponseDate
        public CphaFieldInt E0203TraceNumber = new CphaFieldInt(6); // ResponseTime
        public CphaFieldString E0303TransactionCode = new CphaFieldString(2); // TranTypeCode
        public CphaFieldInt E0403ReferenceNumber = new CphaFieldInt(9); // CaptivePlanID
        public CphaFieldString E0503ResponseStatus = new CphaFieldString(1); // AuthorizationStatus
        public CphaFieldString E0603ResponseCodes = new CphaFieldString(10); // BussinesErrCod;BankRejectCode;ProviderStatusCode

        public CphaSectionJ(string message) : base (message){}
    }
}
